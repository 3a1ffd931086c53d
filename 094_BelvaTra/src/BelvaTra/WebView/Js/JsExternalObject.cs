/*
 * Exposes a .NET object to page script as a global named ObjectName. Every property read returns a
 * cached native function; calling it packs the call into a JavascriptRpcCall and passes it to
 * OnFunctionCallEvent. The handler's success flag decides between returning the converted result
 * and throwing a script exception. SetGlobalObject and UnsetGlobalObject bind and clear the global
 * through the web view's global execution state.
 */
using System;
using Zenterix.IPC.WebView.Js;
using BelvaTra.WebView.Core;
using System.Collections.Generic;

namespace BelvaTra.WebView.Js
{
    public class JsExternalObject : JsObject
    {
        public string ObjectName { get; set; }
        public delegate bool OnFunctionCall(JavascriptRpcCall javascriptRpcCall);
        /// <summary>
        /// While this is null, every call from script returns undefined instead of throwing.
        /// </summary>
        public OnFunctionCall OnFunctionCallEvent;
        private readonly JsPropertyInfoUtil _propertyInfoUtil;
        /// <summary>
        /// Holds one JsFunctionValue per property name, created on first read and reused
        /// afterwards. The dictionary keeps each JsFunctionValue, and so its delegate, referenced
        /// for this object's lifetime.
        /// </summary>
        readonly IDictionary<string, JsFunctionValue> _mFunctionValues = new Dictionary<string, JsFunctionValue>();

        public JsExternalObject()
        {
            _propertyInfoUtil = new JsPropertyInfoUtil(this);
        }

        public bool SetGlobalObject(IntPtr webViewHandle)
        {
            var es = MBApi.wkeGlobalExec(webViewHandle);
            // Zero means the web view has no global execution state, so nothing is set.
            if ( es == IntPtr.Zero)
            {
                return false;
            }
            var jsValue = JsValue.ObjectValue(es, this);
            JsValue.SetGlobal(es, ObjectName, jsValue);
            return true;
        }

        public bool UnsetGlobalObject(IntPtr webViewHandle)
        {
            var es = MBApi.wkeGlobalExec(webViewHandle);
            if (es == IntPtr.Zero)
            {
                return false;
            }
            // The global is set to undefined rather than removed.
            JsValue.SetGlobal(es, ObjectName, JsValue.UndefinedValue());
            return true;
        }

        protected override string toString()
        {
            return ObjectName;
        }

        /// <summary>
        /// The base version reports every property as undefined; subclasses can override it.
        /// </summary>
        public virtual JsObjectPropertyInfo GetPropertyInfo(string propertyName)
        {
            return JsObjectPropertyInfo.UndefinedProperty;
        }

        private JsCallAsFunction GetInvokeFunction(string propertyName)
        {
            return (state, o, args) =>
            {
                try
                {
                    // The handler is checked when the call happens, not when the function is
                    // created, so a handler set after caching still receives calls.
                    if (OnFunctionCallEvent == null)
                    {
                        return (long)JsValue.UndefinedValue();
                    }
                    var javascriptRpcCall = new JavascriptRpcCall
                    {
                        Caller = ObjectName,
                        JsExecState = state,
                        Name = propertyName,
                        Args = JsValueTranslator.ToObjects(state, args)
                    };
                    var success = OnFunctionCallEvent(javascriptRpcCall);
                    // The JsValue is cast to long because that is the callback's return type. A
                    // false result throws "Invoke Function [name] failed!" into the script.
                    return (long)(success ? javascriptRpcCall.GetReturnValue() :
                            JsValue.ThrowException(state, "Invoke Function [" + propertyName + "] failed!"));
                         
                }
                catch (Exception ex)
                {
                    Logging.Exception($"Invoke JsExternal Object Function Failed! exception=>{ex}");
                    // The full exception goes to the log, but the script receives only its message
                    // as a thrown exception.
                    return (long)JsValue.ThrowException(state, ex.Message);
                }

            };
        }

        /// <summary>
        /// Every property name resolves to a function, so reading any property of this object in
        /// script gives a callable.
        /// </summary>
        public override JsValue jsGetProperty(IntPtr jsExecState, JsValue obj, string propertyName)
        {
            if (!_mFunctionValues.ContainsKey(propertyName))
            {
                _mFunctionValues[propertyName] = new JsFunctionValue
                {
                    Function = GetInvokeFunction(propertyName)
                };
            }
            var function = _mFunctionValues[propertyName];
            return JsValue.FunctionValue(jsExecState, function);
        }
    }
}
