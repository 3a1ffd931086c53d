/*
 * Jce struct with sToken at tag 0 and iTokenType at tag 1, both read as optional and written in
 * the same tag order.
 */
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public class TokenRsp : JceStruct
    {
        public string sToken { get; set; }
        public int iTokenType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sToken = _is.Read(this.sToken, 0, false);
            this.iTokenType = _is.Read(this.iTokenType, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sToken, 0, false);
            _os.Write(this.iTokenType, 1);
        }
    }
}
