/*
 * Defines the Jce reply to a download task: a success value, the task guid, a message, the URLs
 * involved and the path where the downloaded file was stored. ReadFrom and WriteTo pair each field
 * with the same tag, 0 through 4, in declaration order, so a change to one method must be mirrored
 * in the other.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA.Activity
{
    /// <summary>
    /// 下载活动文件响应
    /// </summary>
    public class DownloadActivityRsp : JceStruct
    {
        public int iSucceed { get; set; }   //   是否下载成功
        public string sTaskGuid { get; set; }    //   任务guid
        public string sMessage { get; set; }    //  响应消息
        public List<string> vDownloadUrl { get; set; }  //  url
        public string sZipPath { get; set; } // 下载完存放的路径

        public override void ReadFrom(JceInputStream _is)
        {
            iSucceed   =   _is.Read(iSucceed, 0, false);
            sTaskGuid  =  _is.Read(sTaskGuid, 1, false);
            sMessage  =  _is.Read(sMessage, 2, false);
            vDownloadUrl  =  (List<string>)_is.Read<List<string>>(vDownloadUrl, 3, false);
            sZipPath = _is.Read(sZipPath, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSucceed, 0);
            _os.Write(sTaskGuid, 1, false);
            _os.Write(sMessage, 2, false);
            _os.Write(vDownloadUrl, 3);
            _os.Write(sZipPath, 4, false);
        }
    }
}
