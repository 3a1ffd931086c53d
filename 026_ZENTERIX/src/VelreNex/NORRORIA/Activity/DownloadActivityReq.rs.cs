/*
 * Defines the Jce request for a download task: a task guid, one or more download URLs, a save path
 * and the expected MD5 of the file. ReadFrom and WriteTo bind these fields to tags 0 through 3, so
 * both methods must use the same tag for each field.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA.Activity
{
    /// <summary>
    /// 下载文件请求
    /// </summary>
    public class DownloadActivityReq : JceStruct
    {
        public string sTaskGuid { get; set; }   //   任务guid
        public List<string> vDownloadUrl { get; set; }  //   下载 >= 1
        public string sSavePath { get; set; } //   保存路径
        /// <summary>
        /// Starts as an empty string rather than null, so it has a value even before ReadFrom runs.
        /// </summary>
        public string sFileMd5 { get; set; } = ""; //  下载文件MD5

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            vDownloadUrl = (List<string>)_is.Read<List<string>>(vDownloadUrl, 1, false);
            sSavePath = _is.Read(sSavePath, 2, false);
            sFileMd5 = _is.Read(sFileMd5, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, false);
            _os.Write(vDownloadUrl, 1);
            _os.Write(sSavePath, 2, true);
            _os.Write(sFileMd5, 3, false);
        }
    }
}
