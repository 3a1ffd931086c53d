using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// Download task request. Tags are not in declaration order: bIsDev is 5 and lUid is 6, ahead
    /// of sGuid at 7. Match by tag number, not by position in the class.
    /// </summary>
    public class HYDownloadTaskReq : JceStruct
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public string sTaskId { get; set; }  //sTaskId

        /// <summary>
        /// 下载地址
        /// </summary>
        public string sDownloadUrl { get; set; }  //sDownloadUrl

        /// <summary>
        /// 指定保存文件名（不含后缀）
        /// </summary>
        public string sSaveFileName { get; set; }  //sSaveFileName

        /// <summary>
        /// 保存目录
        /// </summary>
        public string sSaveDirectory { get; set; }  //sSaveDirectory

        /// <summary>
        /// 强制使用的{GUID}
        /// </summary>
        public string sGuid { get; set; } = ""; //sGuid

        /// <summary>
        /// 是否需要进度
        /// </summary>
        public bool bNeedProgress { get; set; }  //bNeedProgress

        /// <summary>
        /// 强制使用的user agent
        /// </summary>
        public string sZenterixUA { get; set; } = ""; //sZenterixUA

        /// <summary>
        /// 下载任务接入方的网络环境
        /// </summary>
        public string sNetType { get; set; } = ""; //sNetType

        /// <summary>
        /// 文件md5校验值，目前和下载完成回调MD5Status配合使用
        /// </summary>
        public string sFileMd5 { get; set; } = ""; //sFileMd5

        /// <summary>
        /// 压缩包的解压目录
        /// 1. 非空下载的是压缩包，需要解压，
        /// 2. 填写具体解压目录，如HYAssets/mirr
        /// 3. 如果是从DownloadFinish回调进来的，sFilename会是压缩包的绝对路径
        /// 4. 不填解压目录则返回绝对路径，参见2.1
        /// 5. 异步解压并不会终止下载任务的回调
        /// </summary>
        public string sUncompressDir { get; set; } = "";//sUncompressDir

        /// <summary>
        /// 下载速度限制，单位Bytes/s, 不填则不限速
        /// </summary>
        public int iLimitSpeed { get; set; } = 1024 * 1024 * 10; //iLimitSpeed


        /// <summary>
        /// bIsDev and lUid are declared last but carry tags 5 and 6. See the read order below.
        /// </summary>
        public bool bIsDev { get; set; }

        public long lUid { get; set; }

        /// <summary>
        /// The read order follows the tag numbers 0 to 12, not the property order. Keep WriteTo
        /// using the same mapping.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskId = _is.Read(this.sTaskId, 0, false);
            this.sDownloadUrl = _is.Read(this.sDownloadUrl, 1, false);
            this.sSaveFileName = _is.Read(this.sSaveFileName, 2, false);
            this.sSaveDirectory = _is.Read(this.sSaveDirectory, 3, false);
            this.bNeedProgress = _is.Read(this.bNeedProgress, 4, false);
            this.bIsDev = _is.Read(this.bIsDev, 5, false);
            this.lUid = _is.Read(this.lUid, 6, false);
            this.sGuid = _is.Read(this.sGuid, 7, false);
            this.sZenterixUA = _is.Read(this.sZenterixUA, 8, false);
            this.sNetType = _is.Read(this.sNetType, 9, false);
            this.sFileMd5 = _is.Read(this.sFileMd5, 10, false);
            this.sUncompressDir = _is.Read(this.sUncompressDir, 11, false);
            this.iLimitSpeed = _is.Read(this.iLimitSpeed, 12, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskId, 0, true);
            _os.Write(this.sDownloadUrl, 1, true);
            _os.Write(this.sSaveFileName, 2, true);
            _os.Write(this.sSaveDirectory, 3, true);
            _os.Write(this.bNeedProgress, 4);
            _os.Write(this.bIsDev, 5);
            _os.Write(this.lUid, 6);
            _os.Write(this.sGuid, 7, true);
            _os.Write(this.sZenterixUA, 8, true);
            _os.Write(this.sNetType, 9, true);
            _os.Write(this.sFileMd5, 10, true);
            _os.Write(this.sUncompressDir, 11, true);
            _os.Write(this.iLimitSpeed, 12);
        }
    }
}
