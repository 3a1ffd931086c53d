/*
 * Jce wrapper for a single integer code at tag 0; ReadFrom keeps the current value if that tag is
 * absent.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class DestoryControlArgs : JceStruct
    {
        public int iDestoryCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iDestoryCode = _is.Read(iDestoryCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iDestoryCode, 0);
        }
    }
}
