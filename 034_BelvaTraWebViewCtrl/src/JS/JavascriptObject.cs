/*
 * Base for objects exposed to page script. Calls are forwarded to whichever host was last passed
 * to SetScriptHost; until one is set, both methods do nothing and return null.
 */
using Zenterix.IPC.WebView.Js;

namespace BelvaTra.WebViewCtrl.JS
{
    public class JavascriptObject
    {
        private IJavascriptObjectHost _javascriptObjectHost;
        
        public object InvokeScript(string functionName, object[] parameters)
        {
            return _javascriptObjectHost?.InvokeScript(functionName, parameters);
        }

        public object  CallFunction(JsFunction jsFunction, object[] parameters)
        {
            return _javascriptObjectHost?.CallFunction(jsFunction, parameters);
        }

        /// <summary>
        /// Can be called again to switch hosts; passing null detaches the object.
        /// </summary>
        public void SetScriptHost(IJavascriptObjectHost javascriptObjectHost)
        {
            _javascriptObjectHost = javascriptObjectHost;
        }
    }
}
