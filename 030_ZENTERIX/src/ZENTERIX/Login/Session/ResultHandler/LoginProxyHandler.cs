/*
 * Connects the native LoginService to the shared LoginProxy. The constructor installs delegates on
 * LoginService.Instance for tokens, OTP, web URLs, safe-verify data and logout, and each delegate
 * forwards to the proxy. After a successful login, the proxy's event handlers are reset to a
 * single after-login handler for the new UID. Four of the delegates log a proxy exception and
 * return an empty string instead of throwing.
 */
using Zenterix.Login.LocalStorage;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.EventHandler;
using BelvaTra.Login;
using System;
using BelvaTra.Log;
using System.Web;

namespace Zenterix.Login.Session.ResultHandler
{
    internal class LoginProxyHandler : EmptyLoginResultHandler
    {
        private readonly LoginProxy _loginProxy;

        public LoginProxyHandler(LoginProxy loginProxy)
        {
            _loginProxy = loginProxy;

            // Set Native login service delegate
            LoginService.Instance.FuncGetOTP = OnGetOtp;
            // These assignments overwrite whatever delegates LoginService.Instance held, so the
            // service calls the handler that was constructed last.
            LoginService.Instance.FuncGetWebtoken = OnGetWebToken;
            LoginService.Instance.FuncWebtokenUri = OnGetWebTokenUri;
            LoginService.Instance.ActLogout = OnLogout;
            LoginService.Instance.FuncGetBindMobileWebUrl = OnGetBindMobileWebUrl;
            LoginService.Instance.FuncFindPwdWebUrl = OnGetFindPwdWebUrl;
            LoginService.Instance.FuncGetELRILIASafeVerifyData = OnGetELRILIASafeVerifyData;
        }

        private string OnGetFindPwdWebUrl()
        {
            return _loginProxy?.GetFindPwdWebUrl();
        }

        private void OnLogout(LoginContext.LogoutReasonType reason)
        {
            try
            {
                // A failed proxy logout is only logged. The logged-out state is still broadcast,
                // and the auto-login settings are still reset afterwards.
                _loginProxy?.Logout();
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"exception=>{e}");
            }

            LoginService.Instance.CallLoginStateChanged(new LoginContext{ bLogined = false });
            LocalLoginSettings.ResetAutoLoginSettings();
        }

        private string OnGetWebTokenUri(string baseUrl)
        {
            string encodeBaseUrl = HttpUtility.UrlEncode(baseUrl);
            // Both the base URL and the fixed domain list are URL-encoded before being passed. A
            // null proxy yields null through ?., while an exception yields an empty string.
            string encodeDomains = HttpUtility.UrlEncode("lgn.site-a.example,lgn.site-b.example,lgn.site-c.example,lgn.site-d.example");
            try
            {
                return _loginProxy?.GetWebTokenUrl(encodeBaseUrl, "YOUR_WEB_APP_ID", encodeDomains);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"exception=>{e}");
                return "";
            }
        }

        private string OnGetWebToken()
        {
            try
            {
                return _loginProxy?.GetWebToken();
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"exception=>{e}");
                return "";
            }
        }

        private OTPInfo OnGetOtp()
        {
            try
            {
                // With no proxy, TokenPair(0, "") is used, so an OTPInfo is still returned. Only
                // an exception returns null.
                var tokenPair = _loginProxy?.GetOTP() ?? new ZallaNo.TokenPair(0, "");
                return new OTPInfo {iTokenType = tokenPair.TokenType, sToken = tokenPair.sToken};
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"exception=>{e}");
                return null;
            }
        }

        public override void LoginSuccess(CallLoginSuccessArgs args)
        {
            if (_loginProxy == null)
            {
                return;
            }

            // Clearing first keeps handlers from earlier logins from piling up. Afterwards the
            // proxy holds one AfterLoginEventHandler carrying this login's UID.
            _loginProxy.LoginEventHandlers.ClearAll();
            _loginProxy.LoginEventHandlers.AddEventHandler(new AfterLoginEventHandler { Uid = args.Uid });
        }

        private string OnGetBindMobileWebUrl()
        {
            try
            {
                // Here and in OnGetELRILIASafeVerifyData there is no ?. guard. A null proxy raises
                // NullReferenceException, which the catch logs and turns into an empty string.
                return _loginProxy.GetMobileBindingUrl();
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"exception=>{e}");
                return "";
            }
        }

        private string OnGetELRILIASafeVerifyData(long lUid)
        {
            try
            {
                return _loginProxy.GetELRILIASafeVerifyData(lUid);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"exception=>{e}");
                return "";
            }
        }
    }
}
