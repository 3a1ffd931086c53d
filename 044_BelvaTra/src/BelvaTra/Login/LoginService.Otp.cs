using System;

namespace BelvaTra.Login
{
    public partial class LoginService
    {
        /// <summary>The login plug-in's one-time token source; set when the login proxy is hooked up.</summary>
        public Func<OTPInfo> FuncGetOTP { get; set; }
    }
}
