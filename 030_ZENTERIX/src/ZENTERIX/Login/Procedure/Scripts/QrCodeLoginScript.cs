/*
 * Script object for the QR-code login page. The page reads a query-URL string from the LoginProxy,
 * or an empty string when there is no proxy. It reports login data, a quick-login uid and ticket,
 * or URLs to open, each passed on to a delegate.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenterix.Login.Procedure.Scripts
{
    // JS脚本调用的本地函数
    [ComVisible(true)]
    // ReSharper disable once InconsistentNaming
    public class QrCodeLoginScript
    {
        public void HYUDBMSDKClose()
        {
        }

        public string HYUDBMSDKQUrlCommon
        {
            get { return LoginProxy?.GetQUrlData() ?? ""; }
        }

        public void HYUDBMSDKCallback(string data)
        {
            // Exceptions from the delegates are swallowed here and in the other callbacks, so a
            // failing handler never propagates back into the page call.
            try
            {
                ActQrCodeLogin?.Invoke(data);
            }
            catch
            {
            }
        }

        public void HYUDBMSDKQuickLogin(ulong uid, string ticket)
        {
            try
            {
                ActQrQuickLogin?.Invoke(uid, ticket);
            }
            catch
            {
            }
        }

        public void HYUDBMSDKOpenUrl(string sUrl)
        {
            try
            {
                ActOpenUrl?.Invoke(sUrl);
            }
            catch (Exception)
            {
            }
        }

        internal LoginProxy LoginProxy { get; set; }

        public Action<string> ActQrCodeLogin;
        public Action<ulong, string> ActQrQuickLogin;
        public Action<string> ActOpenUrl;
        public Action<string> ActAccountForceUpgrade;

        public string HYUDBMSDKVersion = "HYUDBMSDK - 1.0";
    }
}
