/*
 * Defines the download request and its two reply shapes for the Jce wire format. FileDownloadReq
 * carries the URL, the target file name, an optional MD5, the notify mode and the priority.
 * FileDownloadRsp says whether the servant accepted the request, and FileDownloadRsp2 reports a
 * task's action, state, local path and byte counts. Each class writes its fields in ascending tag
 * order and reads the same tags back without requiring any of them.
 */
using Wup.Jce;

namespace DownloadTaf
{
    /// <summary>
    /// 文件下载请求
    /// NotifyType:DLNotifyType_All/DLNotifyType_Single/DLNotifyType_None
    /// </summary>
    public sealed class FileDownloadReq : JceStruct
    {
        //文件的下载地址
        public string DownloadUrl { get; set; }
        //要保存的文件名称
        public string FileName { get; set; }
        //要保存的文件md5[可以为空]
        public string FileMd5 { get; set; }
        //消息通知方式 
        public int NotifyType { get; set; }
        //下载的优先级 DLDownloadType_Normal/DLDownloadType_High/DLDownloadType_Highest
        public int DownloadType { get;  set; }
        /// <summary>
        /// On a new instance, NotifyType and DownloadType read as 0 when their tags are absent; for
        /// NotifyType that value equals DLNotifyType_All.
        /// </summary>
        public override void  ReadFrom(JceInputStream _is)
         {
            DownloadUrl = _is.Read(DownloadUrl, 0, false);
            FileName = _is.Read(FileName, 1, false);
            FileMd5 = _is.Read(FileMd5, 2, false);
            NotifyType = _is.Read(NotifyType, 3, false);
            DownloadType = _is.Read(DownloadType, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(DownloadUrl, 0, true);
            _os.Write(FileName, 1, true);
            _os.Write(FileMd5, 2, true);
            _os.Write(NotifyType, 3);
            _os.Write(DownloadType, 4);
        }
    }

    //文件下载应答
    public sealed class FileDownloadRsp : JceStruct
    {
        //文件的下载链接
        public string DownloadUrl { get; set; } = "";
        //不是指示文件下载情况, 指示当前servant收到DownloadFile请求返回的状态， 0 - OK， -1 下载地址为空； -2 文件名为空；-3文件md5为空；-4刚收到重复的下载请求
        public int Code { get; set; }
        /// <summary>
        /// DownloadUrl starts as an empty string, so on a new instance a reply without tag 0 yields
        /// "" rather than null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            DownloadUrl = _is.Read(DownloadUrl, 0, false);
            Code = _is.Read(Code, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(DownloadUrl, 0, true);
            _os.Write(Code, 1);
        }
    }

    //文件下载应答2
    public sealed class FileDownloadRsp2 : JceStruct
    {
        //DLActionType_Progress/DLActionType_Pause/DLActionType_Cancel/DLActionType_Begin/DLActionType_Completed
        public int ActionType { get; set; }

        //0:当前进度信息 1:下载失败 2:下载成功
        public int IsCompleted { get; set; } = 1;

        //文件的下载链接
        public string DownloadUrl { get; set; } = "";

        //文件下载在本地的路径
        public string FilePath { get; set; } = "";

        //已下载的文件大小 单位:字节
        public long RecvSize { get; set; }

        //文件总大小 单位:字节
        public long TotalSize { get; set; } = 1;

        //下载速度 单位:字节/秒
        public long Speed { get; set; }
        /// <summary>
        /// Initial values survive absent tags. A new instance that gets no tag 1 keeps IsCompleted
        /// at 1, and one that gets no tag 5 keeps TotalSize at 1, so a missing tag 5 alone never
        /// gives RecvSize / TotalSize a zero divisor.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            ActionType = _is.Read(ActionType, 0, false);
            IsCompleted = _is.Read(IsCompleted, 1, false);
            DownloadUrl = _is.Read(DownloadUrl, 2, false);
            FilePath = _is.Read(FilePath, 3, false);
            RecvSize = _is.Read(RecvSize, 4, false);
            TotalSize = _is.Read(TotalSize, 5, false);
            Speed = _is.Read(Speed, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(ActionType, 0);
            _os.Write(IsCompleted, 1);
            _os.Write(DownloadUrl, 2, true);
            _os.Write(FilePath, 3, true);
            _os.Write(RecvSize, 4);
            _os.Write(TotalSize, 5);
            _os.Write(Speed, 6);
        }

    }
}
