

namespace PriviZa
{
    /// <summary>
    /// MediaAdvLocalType
    /// </summary>
    public enum MediaAdvLocalType :int 
    {
        /// <summary>
        /// Normal = 1
        /// 普通投放--浏览器
        /// </summary>
        Normal = 1, 
        /// <summary>
        /// QR_Scan = 2
        /// 扫码--不打开浏览器，    由活动自行扫码打开
        /// </summary>
        QR_Scan = 2, 
        /// <summary>
        /// QR_ClickScan = 3
        /// 点击扫码
        /// </summary>
        QR_ClickScan = 3, 
    }
}
