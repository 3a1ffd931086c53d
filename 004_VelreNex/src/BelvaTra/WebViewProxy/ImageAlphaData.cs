namespace BelvaTra.WebViewProxy
{
    /// <summary>
    /// 确定命中区域
    /// </summary>
    class ImageAlphaData
    {
        /// <summary>
        /// 图片宽
        /// </summary>
        /// <value>The width.</value>
        public int Width { get; set; }
        /// <summary>
        /// 图片高
        /// </summary>
        /// <value>The height.</value>
        public int Height { get; set; }
        /// <summary>
        /// 点透数据
        /// </summary>
        /// <value>The point alpha data.</value>
        public byte[] PointAlphaData { get; set; }

        /// <summary>
        /// Starts empty: zero size and an empty alpha array rather than null.
        /// </summary>
        public ImageAlphaData()
        {
            Width = 0;
            Height = 0;
            PointAlphaData = new byte[0];
        }
    }
}
