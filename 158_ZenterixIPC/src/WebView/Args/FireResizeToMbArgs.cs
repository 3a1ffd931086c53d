/*
 * Carries a new width and height as signed ints under Jce tags 0 and 1.
 */
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class FireResizeToMbArgs : EventMessageArgs
    {

        public int Width
        {
            get;
            set;
        }
        public int Height
        {
            get;
            set;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.Width, 0);
            _os.Write(this.Height, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Tags 0 and 1 here must stay equal to those used in WriteTo.
            this.Width = (int)_is.Read(this.Width, 0, true);
            this.Height = (int)_is.Read(this.Height, 1, true);
        }
    }
}
