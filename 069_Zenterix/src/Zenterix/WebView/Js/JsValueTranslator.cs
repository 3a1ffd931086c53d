/*
 * Converts values between script values and .NET objects in both directions. Script to .NET maps
 * functions to JsFunction handles and numbers to int. It maps strings and booleans directly,
 * arrays to ArrayList, and objects to string-keyed dictionaries, recursing into elements. .NET to
 * script passes null, int, bool and string directly. Anything else is serialized with Json.NET and
 * rebuilt in the page with JSON.parse. A separate overload decodes a JCE byte payload whose tag 0
 * holds a JsExecuteRetType and tag 1 the value. Every conversion logs and returns null or
 * undefined instead of throwing.
 */
using System;
using System.Collections;
using System.Linq;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Js;
using BelvaTra.WebView.Core;
using BelvaTra.Log;
using Newtonsoft.Json;
using Wup.Jce;

namespace Zenterix.WebView.Js {
    internal class JsValueTranslator {
        public static object ToObject(IntPtr jsExecState, JsValue jsValue) {
            try {
                // The function check comes first, and it stores the raw value as an id instead of
                // converting it.
                if (jsValue.IsFunction) return new JsFunction() {InternalFunctionId = jsValue.Value};
                if (jsValue.IsNumber) return jsValue.ToInt32(jsExecState);
                if (jsValue.IsString) return jsValue.ToString(jsExecState);
                if (jsValue.IsBoolean) return jsValue.ToBoolean(jsExecState);

                if (jsValue.IsArray) {
                    var arrayList = new ArrayList();
                    for (var propIndex = 0; propIndex < jsValue.GetLength(jsExecState); ++propIndex)
                        arrayList.Add(ToObject(jsExecState, jsValue.GetPropAt(jsExecState, propIndex)));
                    return arrayList;
                }

                // The IsObject test comes after IsArray, so arrays never reach the dictionary
                // branch.
                if (jsValue.IsObject)
                    return jsValue.GetKeys(jsExecState)
                        .ToDictionary(key => key, key => ToObject(jsExecState, jsValue.GetProp(jsExecState, key)));

                if (jsValue.IsNull) return null;
                if (jsValue.IsFalse) return false;
                if (jsValue.IsTrue) return true;
                // Undefined and any unmatched type come back as a JsValue for undefined, not as
                // null.
                return JsValue.UndefinedValue();
            }
            catch (Exception e) {
                Logging.Impl.Exception($"Js Value Translate To Object Failed! exception=>{e}");
                return null;
            }
        }

        public static JsValue ToValue(IntPtr jsExecState, object obj) {
            try {
                switch (obj) {
                    case null:
                        return JsValue.NullValue();
                    case int num:
                        return JsValue.Int32Value(num);
                    case bool b:
                        return JsValue.BoolValue(b);
                    case string s:
                        return JsValue.StringValue(jsExecState, s);
                }

                // Types other than the four above are rebuilt by running a script in the web view
                // that owns this exec state.
                var webView = MBApi.jsGetWebView(jsExecState);
                var json = JsonConvert.SerializeObject(obj);
                Logging.Impl.Debug($"start translate object. obj=>{json}");

                // Backslashes are doubled first and single quotes escaped second, so the JSON
                // survives inside the single-quoted JS literal. For example, {"a":"it's"} becomes
                // JSON.parse('{"a":"it\'s"}'), and an escaped \" in the JSON becomes \\" so the
                // literal yields \" again.
                var jsonStr = json.Replace(@"\", @"\\").Replace("'", @"\'");
                var jsObjIndex = MBApi.wkeRunJSW(webView, $"return JSON.parse('{jsonStr}');");
                Logging.Impl.Debug($"translate object completed! js obj index=>{jsObjIndex}");
                return jsObjIndex;
            }
            catch (Exception e) {
                Logging.Impl.Exception($"Translate Object to Js Value Failed! object=>{obj}, exception=>{e}");
            }

            return JsValue.UndefinedValue();
        }

        public static JsValue[] ToValues(IntPtr jsExecState, object[] objects) {
            // Returns one value per input, in the same order.
            return objects.Select(obj => ToValue(jsExecState, obj)).ToArray();
        }

        public static object ToObject(byte[] objBytes) {
            try {
                var jceInputStream = new JceInputStream(objBytes);
                var retType = 0;
                // The default value passed to Read selects the overload and so the decoded type.
                // Tag 0 is required and holds the result type.
                retType = jceInputStream.Read(retType, 0, true);
                
                switch ((JsExecuteRetType) retType) {
                    case JsExecuteRetType.Number:
                        var defaultNumber = 0;
                        return jceInputStream.Read(defaultNumber, 1, true);
                    case JsExecuteRetType.Boolean:
                        var defaultBool = false;
                        return jceInputStream.Read(defaultBool, 1, true);
                    case JsExecuteRetType.String:
                        var empty = "";
                        return jceInputStream.Read(empty, 1, true);
                    // Any type other than Number, Boolean or String yields null without reading
                    // tag 1.
                    default:
                        return null;
                }
            }
            catch (Exception e) {
                Logging.Impl.Exception($"Translate dataBytes to Object Failed! exception=>{e}");
                return null;
            }
        }

        /// <summary>
        /// Returns one element per value, in order, and failed conversions appear as null.
        /// </summary>
        public static object[] ToObjects(IntPtr jsExecState, JsValue[] values) {
            var arrayList = new ArrayList();
            foreach (var jsValue in values) arrayList.Add(ToObject(jsExecState, jsValue));
            return arrayList.ToArray();
        }
    }
}
