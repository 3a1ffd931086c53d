/*
 * Carries a pixel buffer with its full width and height, a dirty rectangle given by position and
 * size, and a paint index that defaults to 0.
 */
namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public class PaintBitUpdatedArgs
    {
        public byte[] Buffer { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int DirtyX { get; set; }
        public int DirtyY { get; set; }
        public int DirtyW { get; set; }
        public int DirtyH { get; set; }
        public long PaintIndex { get; set; } = 0;
    }
}
