/*
 * Carries a bool at tag 0 and an opaque byte payload at tag 1. ReadFrom and WriteTo use the same
 * tags, so a sender and a receiver built from this class agree on the layout.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class AnchorBeginLive : JceStruct
    {
        public bool bLive { get; set; }

        public byte[] bytes { get; set; }
    

        public override void ReadFrom(JceInputStream _is)
        {
            bLive = _is.Read(bLive, 0, false);
            bytes = _is.Read(bytes, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bLive, 0);
            _os.Write(bytes, 1);
        }
    }
}
