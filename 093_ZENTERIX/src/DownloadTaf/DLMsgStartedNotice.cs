/*
 * A start notice for one download, giving the URL, the file name and the total size at Jce tags 0
 * to 2.
 */
using Wup.Jce;

namespace DownloadTaf
{
    //下载任务启动通知
    public sealed class DLMsgStartedNotice : JceStruct
    {
        //下载链接
        public string sDownloadUrl { get; set; }
        //文件名
        public string sFileName { get; set; }
        //文件大小
        public long lTotalFileSize { get; set; }
        /// <summary>
        /// All tags are optional. A missing lTotalFileSize stays 0 on a new instance, and a missing
        /// string stays null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sDownloadUrl = _is.Read(sDownloadUrl, 0, false);
            sFileName = _is.Read(sFileName, 1, false);
            lTotalFileSize = _is.Read(lTotalFileSize, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sDownloadUrl, 0, true);
            _os.Write(sFileName, 1, true);
            _os.Write(lTotalFileSize, 2);
        }
    }
}
