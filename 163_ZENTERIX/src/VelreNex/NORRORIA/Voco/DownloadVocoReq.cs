/*
 * Carries the parameters of a component download task, each under a fixed tag from 0 to 10. The
 * fields are a task guid, a URL, a save path, an expected MD5, new and current versions, a dev
 * flag, a user id, a guid, a user-agent string and the network type. ReadFrom and WriteTo walk the
 * tags in the same order.
 */
using Wup.Jce;
namespace VelreNex.NORRORIA.Voco
{
    /// <summary>
    /// 下载voco组件
    /// </summary>
    public class DownloadVocoReq : JceStruct
    {
        /// <summary>
        /// Unlike the other strings, sTaskGuid, sDownloadUrl and sSavePath have no initializer, so
        /// they stay null until they are set or read.
        /// </summary>
        public string sTaskGuid { get; set; }
        public string sDownloadUrl { get; set; }
        public string sSavePath { get; set; }
        public string sFileMd5 { get; set; } = "";
        public string sNewVersion { get; set; } = "";
        public string sCurVersion { get; set; } = "";
        public bool bIsDev { get; set; }
        public long lUid { get; set; }
        public string sGuid { get; set; } = "";
        public string sZenterixUA { get; set; } = "";
        /// <summary>
        /// 当前网络状态，判断是机顶盒还是LAN线
        /// </summary>
        public string sNetType { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskGuid = _is.Read(this.sTaskGuid, 0, false);
            this.sDownloadUrl = _is.Read(this.sDownloadUrl, 1, false);
            this.sSavePath = _is.Read(this.sSavePath, 2, false);
            this.sFileMd5 = _is.Read(this.sFileMd5, 3, false);
            this.sNewVersion = _is.Read(this.sNewVersion, 4, false);
            this.sCurVersion = _is.Read(this.sCurVersion, 5, false);
            this.bIsDev = _is.Read(this.bIsDev, 6, false);
            this.lUid = _is.Read(this.lUid, 7, false);
            this.sGuid = _is.Read(this.sGuid, 8, false);
            this.sZenterixUA = _is.Read(this.sZenterixUA, 9, false);
            this.sNetType = _is.Read(this.sNetType, 10, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The order mirrors ReadFrom. Strings pass the extra true argument, while bIsDev at
            // tag 6 and lUid at tag 7 are written without it.
            _os.Write(this.sTaskGuid, 0, true);
            _os.Write(this.sDownloadUrl, 1, true);
            _os.Write(this.sSavePath, 2, true);
            _os.Write(this.sFileMd5, 3, true);
            _os.Write(this.sNewVersion, 4, true);
            _os.Write(this.sCurVersion, 5, true);
            _os.Write(this.bIsDev, 6);
            _os.Write(this.lUid, 7);
            _os.Write(this.sGuid, 8, true);
            _os.Write(this.sZenterixUA, 9, true);
            _os.Write(this.sNetType, 10, true);
        }
    }
}
