/*
 * Pairs an integer token type with a token string that defaults to empty.
 */
namespace MsgBus.Login
{
    public class OTPInfo
    {
        public int iTokenType { get; set; }
        public string sToken { get; set; } = "";
    }
}
