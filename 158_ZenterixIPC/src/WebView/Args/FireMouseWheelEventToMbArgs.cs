/*
 * Carries a wheel event, the position X, Y, a signed Delta and a flags word, under Jce tags 0 to
 * 3.
 */
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class FireMouseWheelEventToMbArgs : EventMessageArgs
    {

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
        public int Delta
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
            _os.Write(this.X, 0);
            _os.Write(this.Y, 1);
            _os.Write(this.Delta, 2);
            _os.Write(this.Flags, 3);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read passes the property's current value and the WriteTo tag, and the boxed
            // result is cast to int or uint to match the property.
            this.X = (int)_is.Read(this.X, 0, true);
            this.Y = (int)_is.Read(this.Y, 1, true);
            this.Delta = (int)_is.Read(this.Delta, 2, true);
            this.Flags = (uint)_is.Read(this.Flags, 3, true);
        }
    }
}
