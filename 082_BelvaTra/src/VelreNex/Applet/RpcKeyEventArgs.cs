/*
 * Carries a key event by virtual key code, with flag bits and a system-key flag, encoded as JCE
 * tags 0 to 2.
 */
using Wup.Jce;
#nullable disable

namespace VelreNex.Applet
{
    public class RpcKeyEventArgs : JceStruct
    {
        public int iVirtualKey { get; set; }
        public uint iFlags { get; set; }
        public bool bSystemKey { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every tag is read as required, and the tag numbers must match WriteTo.
            this.iVirtualKey = _is.Read(this.iVirtualKey, 0, true);
            this.iFlags = _is.Read(this.iFlags, 1, true);
            this.bSystemKey = _is.Read(this.bSystemKey, 2, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVirtualKey, 0);
            _os.Write(this.iFlags, 1);
            _os.Write(this.bSystemKey, 2);
        }
    }
}
