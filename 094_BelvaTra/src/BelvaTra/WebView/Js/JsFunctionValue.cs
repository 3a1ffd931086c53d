/*
 * Wraps a managed JsCallAsFunction in the native jsData descriptor. Setting Function turns it into
 * a raw callback that reads each argument with jsArg before calling it. The descriptor is typed
 * "function", and its finalize callback frees the data pointer with Marshal.FreeHGlobal.
 */
using System;
using BelvaTra.WebView.Core;
using System.Runtime.InteropServices;

namespace BelvaTra.WebView.Js
{
    public class JsFunctionValue
    {
        public jsData Data;
        public JsCallAsFunction Function
        {
            set 
            {
                // The property can only be written, and each assignment replaces the native
                // callback.
                Data.callAsFunction = GetCallbackFunction(value);
            }
        }

        public JsFunctionValue()
        {
            Data.typeName = "function";
            Data.finalize = JsFinalize;
        }

        private static jsCallAsFunctionCallback? GetCallbackFunction(JsCallAsFunction functionCallback)
        {
            return (es, obj, args, argCount) =>
            {
                try
                {
                    var values = new JsValue[argCount];
                    for (var i = 0; i < argCount; i++)
                    {
                        values[i] = (JsValue)MBApi.jsArg(es, i);
                    }
                    return functionCallback(es, obj, values);
                }
                catch (Exception ex)
                {
                    Logging.Exception($"Invoke Javascript Callback Failed! exception=>{ex}");
                    // A managed exception is logged, and the script receives undefined in its
                    // place.
                    return (long)JsValue.UndefinedValue();
                }

            };
        }

        private static void JsFinalize(IntPtr data)
        {
            Marshal.FreeHGlobal(data);
        }
    }
}
