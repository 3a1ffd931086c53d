namespace BelvaTra.WebViewCtrl.H5SDK.Responses
{
    /// <summary>
    /// Common reply envelope. status is ok, fail or cancel, and err_code is 0 on success.
    /// </summary>
    public class InvokeResponse
    {
        /// <summary>
        /// 调用状态 ‘ok’ 成功
        /// </summary>
        public string status { get; set; }
        
        /// <summary>
        /// 错误信息
        /// </summary>
        public string err_msg { get; set; }
        
        /// <summary>
        /// 具体错误信息
        /// </summary>
        public string err_detail { get; set; }
        
        /// <summary>
        /// 错误码
        /// </summary>
        public int err_code { get; set; }
    }
}
