/*
 * Wraps a managed JsCallAsFunction in the native jsData layout the script engine expects for a
 * callable object. Setting Function installs a callback that copies the engine's arguments into a
 * JsValue array before calling the managed delegate. Its finalize hook releases the data pointer
 * the engine passes back.
 */
using System;
using System.Runtime.InteropServices;
using BelvaTra.WebView.Core;
using BelvaTra.Log;

namespace Zenterix.WebView.Js {
    public class JsFunctionValue {
        public jsData Data;

        public JsCallAsFunction Function {
            // Write-only property: the wrapped delegate is stored only inside Data.callAsFunction
            // and cannot be read back.
            set => Data.callAsFunction = GetCallbackFunction(value);
        }

        public JsFunctionValue() {
            Data.typeName = "function";
            Data.finalize = JsFinalize;
        }

        private static jsCallAsFunctionCallback GetCallbackFunction(JsCallAsFunction functionCallback) {
            // Exceptions from the managed function are logged and reported to script as undefined
            // rather than as a thrown error.
            return (es, obj, args, argCount) => {
                try {
                    var jsValues = new JsValue[argCount];
                    for (var index = 0; index < argCount; ++index)
                        jsValues[index] = MBApi.jsArg(es, index);
                    return functionCallback(es, obj, jsValues);
                }
                catch (Exception e) {
                    Logging.Impl.Exception($"Invoke Javascript Callback Failed! exception=>{e}");
                    return JsValue.UndefinedValue();
                }
            };
        }

        /// <summary>
        /// Frees the pointer handed to the finalize hook with Marshal.FreeHGlobal.
        /// </summary>
        private static void JsFinalize(IntPtr data) {
            Marshal.FreeHGlobal(data);
        }
    }
}
