/*
 * Asks the downloader to cancel the task named by DownloadUrl. It is the only field, at Jce tag 0,
 * and is optional on read.
 */
using Wup.Jce;

namespace DownloadTaf
{
    //取消下载请求
    public sealed class DownloadCancelReq : JceStruct
    {
        //下载链接
        public string DownloadUrl { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            DownloadUrl = _is.Read(DownloadUrl, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(DownloadUrl, 0, true);
        }
    }
}
