/*
 * Converts values between the script engine's JsValue handles and .NET objects, and decodes
 * Jce-encoded script results. ToObject walks arrays and objects recursively. ToValue maps null,
 * int, bool and string directly and sends any other object through JSON that is parsed inside the
 * page. ToValues and ToObjects apply these conversions element by element. Failures are logged and
 * never thrown: callers get null or undefined.
 */
using System.Collections;
using BelvaTra.WebView.Core;
using EvneVik.WebView.Enums;
using Zenterix.IPC.WebView.Js;
using Newtonsoft.Json;
using Wup.Jce;
using Logging = EvneVik.WebView.Logging;

namespace BelvaTra.WebView.Js;

internal class JsValueTranslator
{
    public static object? ToObject(nint jsExecState, JsValue jsValue)
    {
        try
        {
            // A function is not called or read. The raw handle value is kept as its id.
            if (jsValue.IsFunction) return new JsFunction { InternalFunctionId = (long) jsValue.Value};

            // Numbers are always returned as Int32 through ToInt32, never as double.
            if (jsValue.IsNumber) return jsValue.ToInt32(jsExecState);

            if (jsValue.IsString) return jsValue.ToString(jsExecState);

            if (jsValue.IsBoolean) return jsValue.ToBoolean(jsExecState);

            if (jsValue.IsArray)
            {
                var arrayList = new ArrayList();
                // Each element is converted by recursion, so a nested array becomes a nested
                // ArrayList.
                for (var i = 0; i < jsValue.GetLength(jsExecState); i++) arrayList.Add(ToObject(jsExecState, jsValue.GetPropAt(jsExecState, i)));
                return arrayList;
            }

            // Objects become a dictionary keyed by property name, with each value converted by
            // recursion. If GetKeys returns a duplicate key, ToDictionary throws and the catch
            // below returns null.
            if (jsValue.IsObject) return jsValue.GetKeys(jsExecState).ToDictionary(key => key, key => ToObject(jsExecState, jsValue.GetProp(jsExecState, key)));

            if (jsValue.IsNull) return null;

            if (jsValue.IsFalse) return false;

            if (jsValue.IsTrue) return true;

            // An unmatched kind returns a boxed undefined JsValue, not null.
            return JsValue.UndefinedValue();
        }
        catch (Exception exception)
        {
            Logging.Exception($"Js Value Translate To Object Failed! exception=>{exception}");
            // Null here can mean either a failed conversion or a script null.
            return null;
        }
    }

    public static JsValue ToValue(nint jsExecState, object obj)
    {
        try
        {
            switch (obj)
            {
                // Null is checked before any type pattern and becomes script null.
                case null:
                    return JsValue.NullValue();
                case int integer:
                    return JsValue.Int32Value(integer);
                case bool boolean:
                    return JsValue.BoolValue(boolean);
                case string str:
                    return JsValue.StringValue(jsExecState, str);
            }

            // Other objects are serialized to JSON, placed in a single-quoted literal, and parsed
            // by JSON.parse in the page.
            var jsBindings = MBApi.jsGetWebView(jsExecState);
            var json = JsonConvert.SerializeObject(obj);
            Logging.Debug("start translate object. obj=>" + json);
            // Backslashes are escaped before quotes, so the backslash added for a quote is not
            // doubled. For example, a'b becomes a\'b.
            var script = json.Replace("\\", "\\\\").Replace("'", "\\'");
            var index = MBApi.wkeRunJSW(jsBindings, "return JSON.parse('" + script + "');");
            Logging.Debug($"translate object completed! js obj index=>{index}");
            // The value the run call returns is cast straight to JsValue.
            return (JsValue) index;
        }
        catch (Exception exception)
        {
            Logging.Exception($"Translate Object to Js Value Failed! object=>{obj}, exception=>{exception}");
        }

        // Reached only after an exception.
        return JsValue.UndefinedValue();
    }

    public static JsValue[] ToValues(nint jsExecState, object[] objects)
    {
        // Each object is converted on its own. A failed one becomes undefined in its slot.
        return objects.Select(obj => ToValue(jsExecState, obj)).ToArray();
    }

    public static object? ToObject(byte[] objBytes)
    {
        try
        {
            // Tag 0 holds the result type code. Tag 1 holds the value, read with the type of the
            // matching local.
            var jceInputStream = new JceInputStream(objBytes);
            var value = 0;
            value = jceInputStream.Read(value, 0, true);
            switch ((JsExecuteRetType) value)
            {
                case JsExecuteRetType.Number:
                    var intValue = 0;
                    return jceInputStream.Read(intValue, 1, true);
                case JsExecuteRetType.Boolean:
                    var boolValue = false;
                    return jceInputStream.Read(boolValue, 1, true);
                case JsExecuteRetType.String:
                    var strValue = "";
                    return jceInputStream.Read(strValue, 1, true);
            }

            // Any other type code gives null.
            return null;
        }
        catch (Exception exception)
        {
            Logging.Exception($"Translate dataBytes to Object Failed! exception=>{exception}");
            return null;
        }
    }

    public static object[] ToObjects(nint jsExecState, JsValue[] values)
    {
        var objects = new ArrayList();
        // Order is kept. Any element that fails becomes null.
        foreach (var t in values) objects.Add(ToObject(jsExecState, t));
        return objects.ToArray();
    }
}
