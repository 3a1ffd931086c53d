/*
 * Serialises a 64-bit user id, a token string and an integer token type under JCE tags 0, 1 and 2.
 */
using Wup.Jce;

namespace VelreNex.Mars
{
    public class SetUserVerifyTokenReq : JceStruct
    {
        public long lUid { get; set; }
        /// <summary>
        /// Unlike most string fields in these structs, sToken has no empty-string default and
        /// starts as null.
        /// </summary>
        public string sToken { get; set; }
        public int iTokenType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sToken = _is.Read(sToken, 1, false);
            iTokenType = _is.Read(iTokenType, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sToken, 1);
            _os.Write(iTokenType, 2);
        }
    }
}
