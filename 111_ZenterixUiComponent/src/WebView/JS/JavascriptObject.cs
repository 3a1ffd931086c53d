/*
 * Base for C# objects exposed to page script. It keeps the host given when the object is
 * registered and forwards script calls and callback invocations through that host.
 */
using System.Windows;
using Zenterix.IPC.WebView.Jce;
using Zenterix.IPC.WebView.Js;

namespace Zenterix.UiComponent.WebView.JS
{
    public class JavascriptObject
    {
        private IJavascriptObjectHost _javascriptObjectHost;


        public object InvokeScript(string functionName, object[] parameters)
        {
            // Before a host is set, both calls send nothing and return null.
            return _javascriptObjectHost?.InvokeScript(functionName, parameters);
        }

        public object CallFunction(JsFunction jsFunction, object[] parameters)
        {
            return _javascriptObjectHost?.CallFunction(jsFunction, parameters);
        }

        /// <summary>
        /// called by webView.CreateScriptObject
        /// </summary>
        /// <param name="javascriptObjectHost"></param>
        public void SetScriptHost(IJavascriptObjectHost javascriptObjectHost)
        {
            _javascriptObjectHost = javascriptObjectHost;
        }
    }
}
