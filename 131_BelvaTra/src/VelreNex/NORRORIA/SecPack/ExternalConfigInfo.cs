/*
 * One Jce struct carries a set of external settings under tags 0 to 6: a config string, two
 * identifying strings, a report URL, a numeric user id, and a token with its type. ReadFrom and
 * WriteTo walk the same tag sequence. Every string starts as an empty string and each number as
 * zero, so a fresh instance has a value for every tag before anything is set.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// 外部配置
    /// </summary>
    public class ExternalConfigInfo : JceStruct
    {
        public string sConfig { get; set; } = "";
        public string sMid { get; set; } = "";
        public string sUa { get; set; } = "";
        public string sReportUrl { get; set; } = "";
        public long lUid { get; set; } = 0;
        public string sToken { get; set; } = "";
        public int iTokenType { get; set; } = 0;
        public override void ReadFrom(JceInputStream _is)
        {
            sConfig = _is.Read(sConfig, 0, false);
            sMid = _is.Read(sMid, 1, false);
            sUa = _is.Read(sUa, 2, false);
            sReportUrl = _is.Read(sReportUrl, 3, false);
            lUid = _is.Read(lUid, 4, false);
            sToken = _is.Read(sToken, 5, false);
            iTokenType = _is.Read(iTokenType, 6, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sConfig, 0, false);
            _os.Write(sMid, 1, false);
            _os.Write(sUa, 2, false);
            _os.Write(sReportUrl, 3, false);
            _os.Write(lUid, 4);
            _os.Write(sToken, 5, false);
            _os.Write(iTokenType, 6);
        }
    };
};
