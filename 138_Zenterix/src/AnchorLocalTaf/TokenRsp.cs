/*
 * Carries a token string at tag 0 and its integer type at tag 1 through a JCE stream; both reads
 * are optional and keep the current values when a tag is absent.
 */
using Wup.Jce;

namespace AnchorLocalTaf {
    public class TokenRsp : JceStruct {
        public string sToken { get; set; }
        public int iTokenType { get; set; }

        public override void ReadFrom(JceInputStream _is) {
            this.sToken = _is.Read(sToken, 0, false);
            this.iTokenType = _is.Read(iTokenType, 1, false);
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sToken, 0);
            _os.Write(iTokenType, 1);
        }
    }
}
