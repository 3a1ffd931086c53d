/*
 * Jce structure for a token reply: the token string at tag 0 and its type at tag 1, read as
 * optional.
 */
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    /// <summary>
    /// 令牌返回类
    /// </summary>
    public class TokenRsp : JceStruct
    {
        public string sToken { get; set; }

        public int iTokenType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sToken = _is.Read(sToken, 0, false);
            // An absent tag 1 keeps iTokenType at its current value, 0 on a new instance.
            iTokenType = _is.Read(iTokenType, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sToken, 0, false);
            _os.Write(iTokenType, 1);

        }
    }
}
