/*
 * Carries one paint update under Jce tags 0 to 7: a pixel buffer at 4 bytes per pixel, the full
 * frame's width and height, the dirty rectangle the buffer covers, and a paint index.
 */
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class PaintBitUpdatedArgs : EventMessageArgs
    {

        /// <summary>
        /// Holds either a whole frame (Width*Height*4 bytes) or only the dirty rectangle's rows
        /// packed together (DirtyW*DirtyH*4 bytes); the client's merge treats it as whole when the
        /// rectangle equals the frame.
        /// </summary>
        public byte[] Buffer
        {
            get;
            set;
        }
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
        public int DirtyX
        {
            get;
            set;
        }
        public int DirtyY
        {
            get;
            set;
        }
        public int DirtyW
        {
            get;
            set;
        }
        public int DirtyH
        {
            get;
            set;
        }
        /// <summary>
        /// Set by the server from the shared-memory record index; the client ignores it and numbers
        /// its records itself.
        /// </summary>
        public long PaintIndex
        {
            get;
            set;
        }


        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.Buffer, 0);
            _os.Write(this.Width, 1);
            _os.Write(this.Height, 2);
            _os.Write(this.DirtyX, 3);
            _os.Write(this.DirtyY, 4);
            _os.Write(this.DirtyW, 5);
            _os.Write(this.DirtyH, 6);
            _os.Write(this.PaintIndex, 7);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            this.Buffer = (byte[])_is.Read(this.Buffer, 0, true);
            this.Width = (int)_is.Read(this.Width, 1, true);
            this.Height = (int)_is.Read(this.Height, 2, true);
            this.DirtyX = (int)_is.Read(this.DirtyX, 3, true);
            this.DirtyY = (int)_is.Read(this.DirtyY, 4, true);
            this.DirtyW = (int)_is.Read(this.DirtyW, 5, true);
            this.DirtyH = (int)_is.Read(this.DirtyH, 6, true);
            this.PaintIndex = (long)_is.Read(this.PaintIndex, 7, true);
        }
    }
}
