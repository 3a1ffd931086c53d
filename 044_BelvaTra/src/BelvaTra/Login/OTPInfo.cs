namespace BelvaTra.Login
{
    /// <summary>The login's one-time token and its type, as LoginService.FuncGetOTP answers it.</summary>
    public class OTPInfo
    {
        public int iTokenType { get; set; }
        public string sToken { get; set; } = "";
    }
}
