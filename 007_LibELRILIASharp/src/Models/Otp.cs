/*
 * Immutable token with its type, returned by GetOtp and GetBizToken; a failure gives type 0 and an
 * empty token.
 */
namespace LibELRILIASharp.Models;

public class Otp
{
    public int TokenType { get; }
    public string Token { get; }

    public Otp(int tokenType, string token)
    {
        TokenType = tokenType;
        Token = token;
    }
}
