namespace SuperDownloadCaller.Models
{
    /// <summary>
    /// Identity data forwarded to the background process only when this client starts it; changes
    /// after startup do not reach a running server.
    /// </summary>
    public class ZenterixUserId
    {
        /// <summary>
        /// UID
        /// </summary>
        public long Uid { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public int TokenType { get; set; }

        /// <summary>
        /// Guid
        /// </summary>
        public string Guid { get; set; } = "";

        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; set; } = "";

        /// <summary>
        /// Ua
        /// </summary>
        public string ZenterixUa { get; set; } = "";

        /// <summary>
        /// # PCWEB;2.2.0217;subSid;topSid
        /// </summary>
        public string DeviceInfo { get; set; } = "";

        /// <summary>
        /// QiMeiId
        /// </summary>
        public string QiMeiId { get; set; } = "";
    }
}
