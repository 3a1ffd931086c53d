/*
 * Carries a player version check. UpdatePlayerReq sends the local version together with rule id,
 * test-environment, uid, guid and UA fields. UpdatePlayerRsp returns a status, a version, a URL,
 * an MD5 and the matched rule id. Both classes serialize with Jce tags numbered from 0 in
 * declaration order, and each ReadFrom must keep the same tag for a property as its WriteTo.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.Player
{
    /// <summary>
    /// 更新Player请求
    /// </summary>
    internal class UpdatePlayerReq : JceStruct
    {
        /// <summary>
        /// clt本地的Player VERSION
        /// </summary>
        public string sVersion { get; set; }

        /// <summary>
        /// CLT不需要下发，仅当IVIDEOFlag为PlayerUpdateConfig::T_LIVING_FLAG_NONE时生效, clt完整下载路径
        /// </summary>
        public string sDownloadUrl { get; set; }

        /// <summary>
        /// CLT不需要下发，仅当IVIDEOFlag为PlayerUpdateConfig::T_LIVING_FLAG_NONE时生效,下载文件的md5值,不需要md5校验传空，但是originDllVesion强更仍然会检查
        /// </summary>
        public string sMd5 { get; set; }

        /// <summary>
        /// 灰度规则id
        /// </summary>
        public int iRuleId { get; set; }

        /// <summary>
        /// 1:is test Env of cs server 0:not test env
        /// </summary>
        public int iIsTestEnv { get; set; }

        /// <summary>
        /// 用Boid._DEBUG的地方填上
        /// </summary>
        public long lUid { get; set; }

        /// <summary>
        /// 用Boid._DEBUG的地方填上,后台有使用此字段灰度，所以可能不是真的guid
        /// </summary>
        public string sGuid { get; set; }

        /// <summary>
        /// Written last, at tag 7; a new field needs tag 8 or above, because moving an existing tag
        /// breaks streams encoded with the old layout.
        /// </summary>
        public string sZenterixUA { get; set; }

        /// <summary>
        /// Tags 0 to 7 follow declaration order and every tag is optional, so a stream lacking lUid
        /// or sGuid still decodes, with those properties left at their current values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sVersion = _is.Read(sVersion, 0, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 1, false);
            sMd5 = _is.Read(sMd5, 2, false);
            iRuleId = _is.Read(iRuleId, 3, false);
            iIsTestEnv = _is.Read(iIsTestEnv, 4, false);
            lUid = _is.Read(lUid, 5, false);
            sGuid = _is.Read(sGuid, 6, false);
            sZenterixUA = _is.Read(sZenterixUA, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sVersion, 0, false);
            _os.Write(sDownloadUrl, 1, false);
            _os.Write(sMd5, 2, false);
            _os.Write(iRuleId, 3);
            _os.Write(iIsTestEnv, 4);
            _os.Write(lUid, 5);
            _os.Write(sGuid, 6, false);
            _os.Write(sZenterixUA, 7, false);
        }
    }

    /// <summary>
    /// 更新Player响应
    /// </summary>
    internal class UpdatePlayerRsp : JceStruct
    {
        /// <summary>
        /// 1 有新版本 2没有新版本 0获取最新版本失败
        /// </summary>
        public int iSucceed { get; set; }

        /// <summary>
        /// 当为1的时候_sVersion是心的Player版本
        /// </summary>
        public string sVersion { get; set; } = "";
        /// <summary>
        /// sUrl, like sVersion and sMd5, starts as "" so a response without tag 2 still decodes to
        /// a non-null string.
        /// </summary>
        public string sUrl { get; set; } = "";

        /// <summary>
        /// 当为1的时候此字段有值，是下载文件的md5值
        /// </summary>
        public string sMd5 { get; set; } = "";

        /// <summary>
        /// 命中的灰度规则id, 默认为0
        /// </summary>
        public int iRuleId { get; set; }

        /// <summary>
        /// Reads tags 0 to 4 to match WriteTo; for a fresh object an absent tag 0 leaves iSucceed
        /// at 0, which the property note defines as failure to get the latest version.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iSucceed = _is.Read(iSucceed, 0, false);
            sVersion = _is.Read(sVersion, 1, false);
            sUrl = _is.Read(sUrl, 2, false);
            sMd5 = _is.Read(sMd5, 3, false);
            iRuleId = _is.Read(iRuleId, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSucceed, 0);
            _os.Write(sVersion, 1, false);
            _os.Write(sUrl, 2, false);
            _os.Write(sMd5, 3, false);
            _os.Write(iRuleId, 4);
        }
    }
}
