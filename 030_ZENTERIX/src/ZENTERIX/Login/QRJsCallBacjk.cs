/*
 * Exposes a COM-visible object whose methods are called from script in a hosted page. Each call
 * returns a fixed value, returns data from the LoginServer singleton, or forwards its arguments to
 * one of the public Action fields that the host assigns. The three callback methods do nothing
 * when their Action is unassigned, and they swallow any exception a handler throws so it never
 * returns to the script.
 */
namespace Zenterix.Login
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComVisible(true) exposes the public members of this class to COM clients, and script calls
    /// reach these methods through COM.
    /// </summary>
    [ComVisible(true)]
    public class QRJsCallBacjk
    {
        public Action<object> EventQrCode;
        public Action<string> EventQRCodeLogin;
        public Action<ulong, string> EventQRQuickLogin;
        public Action<string> EventOpenUrl;
        public Action<string> EventAccountForceUpgrade;
        public string HYUDBMSDKVersion()
        {
            return "HYUDBMSDK - 1.0";
        }

        public void HYUDBMSDKClose()
        {
        }

        /// <summary>
        /// 获取Url公参(js转c#)
        /// </summary>
        public String HYUDBMSDKQUrlCommon()
        {
            // This call has no try/catch, so an exception from LoginServer propagates to the
            // calling script.
            return LoginServer.Instance().GetQUrlData();
        }

        /// <summary>
        /// 扫码登陆方式(js调用c#)
        /// </summary>
        public void HYUDBMSDKCallback(string data)
        {
            try
            {
                // The null check makes the call a no-op when no handler is attached. The empty
                // catch keeps a handler's exception from reaching the script caller.
                if (EventQRCodeLogin != null)
                    EventQRCodeLogin(data);
            }
            catch
            { }
        }
        /// <summary>
        /// 扫码快速登陆方式(js调用c#)
        /// </summary>
        public void HYUDBMSDKQuickLogin(ulong uid, string ticket)
        {
            try
            {
                if (EventQRQuickLogin != null)
                    EventQRQuickLogin(uid, ticket);
            }
            catch
            { }
        }

        /// <summary>
        /// 打开指定URL(js调用c#)
        /// </summary>
        public void HYUDBMSDKOpenUrl(string sUrl)
        {
            try
            {
                if (EventOpenUrl != null)
                    EventOpenUrl(sUrl);
            }
            catch (Exception)
            {
            }
        }
    }

}
