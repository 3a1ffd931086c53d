/*
 * Event data with a download address and an integer code, the same shape as the cancel and pause
 * event data.
 */
using System;

namespace DLSdkArgs
{
    public class DownloadEventArgs : EventArgs
    {
        public DownloadEventArgs()
        {
            
        }

        /// <summary>
        /// Assigns both values as given; without it they stay null and 0.
        /// </summary>
        public DownloadEventArgs(string url, int code)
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
