/*
 * Jce message carrying one entrance code at tag 0. When the tag is absent, ReadFrom keeps the
 * current value, which is -1 by default.
 */
using Wup.Jce;

namespace VelreNex.MelveVex
{
    public class ChangeGameEntrance : JceStruct
    {
        /// <summary>
        /// 2代表55整点的顶部入口，1代表短期入口，-1 代表常驻入口
        /// </summary>
        public int iCode { get; set; } = -1;

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }
    }
}
