/*
 * Event data for a progress report: the download address, total and received byte counts, and a
 * bytes-per-second speed, all as settable properties.
 */
using System;

namespace DLSdkArgs
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs()
        {
            
        }

        /// <summary>
        /// Arguments arrive in total, received, speed order, unlike the order the properties are
        /// declared in; values are stored without checking that received stays within total.
        /// </summary>
        public ProgressEventArgs(string url, long totalsize, long recvsize, long speed)
        {
            DownloadUrl = url;
            TotalBytesSize = totalsize;
            RecvBytesSize = recvsize;
            BytesSpeed = speed;
        }
        /// <summary>
        /// 下载地址
        /// </summary>
        public string DownloadUrl { get; set; }

        /// <summary>
        /// 接收字节数
        /// </summary>
        public long RecvBytesSize { get; set; }

        /// <summary>
        /// 总字节数
        /// </summary>
        public long TotalBytesSize { get; set; }

        /// <summary>
        /// 每秒下载字节数 Byte/s
        /// </summary>
        public long BytesSpeed { get; set; }
    }
}
