/*
 * Event data holding the download address, the path the file is saved to and the total file size.
 */
using System;

namespace DLSdkArgs
{
    public class StartedEventArgs : EventArgs
    {
        public StartedEventArgs()
        {
            
        }

        /// <summary>
        /// Stores the three values as given; the default constructor leaves the strings null and
        /// the size 0.
        /// </summary>
        public StartedEventArgs(string url, string filename, long totalsize)
        {
            DownloadUrl = url;
            FileName = filename;
            TotalFileSize = totalsize;
        }
        /// <summary>
        /// 下载的地址
        /// </summary>
        public string DownloadUrl { get; set; }

        /// <summary>
        /// 文件下载保存的路径
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 总文件大小
        /// </summary>
        public long TotalFileSize { get; set; }
    }
}
