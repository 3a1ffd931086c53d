using System.Collections.Generic;

namespace BelvaTra.Login
{
    /// <summary>
    /// The login's one-time token and its type, as LoginService.FuncGetOTP answers it; GetOTP's pair
    /// (type, token) reads as one.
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
