/*
 * Serves as the object the verification page's script calls into, so its public method names are
 * the page's interface and must not be renamed. It supplies verify data for the current uid and
 * the device guid, returning empty strings on failure. It also forwards the page's completion call
 * to EventVerifySDKCallback.
 */
using BelvaTra.Login;
using Zenterix.MsgBus;
using System;
using System.Runtime.InteropServices;

namespace Zenterix.UserModel
{
    [ComVisible(true)]
    public class UserSaveVerifyScript
    {
        public Action<string> EventVerifySDKCallback;

        public string HYUDBMSDKCommon()
        {
            try
            {
                return LoginService.Instance.GetSafeVerifyData(CenterInfo.Instance.UserId(false).lUid);
            }
            catch
            {
            }
            return "";
        }

        public void HYUDBVerifySDKCallback(string data)
        {
            try
            {
                EventVerifySDKCallback?.Invoke(data);
            }
            catch
            {
            }
        }

        public string getDeviceInfo()
        {
            try
            {
                return CenterInfo.Instance.UserId(false).sGuid;
            }
            catch
            {
            }
            return "";
        }
    }
}
