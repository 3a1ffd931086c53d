/*
 * Keyboard event message: an int virtual key, unsigned flags and a system-key bool at tags 0 to 2.
 * All three are required on read, so none falls back to a default.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class RpcKeyEventArgs : JceStruct
    {
        public int iVirtualKey { get; set; }
        public uint iFlags { get; set; }
        public bool bSystemKey { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            iVirtualKey = _is.Read(iVirtualKey, 0, true);
            iFlags = _is.Read(iFlags, 1, true);
            bSystemKey = _is.Read(bSystemKey, 2, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iVirtualKey, 0);
            _os.Write(iFlags, 1);
            _os.Write(bSystemKey, 2);
        }
    }
}
