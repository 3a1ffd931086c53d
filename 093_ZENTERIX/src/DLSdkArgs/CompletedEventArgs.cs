/*
 * Event data reporting how a download ended: its address, three independent outcome flags and an
 * error text, all as settable properties.
 */
using System;

namespace DLSdkArgs
{
    public class CompletedEventArgs : EventArgs
    {
        public CompletedEventArgs()
        {
            
        }
        /// <summary>
        /// Copies each argument into its property unchanged; nothing keeps the success, cancel and
        /// pause flags mutually exclusive, so readers should check each one.
        /// </summary>
        public CompletedEventArgs(string url, bool bSucceed,bool bCancel,bool bPause, string sError)
        {
            DownloadUrl = url;
            IsSucceed = bSucceed;
            IsCancel = bCancel;
            IsPause = bPause;
            ErrorMsg = sError;
        }
        /// <summary>
        /// 下载的地址
        /// </summary>
        public string DownloadUrl { get; set; }

        /// <summary>
        /// 是否下载成功
        /// </summary>
        public bool IsSucceed { get; set; }

        /// <summary>
        /// 是否取消
        /// </summary>
        public bool IsCancel { get; set; }

        /// <summary>
        /// 是否暂停
        /// </summary>
        public bool IsPause { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string ErrorMsg { get; set; }
    }
}
