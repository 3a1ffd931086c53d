/*
 * Carries one JavaScript-originated call and turns its result into a value for the calling script.
 */
using System;
using BelvaTra.Log;
using Zenterix.IPC.WebView.Js;

namespace Zenterix.WebView.Js {
    public class JavascriptRpcCall : RpcCall {
        public IntPtr JsExecState { get; set; }

        /// <summary>
        /// A non-empty Exception wins over RetValue and becomes a JavaScript exception in the
        /// calling script's exec state.
        /// </summary>
        public JsValue GetReturnValue() {
            if (!string.IsNullOrEmpty(Exception))
                return JsValue.ThrowException(JsExecState, Exception);
            return JsValueTranslator.ToValue(JsExecState, RetValue);
        }
    }
}
