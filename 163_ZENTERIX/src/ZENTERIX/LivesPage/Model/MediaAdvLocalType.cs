namespace Zenterix.LivesPage.Model
{
    /// <summary>
    /// 本地视频文件 或 媒体资源表
    /// </summary>
    public enum MediaAdvLocalType
    {
        /// <summary>
        /// Numbering starts at 1, so QR_Scan is 2; 0 is undefined.
        /// </summary>
        Normal = 1,
        QR_Scan,
        QR_ClickScan,
    }
}
