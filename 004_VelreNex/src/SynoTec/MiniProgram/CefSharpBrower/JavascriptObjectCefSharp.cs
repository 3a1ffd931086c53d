using CefSharp.OffScreen;
using BelvaTra.WebViewProxy.JS;
using Zenterix.IPC.WebView.Js;

namespace SynoTec.MiniProgram.CefSharpBrower
{
    /// <summary>
    /// Lets the H5 SDK object answer the page through the CefSharp browser: a named function is
    /// run as script. A JsFunction is a miniblink pipe callback id, which a CefSharp page has not.
    /// </summary>
    public class JavascriptObjectCefSharp : IJavascriptObjectHost
    {
        private readonly ChromiumWebBrowser _browser;

        public JavascriptObjectCefSharp(ChromiumWebBrowser browser)
        {
            _browser = browser;
        }

        public object InvokeScript(string functionName, object[] parameters)
        {
            _browser?.ExecuteScriptAsync(functionName, parameters ?? new object[0]);
            return null;
        }

        public object CallFunction(JsFunction jsFunction, object[] parameters)
        {
            return null;
        }
    }
}
