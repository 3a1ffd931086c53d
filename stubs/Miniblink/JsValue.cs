// Stand-in for the js value part of the miniblink binding (see MBApi.cs): with no engine there is no
// script state, so every value is undefined and nothing is set or called.
using System;

namespace BelvaTra.WebView.Js
{
    public delegate long jsCallAsFunctionCallback(IntPtr es, long obj, IntPtr args, int argCount);
    public delegate void jsFinalizeCallback(IntPtr data);
    public delegate long JsCallAsFunction(IntPtr es, long obj, JsValue[] args);

    public struct jsData
    {
        public string typeName;
        public jsFinalizeCallback finalize;
        public jsCallAsFunctionCallback callAsFunction;
    }

    public class JsObject
    {
        protected virtual string toString() => string.Empty;

        public virtual JsValue jsGetProperty(IntPtr jsExecState, JsValue obj, string propertyName) => JsValue.UndefinedValue();
    }

    public struct JsValue
    {
        public long Value { get; }

        public JsValue(long value)
        {
            Value = value;
        }

        public static implicit operator long(JsValue value) => value.Value;
        public static implicit operator JsValue(long value) => new JsValue(value);

        public bool IsFunction => false;
        public bool IsNumber => false;
        public bool IsString => false;
        public bool IsBoolean => false;
        public bool IsArray => false;
        public bool IsObject => false;
        public bool IsNull => false;
        public bool IsFalse => false;
        public bool IsTrue => false;

        public int ToInt32(IntPtr es) => 0;
        public string ToString(IntPtr es) => string.Empty;
        public bool ToBoolean(IntPtr es) => false;
        public int GetLength(IntPtr es) => 0;
        public JsValue GetPropAt(IntPtr es, int index) => UndefinedValue();
        public JsValue GetProp(IntPtr es, string name) => UndefinedValue();
        public string[] GetKeys(IntPtr es) => Array.Empty<string>();
        public JsValue Call(IntPtr es, JsValue thisObject, JsValue[] args) => UndefinedValue();

        public static JsValue UndefinedValue() => default;
        public static JsValue NullValue() => default;
        public static JsValue Int32Value(int value) => default;
        public static JsValue BoolValue(bool value) => default;
        public static JsValue StringValue(IntPtr es, string value) => default;
        public static JsValue ObjectValue(IntPtr es, JsObject obj) => default;
        public static JsValue FunctionValue(IntPtr es, object function) => default;
        public static JsValue ThrowException(IntPtr es, string exception) => default;
        public static void SetGlobal(IntPtr es, string name, JsValue value) { }
    }
}
