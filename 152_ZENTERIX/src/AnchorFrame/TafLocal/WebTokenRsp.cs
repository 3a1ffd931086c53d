/*
 * Jce struct with iTokenType at tag 0, sWebToken at tag 1 and iType at tag 2.
 */
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public class WebTokenRsp : JceStruct
    {
        public int iTokenType { get; set; }
        public string sWebToken { get; set; }
        public int iType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // All three reads are optional, and fields whose tags are absent keep their current
            // values.
            this.iTokenType = _is.Read(this.iTokenType, 0, false);
            this.sWebToken = _is.Read(this.sWebToken, 1, false);
            this.iType = _is.Read(this.iType, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTokenType, 0);
            _os.Write(this.sWebToken, 1, false);
            _os.Write(this.iType, 2);
        }
    }
}
