/*
 * Plain holder of a width, a height and a byte array, all starting empty.
 */
namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// 二进制图片像素数据
    /// </summary>
    class ImageAlphaData
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public byte[] PointAlphaData { get; set; }

        public ImageAlphaData()
        {
            this.Width = 0;
            this.Height = 0;
            // An empty array, not null, so Length reads zero before any data is assigned.
            PointAlphaData = new byte[0];
        }
    }
}
