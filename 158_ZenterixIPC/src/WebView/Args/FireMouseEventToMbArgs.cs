/*
 * Carries a mouse message code, a position X, Y and a flags word under Jce tags 0 to 3.
 */
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class FireMouseEventToMbArgs : EventMessageArgs
    {

        public uint Message
        {
            get;
            set;
        }
        public int X
        {
            get;
            set;
        }
        public int Y
        {
            get;
            set;
        }
        public uint Flags
        {
            get;
            set;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.Message, 0);
            _os.Write(this.X, 1);
            _os.Write(this.Y, 2);
            _os.Write(this.Flags, 3);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Read back under the same tags and types as WriteTo: X and Y are signed, the message
            // and flags unsigned, and each cast must match the type that was written.
            this.Message = (uint)_is.Read(this.Message, 0, true);
            this.X = (int)_is.Read(this.X, 1, true);
            this.Y = (int)_is.Read(this.Y, 2, true);
            this.Flags = (uint)_is.Read(this.Flags, 3, true);
        }
    }
}
