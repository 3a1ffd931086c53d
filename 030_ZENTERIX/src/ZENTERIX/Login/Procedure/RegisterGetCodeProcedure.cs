/*
 * Requests an SMS code for registration through the LoginProxy. Initialization clears
 * sMobileFailDesc, rejects an empty number by setting sRegisterFailDesc, and caches the
 * parameters. The get-code auth-code continuation resends the request.
 */
namespace Zenterix.Login.Procedure
{
    internal class RegisterGetCodeProcedure : MobileBasedProcedure
    {
        protected override bool OnInitialize()
        {
            if (!base.OnInitialize())
            {
                return false;
            }
            
            LoginVm.sMobileFailDesc = "";

            // empty mobile number
            if (MobileParams.IsEmptyMobileNumber)
            {
                LoginVm.sRegisterFailDesc = "请输入手机号!";
                return false;
            }
            
            LoginSession.Cache.AddCache(MobileParams);
            return true;
        }

        protected override void OnExecuteProcedure()
        {
            LoginProxy.RegisterGetCode(MobileParams.FullMobileNumber);
        }

        protected override void OnGetCodeAuthCodeNext()
        {
            OnExecuteProcedure();
        }
    }
}
