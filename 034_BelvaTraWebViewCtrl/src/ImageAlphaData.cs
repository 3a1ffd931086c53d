/*
 * Holds a width, a height and a per-point alpha byte array, starting at zero size with an empty
 * array.
 */
using System.Windows.Interop;

namespace BelvaTra.WebViewCtrl
{
    class ImageAlphaData
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public byte[] PointAlphaData { get; set; }

        public ImageAlphaData()
        {
            this.Width = 0;
            this.Height = 0;
            this.PointAlphaData = new byte[0];
        }
    }
}
