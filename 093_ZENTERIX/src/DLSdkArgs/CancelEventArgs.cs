/*
 * Event data pairing a download address with an integer code, both settable after construction.
 */
using System;

namespace DLSdkArgs
{
    public class CancelEventArgs : EventArgs
    {
        public CancelEventArgs()
        {
            
        }

        /// <summary>
        /// Stores both values as given, with no check; the empty constructor leaves them null and
        /// 0.
        /// </summary>
        public CancelEventArgs(string url, int code)
        {
            DownloadUrl = url;
            Code = code;
        }
        /// <summary>
        /// 下载地址
        /// </summary>
        public string DownloadUrl { get; set; }

        /// <summary>
        /// 返回错误码
        /// </summary>
        public int Code { get; set; }
    }
}
