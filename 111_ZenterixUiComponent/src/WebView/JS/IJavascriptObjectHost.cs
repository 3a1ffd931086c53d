/*
 * Declares two calls that return object: one takes a function name as a string, the other a
 * JsFunction, and both take an object array of arguments.
 */
using Zenterix.IPC.WebView.Js;

namespace Zenterix.UiComponent.WebView.JS
{
    public interface IJavascriptObjectHost
    {
        object InvokeScript(string functionName, object[] parameters);

        object CallFunction(JsFunction jsFunction, object[] parameters);
    }
}
