/*
 * Defines a download request and its reply. DownloadVocoReq carries the task guid, source URL,
 * save path, expected MD5, new and current version, a developer flag, user id, guid, user agent
 * and network type as optional JCE tags 0 to 10. DownloadVocoRsp returns a success int, version,
 * URL, MD5 and the same task guid field. Both structs write their tags in the same order their
 * ReadFrom reads them.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.Voco
{
    public class DownloadVocoReq : JceStruct
    {
        /// <summary>
        /// sTaskGuid, sDownloadUrl and sSavePath have no initializer and start null, unlike the
        /// other strings in this request, which start empty.
        /// </summary>
        public string sTaskGuid { get; set; }
        public string sDownloadUrl { get; set; }
        /// <summary>
        /// 保存的文件路径
        /// </summary>
        public string sSavePath { get; set; }
        /// <summary>
        /// Md5值
        /// </summary>
        public string sFileMd5 { get; set; } = "";
        /// <summary>
        /// app 新版版本
        /// </summary>
        public string sNewVersion { get; set; } = "";
        /// <summary>
        /// app 当前版本
        /// </summary>
        public string sCurVersion { get; set; } = "";
        /// <summary>
        /// 是否是开发者模式
        /// </summary>
        public bool bIsDev { get; set; }
        /// <summary>
        /// 当前登陆用户uid
        /// </summary>
        public long lUid { get; set; }
        /// <summary>
        /// guid
        /// </summary>
        public string sGuid { get; set; } = "";
        /// <summary>
        /// ua
        /// </summary>
        public string sZenterixUA { get; set; } = "";
        /// <summary>
        /// 0 默认值 1 移动wifi 2 移动非wifi 3 联通wifi 4 联通非wifi 5 电信wifi 6 电信非wifi
        /// </summary>
        public string sNetType { get; set; } = "";

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 1, false);
            sSavePath = _is.Read(sSavePath, 2, false);
            sFileMd5 = _is.Read(sFileMd5, 3, false);
            sNewVersion = _is.Read(sNewVersion, 4, false);
            sCurVersion = _is.Read(sCurVersion, 5, false);
            bIsDev = _is.Read(bIsDev, 6, false);
            lUid = _is.Read(lUid, 7, false);
            sGuid = _is.Read(sGuid, 8, false);
            sZenterixUA = _is.Read(sZenterixUA, 9, false);
            // sNetType is a string, so the network codes listed on its property are sent as text
            // such as "1", not as the int 1.
            sNetType = _is.Read(sNetType, 10, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0);
            _os.Write(sDownloadUrl, 1);
            _os.Write(sSavePath, 2);
            _os.Write(sFileMd5, 3);
            _os.Write(sNewVersion, 4);
            _os.Write(sCurVersion, 5);
            _os.Write(bIsDev, 6);
            _os.Write(lUid, 7);
            _os.Write(sGuid, 8);
            _os.Write(sZenterixUA, 9);
            _os.Write(sNetType, 10);
        }
        #endregion
    }

    /// <summary>
    /// The reply is internal, so only this assembly can build or read it, while the request is
    /// public.
    /// </summary>
    internal class DownloadVocoRsp : JceStruct
    {
        public int iSucceed { get; set; }
        public string sTaskGuid { get; set; }
        /// <summary>
        /// 版本信息
        /// </summary>
        public string sVersion { get; set; } = "";
        public string sUrl { get; set; } = "";
        /// <summary>
        /// MD5
        /// </summary>
        public string sMd5 { get; set; } = "";

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            // iSucceed is a plain int; this struct does not define which values mean success.
            iSucceed = _is.Read(iSucceed, 0, false);
            // Tag order differs from declaration order: sTaskGuid is declared second but sits at
            // tag 4, after sMd5, and both ReadFrom and WriteTo follow the tag numbers.
            sVersion = _is.Read(sVersion, 1, false);
            sUrl = _is.Read(sUrl, 2, false);
            sMd5 = _is.Read(sMd5, 3, false);
            sTaskGuid = _is.Read(sTaskGuid, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSucceed, 0);
            _os.Write(sVersion, 1);
            _os.Write(sUrl, 2);
            _os.Write(sMd5, 3);
            _os.Write(sTaskGuid, 4);
        }
        #endregion
    }
}
