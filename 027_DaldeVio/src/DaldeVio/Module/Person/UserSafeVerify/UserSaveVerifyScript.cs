/*
 * COM-visible object that the hosted verification page calls by method name. It supplies
 * verification data, the device guid and a URL data string from the login and user services. It
 * also forwards the page's result and open-URL requests to the delegates set by the window. Every
 * method except `HYUDBMSDKQUrlCommon` catches and logs exceptions, and the string methods return
 * "" on failure.
 */
using BelvaTra;
using BelvaTra.Login;
using System;
using System.Runtime.InteropServices;

namespace DaldeVio.Module.Person.UserSafeVerify
{
    /// <summary>
    /// `ComVisible(true)` lets the script host of the web control reach this class's public
    /// methods.
    /// </summary>
    [ComVisible(true)]
    public class UserSaveVerifyScript
    {
        /// <summary>
        /// Set by UserSafeVerifyWindow; if these delegates are null, the page's calls are silently
        /// ignored.
        /// </summary>
        public Action<string> EventVerifySDKCallback;

        public Action<string> EventOpenUrl;

        public string HYUDBMSDKCommon()
        {
            try
            {
                // The verification data is requested for the uid returned by `UserId(false)`.
                return LoginService.Instance.GetSafeVerifyData(FXService.Instance.UserId(false).lUid);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }

        public void HYUDBVerifySDKCallback(string data)
        {
            try
            {
                EventVerifySDKCallback?.Invoke(data);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public string getDeviceInfo()
        {
            try
            {
                return FXService.Instance.UserId(false).sGuid;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }

        public string HYUDBMSDKQUrlCommon()
        {
            // This call has no try/catch, so an exception here propagates back to the calling
            // script host.
            return LoginService.Instance.GetQUrlData();
        }

        public void HYUDBMSDKOpenUrl(string url)
        {
            try
            {
                EventOpenUrl?.Invoke(url);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
