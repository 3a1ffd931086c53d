/*
 * A progress notice for one download: the URL is at Jce tag 0, followed by received bytes, total
 * bytes and speed as longs at tags 1 to 3.
 */
using Wup.Jce;

namespace DownloadTaf
{
    //下载进度通知
    public sealed class DLMsgProgressNotice : JceStruct
    {
        public string sDownloadUrl { get; set; }
        //已下载的大小
        public long lRecvBytesSize { get; set; }
        //文件大小
        public long lTotalBytesSize { get; set; }
        //速度
        public long lBytesSpeed { get; set; }
        /// <summary>
        /// Absent tags keep their current values, so a new instance reads 0 for all three counters,
        /// including lTotalBytesSize.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sDownloadUrl = _is.Read(sDownloadUrl, 0, false);
            lRecvBytesSize = _is.Read(lRecvBytesSize, 1, false);
            lTotalBytesSize = _is.Read(lTotalBytesSize, 2, false);
            lBytesSpeed = _is.Read(lBytesSpeed, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sDownloadUrl, 0, true);
            _os.Write(lRecvBytesSize, 1);
            _os.Write(lTotalBytesSize, 2);
            _os.Write(lBytesSpeed, 3);
        }
    }
}
