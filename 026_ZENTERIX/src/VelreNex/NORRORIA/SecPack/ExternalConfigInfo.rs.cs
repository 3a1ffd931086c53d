/*
 * Carries server configuration values as a Jce structure: a config string, identifiers, a user
 * agent, a report address, a user id, a token and a token type. ReadFrom and WriteTo bind them to
 * tags 0 through 6 in the same order. Every string property starts as an empty string, so WriteTo
 * has a value for it even when nothing was read.
 */
using Wup.Jce;

/// <summary>
/// 获取服务器的配置信息等
/// </summary>
namespace VelreNex.NORRORIA.SecPack
{
    public class ExternalConfigInfo : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            sConfig  = _is.Read(sConfig, 0, false);
            sMid = _is.Read(sMid, 1, false);
            sUa = _is.Read(sUa, 2, false);
            sReportUrl = _is.Read(sReportUrl, 3, false);
            lUid = _is.Read(lUid, 4, false);
            sToken = _is.Read(sToken, 5, false);
            iTokenType = _is.Read(iTokenType, 6, false);

        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sConfig, 0 ,false);
            _os.Write(sMid, 1, false);
            _os.Write(sUa, 2, false);
            _os.Write(sReportUrl, 3, false);
            _os.Write(lUid, 4);
            _os.Write(sToken, 5, false);
            _os.Write(iTokenType, 6);
        }

        public string sConfig { get; set; } = "";
        public string sMid { get; set; } = "";
        public string sUa { get; set; } = "";
        public string sReportUrl { get; set; } = ""; //上报的地址
        public long lUid { get; set; } = 0; //yyuid
        public string sToken { get; set; } = "";    //token
        public int iTokenType { get; set; } = 0;    // 默认当前帐号登陆，1为cookie中的第一个帐号登陆
    }
}
