/*
 * Exposes three script-callable methods that forward page events to optional delegates: closing
 * the page (also logged through the message bus), opening a URL, and passing a login payload. Each
 * call is wrapped so that any exception from logging or from a handler is caught and dropped, and
 * none reaches the caller.
 */
using System;
using System.Runtime.InteropServices;
using Zenterix.MessageBus.CmdLog;


namespace Zenterix.Login
{
    [ComVisible(true)]
    public class AccountUpdateJsCallback
    {
        public Action EventPageClose;
        public Action<string> EventOpenUrl;
        public Action<string> EventH5Login;

        public void HYUDBUpgradeClose()
        {
            try
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog( "HYUDBUpgradeClose callback"));
                if (EventPageClose != null) EventPageClose();
            }
            catch
            {
            }
        }

        public void HYUDBMSDKOpenUrl(string sUrl)
        {

            try
            {
                if (EventOpenUrl != null) EventOpenUrl(sUrl);
            }
            catch (Exception)
            {
            }
        }

        public void HYUDBMSDKCallback(String data)
        {
            try
            {
                if (EventH5Login != null) EventH5Login(data);
            }
            catch
            {
            }
        }
    }
}
