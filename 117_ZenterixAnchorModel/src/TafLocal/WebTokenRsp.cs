/*
 * Jce structure for a web token reply: token type at tag 0, token string at tag 1 and a further
 * type value at tag 2. All three are read as optional.
 */
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    public class WebTokenRsp : JceStruct
    {
        public int iTokenType { get; set; }
        public string sWebToken { get; set; }
        public int iType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iTokenType = _is.Read(iTokenType, 0, false);
            sWebToken = _is.Read(sWebToken, 1, false);
            // Absent tags keep the current values, so a new instance reads missing numbers as 0
            // and a missing token as null.
            iType = _is.Read(iType, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTokenType, 0);
            _os.Write(sWebToken, 1, false);
            _os.Write(iType, 2);
        }
    }
}
