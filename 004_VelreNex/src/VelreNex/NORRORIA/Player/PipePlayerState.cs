/*
 * Defines the request and the reply for a player update exchange, each written and read as Jce
 * tagged fields. UpdatePlayerReq carries the current version, download link, MD5, environment flag
 * and caller identity. UpdatePlayerRsp returns a success flag with a version, link, MD5 and rule
 * id. In both types the tag numbers, not the order of the property declarations, fix the wire
 * layout. ReadFrom and WriteTo of a type must therefore list the same tags.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.Player
{
    /// <summary>
    /// 请求播放器升级的接口
    /// </summary>
    class UpdatePlayerReq : JceStruct
    {
        /// <summary>
        /// 当前播放器的版本
        /// </summary>
        public string sVersion { get; set; }

        /// <summary>
        /// 当前播放器的下载外链地址
        /// </summary>
        public string sDownloadUrl { get; set; }

        /// <summary>
        /// 播放器的MD5
        /// </summary>
        public string sMd5 { get; set; }

        /// <summary>
        /// 在测试环境标记
        /// </summary>
        public int iIsTestEnv { get; set; }

        /// <summary>
        /// uid
        /// </summary>
        public long lUid { get; set; }

        /// <summary>
        /// guid
        /// </summary>
        public string sGuid { get; set; }

        /// <summary>
        /// 请求头的UA
        /// </summary>
        public string sZenterixUA { get; set; }


        /// <summary>
        /// 由哪个Rule升级的，0：全局，其他：各Rule
        /// </summary>
        public int iRuleId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sVersion =  _is.Read(this.sVersion,0,false); 
            this.sDownloadUrl = _is.Read(this.sDownloadUrl, 1, false);
            this.sMd5 = _is.Read(this.sMd5, 2, false);
            // iRuleId is declared last but travels under tag 3, ahead of iIsTestEnv at 4. The tag
            // argument, not declaration order, decides where a field lands, so a new field needs
            // an unused tag in both methods.
            this.iRuleId = _is.Read(this.iRuleId, 3, false);
            this.iIsTestEnv = _is.Read(this.iIsTestEnv, 4, false);
            this.lUid = _is.Read(this.lUid, 5, false);
            this.sGuid = _is.Read(this.sGuid, 6, false);
            this.sZenterixUA = _is.Read(this.sZenterixUA, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sVersion, 0, true);
            _os.Write(this.sDownloadUrl, 1, true);
            _os.Write(this.sMd5, 2, true);
            _os.Write(this.iRuleId, 3);
            _os.Write(this.iIsTestEnv, 4);
            _os.Write(this.lUid, 5);
            _os.Write(this.sGuid, 6, true);
            _os.Write(this.sZenterixUA, 7, true);
        }
    }
    class UpdatePlayerRsp : JceStruct
    {
        public int iSucceed { get; set; }

        /// <summary>
        /// 该字段供外部C#展示使用
        /// </summary>
        public string sVersion { get; set; } = "";

        public string sUrl { get; set; } = "";

        public string sMd5 { get; set; } = "";

        public int iRuleId { get; set; }

        /// <summary>
        /// Tags restart at 0 here and follow declaration order. sUrl takes tag 2, whereas the
        /// request's download link uses tag 1, so a reader written for one type does not fit the
        /// other.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iSucceed = _is.Read(this.iSucceed, 0, false);
            this.sVersion = _is.Read(this.sVersion, 1, false);
            this.sUrl = _is.Read(this.sUrl, 2, false);
            this.sMd5 = _is.Read(this.sMd5, 3, false);
            this.iRuleId = _is.Read(this.iRuleId, 4, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSucceed, 0);
            _os.Write(this.sVersion, 1, true);
            _os.Write(this.sUrl, 2, true);
            _os.Write(this.sMd5, 3, true);
            _os.Write(this.iRuleId, 4);
        }
    }
}
