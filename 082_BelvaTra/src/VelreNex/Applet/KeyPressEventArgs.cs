/*
 * Carries a key event as a code string, flag bits and a system-key flag, encoded as JCE tags 0 to
 * 2.
 */
using Wup.Jce;
#nullable disable

namespace VelreNex.Applet
{
    /**
     * 小程序远程控制事件
     */
    public class KeyPressEventArgs : JceStruct
    {
        public string sCode { get; set; }
        public uint iFlags { get; set; }
        public bool bSystemKey { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // All three tags are read as required. sCode has no initializer, so it stays null
            // until a read sets it.
            this.sCode = _is.Read(this.sCode, 0, true);
            this.iFlags = _is.Read(this.iFlags, 1, true);
            this.bSystemKey = _is.Read(this.bSystemKey, 2, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sCode, 0, true);
            _os.Write(this.iFlags, 1);
            _os.Write(this.bSystemKey, 2);
        }
    }
}
