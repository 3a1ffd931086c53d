using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// Asks for a login token. iReqId is echoed back in ElriliaRsp so concurrent requests can be told
    /// apart.
    /// </summary>
    public class ElriliaReq : JceStruct
    {
        /// <summary>
        /// 1token ,2当前自己的udb WebToken
        /// 3:gid
        /// </summary>
        public int iType { get; set; }

        /// <summary>
        /// Written at tag 1, after iType at tag 0.
        /// </summary>
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            iReqId = _is.Read(iReqId, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(iReqId, 1);
        }
    }

    /// <summary>
    /// Token reply. iTokenType classifies the user, and sToken and sWebToken carry the token
    /// strings.
    /// </summary>
    public class ElriliaRsp : JceStruct
    {
        /// <summary>
        /// 类型
        /// 0 —— 一般用户
        /// 1 —— 黑名单用户
        /// 2 —— 可疑用户
        /// 3 —— 屏蔽用户
        /// 4 —— ElriliaQX是封禁用户
        /// 5 —— 白名单用户
        ///</summary>
        public int iTokenType { get; set; }

        public string sToken { get; set; }

        public string sWebToken { get; set; }

        public int iReqId { get; set; }

        /// <summary>
        /// iReqId sits at tag 3 here but tag 1 in ElriliaReq. Each struct keeps its own numbering.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iTokenType = _is.Read(iTokenType, 0, false);
            sToken = _is.Read(sToken, 1, false);
            sWebToken = _is.Read(sWebToken, 2, false);
            iReqId = _is.Read(iReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTokenType, 0);
            _os.Write(sToken, 1, false);
            _os.Write(sWebToken, 2, false);
            _os.Write(iReqId, 3);
        }
    }
}
