namespace Zenterix.WebView.UI
{
    /// <summary>
    /// A frame the off-screen view painted: its pixels (4 bytes each), size and dirty rectangle.
    /// </summary>
    public class PaintBitUpdatedArgs
    {
        public byte[] Buf { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int DirtyX { get; set; }
        public int DirtyY { get; set; }
        public int DirtyW { get; set; }
        public int DirtyH { get; set; }
    }
}
