/*
 * Carries a JavaScript call's execution state so its result can go back into script: a non-empty
 * Exception becomes a thrown script exception, and otherwise RetValue is translated into a
 * JsValue.
 */
using System;
using Zenterix.IPC.WebView.Js;

namespace BelvaTra.WebView.Js
{
    public class JavascriptRpcCall : RpcCall
    {
        //java脚本执行状态，用于返回JsValue
        public IntPtr JsExecState { get; set; }

        public JsValue GetReturnValue()
        {
            if (!string.IsNullOrEmpty(Exception))
            {
                return BelvaTra.WebView.Js.JsValue.ThrowException(JsExecState, Exception);
            }
            return BelvaTra.WebView.Js.JsValueTranslator.ToValue(JsExecState, RetValue);
        }

    }
}
