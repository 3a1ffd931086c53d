/*
 * Passes script calls on to a host injected through SetScriptHost. Until a host is set, both calls
 * do nothing and return null.
 */
using BelvaTra.WebViewProxy.UI;
using Zenterix.IPC.WebView.Js;

namespace BelvaTra.WebViewProxy.JS
{
    public class JavascriptObject
    {
        private IJavascriptObjectHost _javascriptObjectHost;


        public object InvokeScript(string functionName, object[] parameters)
        {
            return _javascriptObjectHost?.InvokeScript(functionName, parameters);
        }

        /// <summary>
        /// Extra arguments are collected by params and passed on as a single array.
        /// </summary>
        public object CallFunction(JsFunction jsFunction, params object[] parameters)
        {
            return _javascriptObjectHost?.CallFunction(jsFunction, parameters);
        }

        /// <summary>
        /// 注入脚本执行对象
        /// </summary>
        /// <param name="javascriptObjectHost"></param>
        public void SetScriptHost(IJavascriptObjectHost javascriptObjectHost)
        {
            // Replaces any earlier host, and passing null turns both calls back into no-ops.
            _javascriptObjectHost = javascriptObjectHost;
        }
    }
}
