using System.Collections.Generic;

namespace BelvaTra.Login
{
    /// <summary>
    /// A one-time token of the login and its type; GetOTP's pair (type, token) reads as one.
    /// </summary>
    public class OTPInfo
    {
        public int iTokenType { get; set; }
        public string sToken { get; set; } = "";

        public static implicit operator OTPInfo(KeyValuePair<int, string> otp)
        {
            return new OTPInfo { iTokenType = otp.Key, sToken = otp.Value };
        }
    }
}
