namespace Zenterix.VideoManagerWindow
{
    /// <summary>
    /// 上传管理器通知参数
    /// </summary>
    public class FileUploadNotify
    {
        /// <summary>
        /// 通知类型定义
        /// </summary>
        public enum NotifyType
        {
            /// <summary>
            /// Upload finished. As the first member its value is zero, so a FileUploadNotify whose
            /// eNotifyType was never set reads as a success.
            /// </summary>
            ntUploadSuccessed,
            ntOnProcess = ntUploadSuccessed,

            /// <summary>
            /// 初始化错误
            /// </summary>
            ntInitError,

            /// <summary>
            /// 用户在黑名单不能上传
            /// </summary>
            ntUserInBlackList,
        }

        /// <summary>
        /// 通知类型
        /// </summary>
        public NotifyType eNotifyType { get; set; }

        /// <summary>
        /// 提示码
        /// </summary>
        public int iCode { get; set; }

        /// <summary>
        /// 消息提示发送者
        /// </summary>
        public object Sender { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string sErrorMsg { get; set; }
    }
}
