/*
 * Carries a painted pixel buffer with its full width and height, a dirty rectangle (X, Y, width,
 * height) and a paint sequence number. They are written and read as Jce tags 0 to 7 in that order,
 * all required on read.
 */
using System;
using EvneVik.WebView.Rpc;
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public class PaintBitUpdatedArgs : EventMessageArgs
    {
        public byte[] Buffer { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int DirtyX { get; set; }
        public int DirtyY { get; set; }
        public int DirtyW { get; set; }
        public int DirtyH { get; set; }
        public long PaintIndex { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The buffer goes first at tag 0, and the eight tags must stay in the same order in
            // ReadFrom.
            _os.Write(Buffer, 0);
            _os.Write(Width, 1);
            _os.Write(Height, 2);
            _os.Write(DirtyX, 3);
            _os.Write(DirtyY, 4);
            _os.Write(DirtyW, 5);
            _os.Write(DirtyH, 6);
            _os.Write(PaintIndex, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            Buffer = _is.Read(Buffer, 0, true);
            Width = _is.Read(Width, 1, true);
            Height = _is.Read(Height, 2, true);
            DirtyX = _is.Read(DirtyX, 3, true);
            DirtyY = _is.Read(DirtyY, 4, true);
            DirtyW = _is.Read(DirtyW, 5, true);
            DirtyH = _is.Read(DirtyH, 6, true);
            // PaintIndex is a long at tag 7, so the reader must use the long overload to match.
            PaintIndex = _is.Read(PaintIndex, 7, true);
        }
    }
}
