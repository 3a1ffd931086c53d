/*
 * Exposes methods that page script in a hosted web view can call, passing QR-login data,
 * quick-login uid and ticket, link requests and page size changes on to the four delegate fields.
 * A call whose delegate is null does nothing, and an exception thrown by a handler is caught and
 * dropped, so it never reaches the script caller.
 */
using System;
using System.Runtime.InteropServices;

namespace BelvaTra.LoginAgent
{
    /// <summary>
    /// ComVisible(true) makes the public methods of this class visible to COM, which a script
    /// bridge such as ObjectForScripting relies on.
    /// </summary>
    [ComVisible(true)]
    public class QRJsCallBack
    {
        /// <summary>
        /// The delegates are public fields, so += adds a handler to any already there, while =
        /// would replace them all.
        /// </summary>
        public Action<string> EventQRCodeLogin;
        public Action<ulong, string> EventQRQuickLogin;
        public Action<string> EventOpenUrl;
        public Action<int, int> EventPageSizeChange;
        public string HYUDBMSDKVersion()
        {
            return "HYUDBMSDK - 1.0";
        }

        public void HYUDBMSDKClose()
        {

        }

        public string HYUDBMSDKQUrlCommon()
        {
            // The value comes from the shared LoginProxyService singleton, so script sees whatever
            // that service holds at the moment of the call.
            return LoginProxyService.Instance.GetQUrlData();
        }

        public void HYUDBMSDKCallback(string data)
        {
            try
            {
                EventQRCodeLogin?.Invoke(data);
            }
            catch (Exception ex)
            {
                ;
            }
        }

        public void HYUDBMSDKQuickLogin(ulong uid, string ticket)
        {
            try
            {
                EventQRQuickLogin?.Invoke(uid, ticket);
            }
            catch (Exception ex)
            {
                ;
            }
        }

        public void HYUDBMSDKOpenUrl(string sUrl)
        {
            try
            {
                EventOpenUrl?.Invoke(sUrl);
            }
            catch (Exception ex)
            {

            }
        }

        public void HYUDBPageSizeChange(int width, int heigt)
        {
            try
            {
                EventPageSizeChange?.Invoke(width, heigt);
            }
            catch (Exception ex)
            {
                ;
            }
        }
    }
}
