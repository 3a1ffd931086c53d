/*
 * Asks the login proxy to resend the phone verification code for the inherited Uid and Passport.
 */
namespace Zenterix.Login.Procedure
{
    internal class RetryPhoneVerifyCodeProcedure : UidPassportLoginProcedure
    {
        protected override void OnExecuteProcedure()
        {
            LoginProxy.PhoneVerifyCodeRetry(Uid, Passport);
        }
    }
}
