/*
 * Methods a web page calls to close the upgrade page, open a URL or pass back login data. Each
 * raises the matching delegate and does nothing when that delegate is not set.
 */
using System;

namespace Zenterix.Login.Procedure.Scripts
{
    public class AccountForceUpgradeScriptObject
    {
        public void HYUDBUpgradeClose()
        {
            EventPageClose?.Invoke();
        }

        public void HYUDBMSDKOpenUrl(string sUrl)
        {
            EventOpenUrl?.Invoke(sUrl);
        }
        
        public void HYUDBMSDKCallback(string data)
        {
            EventH5Login?.Invoke(data);
        }

        public Action EventPageClose;
        public Action<string> EventOpenUrl;
        public Action<string> EventH5Login;
    }
}
