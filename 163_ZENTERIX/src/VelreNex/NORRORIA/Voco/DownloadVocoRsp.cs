/*
 * Holds the reply to a component download: a success code, a version, a URL, an MD5 and a task
 * guid under tags 0 to 4. Fields missing from the input keep their defaults, which are 0 or empty,
 * or null for sTaskGuid.
 */
using Wup.Jce;
namespace VelreNex.NORRORIA.Voco
{
    /// <summary>
    /// 下载voco组件 response包体
    /// </summary>
    class DownloadVocoRsp : JceStruct
    {
        public int iSucceed { get; set; } = 0;
        public string sVersion { get; set; } = "";
        public string sUrl { get; set; } = "";
        public string sMd5 { get; set; } = "";
        public string sTaskGuid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iSucceed = _is.Read(this.iSucceed, 0, false);
            this.sVersion = _is.Read(this.sVersion, 1, false);
            this.sUrl = _is.Read(this.sUrl, 2, false);
            this.sMd5 = _is.Read(this.sMd5, 3, false);
            this.sTaskGuid = _is.Read(this.sTaskGuid, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // sTaskGuid comes last here at tag 4, while DownloadVocoReq puts its sTaskGuid at tag
            // 0.
            _os.Write(this.iSucceed, 0);
            _os.Write(this.sVersion, 1, true);
            _os.Write(this.sUrl, 2, true);
            _os.Write(this.sMd5, 3, true);
            _os.Write(this.sTaskGuid, 4, true);
        }

    }
}
