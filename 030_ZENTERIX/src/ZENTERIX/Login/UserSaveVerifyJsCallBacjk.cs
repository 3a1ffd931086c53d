/*
 * Another COM-visible object for script. It supplies verification parameters and a device GUID
 * from singletons, and it forwards the verification result string to EventVerifySDKCallback. Both
 * getters return an empty string if their call throws, and the callback swallows handler errors.
 */
namespace Zenterix.Login
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public class UserSaveVerifyJsCallBacjk
    {
        public Action<string> EventVerifySDKCallback;

        /// <summary>
        /// 获取安全短信验证的公参(js转c#)
        /// </summary>
        public String HYUDBMSDKCommon()
        {
            try
            {
                return LoginServer.Instance().GetELRILIASafeVerifyData();
            }
            catch {}
            // Reached only when the call above throws.
            return "";
        }

        /// <summary>
        /// 验证成功(js调用c#)
        /// </summary>
        public void HYUDBVerifySDKCallback(string data)
        {
            try
            {

                if (EventVerifySDKCallback != null)
                    EventVerifySDKCallback(data);
            }
            catch
            { }
        }
        public String getDeviceInfo()
        {
            try
            {
                // Returns the sGuid of the user record fetched with UserId(false) as the device
                // info.
                return global::MsgBus.CenterInfo.Instance().UserId(false).sGuid;
            }
            catch { }
            return "";
        }
    }

}
