/*
 * Contract a browser host implements so that script-bridge objects can invoke page functions and
 * fire script callbacks.
 */
using Zenterix.IPC.WebView.Js;

namespace BelvaTra.WebViewCtrl.JS
{
    public interface IJavascriptObjectHost
    {
        object InvokeScript(string functionName, object[] parameters);
        
        object CallFunction(JsFunction jsFunction, object[] parameters);
    }
}
