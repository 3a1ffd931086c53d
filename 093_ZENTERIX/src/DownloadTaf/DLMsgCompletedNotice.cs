/*
 * A completion notice for one download, serialized with Jce tags 0 to 4 in field order.
 */
using Wup.Jce;

namespace DownloadTaf
{
    //下载任务完成通知
    public sealed class DLMsgCompletedNotice : JceStruct
    {
        //下载链接
        public string sDownloadUrl { get; set; }
        //是否下载成功 1 成功 0 失败
        public int iSucceeded { get; set; }
        //是否主动取消
        public int iCancel { get; set; } = 0;
        //是否主动暂停
        public int iPause { get; set; } = 0;
        //下载失败的详细原因
        public string sError { get; set; } = "";
        /// <summary>
        /// Every tag is optional, so a missing field keeps its current value. On a new instance, a
        /// missing iCancel or iPause stays 0, sError stays empty and sDownloadUrl stays null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sDownloadUrl = _is.Read(sDownloadUrl, 0, false);
            iSucceeded = _is.Read(iSucceeded, 1, false);
            iCancel = _is.Read(iCancel, 2, false);
            iPause = _is.Read(iPause, 3, false);
            sError = _is.Read(sError, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sDownloadUrl, 0, true);
            _os.Write(iSucceeded, 1);
            _os.Write(iCancel, 2);
            _os.Write(iPause, 3);
            _os.Write(sError, 4, true);
        }
    }
}
