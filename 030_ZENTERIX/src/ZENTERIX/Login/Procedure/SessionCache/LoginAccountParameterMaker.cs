/*
 * Builds the login-parameter object for the login window's current UI strategy. The strategy value
 * picks a subclass that carries the matching second-factor code and a callback that blanks that
 * code field on the view model. Account and password are copied onto every result, including the
 * plain fallback.
 */
using Zenterix.Login.ViewModel;

namespace Zenterix.Login.Procedure.SessionCache
{
    /// <summary>
    /// The values are distinct powers of two, but the maker compares UiStrategy against each one
    /// exactly, so a combined value such as 3 matches no case.
    /// </summary>
    internal enum StrategyType
    {
        PicCode = 1,
        MobToken = 2,
        HardwareCode = 4,
        SmsCode = 8,
    }

    internal class LoginAccountParameterMaker
    {
        public static ILoginAccountParameter MakeLoginAccount(LoginWndVM loginWndVm)
        {
            LoginAccountParameters result;
            // UiStrategy is an int, so each case casts the enum member; any other value, for
            // example 0 or 3, falls to the default branch.
            switch (loginWndVm.UiStrategy)
            {
                case (int)StrategyType.PicCode:
                    result = new PicCodeAccountLoginParameters
                    {
                        Uid = loginWndVm.Uid,
                        PicVerifyCode = loginWndVm.AccountPicCode,
                        ActClearRecord = () => loginWndVm.AccountPicCode = ""
                    };
                    break;
                case (int)StrategyType.MobToken:
                    result = new MobCodeAccountLoginParameters
                    {
                        Uid = loginWndVm.Uid,
                        MobileCode = loginWndVm.MobCode,
                        ActClearRecord = () => loginWndVm.MobCode = ""
                    };
                    break;
                // Unlike the other strategies, the hardware-code parameters take no Uid.
                case (int)StrategyType.HardwareCode:
                    result = new HwCodeAccountLoginParameters
                    {
                        HwCode = loginWndVm.HwCode,
                        ActClearRecord = () => loginWndVm.HwCode = ""
                    };
                    break;
                case (int)StrategyType.SmsCode:
                    result = new SmsCodeAccountLoginParameters()
                    {
                        Uid = loginWndVm.Uid,
                        SmsCode = loginWndVm.SmsCode,
                        ActClearRecord = () => loginWndVm.SmsCode = ""
                    };
                    break;
                default:
                    // The plain base parameters carry no second-factor code and no ActClearRecord
                    // callback.
                    result = new LoginAccountParameters();
                    break;
            }
            // Set after the switch so every branch, including the default, carries the
            // credentials.
            result.Account = loginWndVm.sAccountUser;
            result.Password = loginWndVm.sAccountPassword;
            return result;
        }
    }
}
