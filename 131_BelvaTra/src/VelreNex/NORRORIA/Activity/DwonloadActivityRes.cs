/*
 * Two message types carry a request to fetch activity resources and the reply to it, each turning
 * its properties into tagged fields of a Jce stream through ReadFrom and WriteTo. The request
 * names a task, one or more download URLs, a target file path and an expected MD5. The reply
 * echoes the task id and URL list and adds a success code, a message and a zip path. Within each
 * type, ReadFrom and WriteTo must give a field the same tag, since the tag and not the declaration
 * order decides where a value lands.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA.Activity
{

    /// <summary>
    /// 下载活动资源
    /// </summary>
    public class DownloadActivityReq : JceStruct
    {
        public string sTaskGuid { get; set; }
        public List<string> vDownloadUrl { get; set; }//活动下载资源的CDN地址
        public string sFileMd5 { get; set; } = "";//活动下载资源的md5
        public string sSavePath { get; set; }//保存的绝对路径，必须精确到文件
        /// <summary>
        /// Tags follow wire order, not the order of the properties above: sSavePath is tag 2 and
        /// sFileMd5 is tag 3, even though sFileMd5 is declared first.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskGuid = _is.Read(sTaskGuid, 0, false);
            this.vDownloadUrl = (List<string>)_is.Read(vDownloadUrl, 1, false);
            this.sSavePath = _is.Read(sSavePath, 2, false);
            this.sFileMd5 = _is.Read(sFileMd5, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskGuid, 0, false);
            _os.Write(this.vDownloadUrl, 1);
            _os.Write(this.sSavePath, 2, true);
            _os.Write(this.sFileMd5, 3, false);
        }
    }

    public class DownloadActivityRsp : JceStruct
    {
        public int iSucceed { get; set; }
        public string sTaskGuid { get; set; }
        public string sMessage { get; set; }
        public List<string> vDownloadUrl { get; set; }
        public string sZipPath { get; set; }
        /// <summary>
        /// The reply numbers its fields on its own: sTaskGuid is tag 1 here but tag 0 in the
        /// request, so one type cannot be decoded in place of the other.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iSucceed = _is.Read(iSucceed, 0, false);
            this.sTaskGuid = _is.Read(sTaskGuid, 1, false);
            this.sMessage = _is.Read(sMessage, 2, false);
            this.vDownloadUrl = (List<string>)_is.Read(vDownloadUrl, 3, false);
            this.sZipPath = _is.Read(sZipPath, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSucceed, 0);
            _os.Write(this.sTaskGuid, 1, false);
            _os.Write(this.sMessage, 2, false);
            _os.Write(this.vDownloadUrl, 3);
            _os.Write(this.sZipPath, 4, false);
        }
    }
}
