/*
 * Key press message with a string code, unsigned flags and a system-key bool at tags 0 to 2.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class KeyPressEventArgs : JceStruct
    {
        public string sCode { get; set; }
        public uint iFlags { get; set; }
        public bool bSystemKey { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // All three tags are required on read; sCode has no initializer, so it stays null
            // until ReadFrom or a caller sets it.
            sCode = _is.Read(sCode, 0, true);
            iFlags = _is.Read(iFlags, 1, true);
            bSystemKey = _is.Read(bSystemKey, 2, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sCode, 0, true);
            _os.Write(iFlags, 1);
            _os.Write(bSystemKey, 2);
        }
    }
}
