/*
 * Carries one prize-panel entry as a type code plus a raw byte payload, serialized under Jce tags
 * 0 and 1.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 开宝箱获得奖品的一条信息
    /// </summary>
    public sealed class LiveBoxRevenuePrizePanelItem : JceStruct
    {
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        /// <summary>
        /// Has no initializer, so it stays null until assigned or filled by ReadFrom; its bytes are
        /// passed through here without interpretation.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            vData = (List<byte>)_is.Read(vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display<byte>(vData, "vData");
        }

        private int _iType = 0;
    }
}
