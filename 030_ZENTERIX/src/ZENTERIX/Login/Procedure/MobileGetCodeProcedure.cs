/*
 * Requests an SMS code for the entered phone number through the LoginProxy, and repeats the same
 * send when the get-code auth-code continuation fires.
 */
using BelvaTra.Log;

namespace Zenterix.Login.Procedure
{
    internal class MobileGetCodeProcedure : MobileBasedProcedure
    {
        protected override bool OnInitialize()
        {
            if (!base.OnInitialize())
            {
                return false;
            }

            // Clears any earlier failure text first, so a failed check below shows only the new
            // prompt and a passing one leaves it empty.
            LoginVm.sMobileFailDesc = "";

            // empty mobile number
            if (MobileParams.IsEmptyMobileNumber)
            {
                LoginVm.sMobileFailDesc = "请输入手机号!";
                return false;
            }
            
            LoginSession.Cache.AddCache(MobileParams);
            return true;
        }

        protected override void OnGetCodeAuthCodeNext()
        {
            OnExecuteProcedure();
        }

        /// <summary>
        /// Does not finish the procedure itself; it stays Started after the request is sent.
        /// </summary>
        protected override void OnExecuteProcedure()
        {
            var fullMobile = MobileParams?.FullMobileNumber;
            LoginProxy.MobileLoginGetCode(fullMobile);
            
            Logging.Impl.Info($"MobileLoginRequestCode send! mobile={fullMobile}");
        }
    }
}
