/*
 * Exposes a .NET object to page script as a global named ObjectName. Reading any property on it
 * yields a callable function. Calling that function packs the property name and the converted
 * arguments into a JavascriptRpcCall and passes it to OnFunctionCallEvent. The handler's result,
 * or an exception, goes back to the script. Each property name keeps one JsFunctionValue for the
 * object's lifetime.
 */
using System;
using System.Collections.Generic;
using Zenterix.IPC.WebView.Js;
using BelvaTra.WebView.Core;
using BelvaTra.Log;
using BelvaTra.WebView.Js;

namespace Zenterix.WebView.Js {
    public class JsExternalObject : JsObject {
        #region 方法调用注册

        public delegate bool OnFunctionCall(JavascriptRpcCall javascriptRpcCall);

        /// <summary>
        /// Receives each script call. Returning true means the call's RetValue or Exception is to
        /// be used, and false turns into a JavaScript exception naming the function.
        /// </summary>
        public OnFunctionCall OnFunctionCallEvent;
        private readonly JsPropertyInfoUtil _propertyInfoUtil;

        #endregion

        public string ObjectName { get; set; }

        private readonly IDictionary<string, JsFunctionValue> _mFunctionValues =
            new Dictionary<string, JsFunctionValue>();

        public JsExternalObject() {
            _propertyInfoUtil = new JsPropertyInfoUtil(this);
        }

        /// <summary>
        /// ObjectName must be set first, since it becomes the global's name. A false result means
        /// the web view had no global exec state.
        /// </summary>
        public bool SetGlobalObject(IntPtr webViewHandle) {
            IntPtr es = MBApi.wkeGlobalExec(webViewHandle);
            if (es == IntPtr.Zero) return false;
            JsValue valueObject = JsValue.ObjectValue(es, this);
            JsValue.SetGlobal(es, ObjectName, valueObject);
            return true;
        }

        /// <summary>
        /// Replaces the global with undefined instead of deleting it, so scripts still see the
        /// name.
        /// </summary>
        public bool UnsetGlobalObject(IntPtr webViewHandle) {
            IntPtr es = MBApi.wkeGlobalExec(webViewHandle);
            if (es == IntPtr.Zero) return false;
            JsValue.SetGlobal(es, ObjectName, JsValue.UndefinedValue());
            return true;
        }

        protected override string toString() {
            return ObjectName;
        }

        public virtual JsObjectPropertyInfo GetPropertyInfo(string propertyName) {
            return JsObjectPropertyInfo.UndefinedProperty;
        }

        /// <summary>
        /// The closure captures propertyName, so each generated function reports which property was
        /// called. With no handler attached the call returns undefined without building a call
        /// object.
        /// </summary>
        private JsCallAsFunction GetInvokeFunction(string propertyName) {
            return (jsExecState, d, args) => {
                try {
                    if (OnFunctionCallEvent == null) return JsValue.UndefinedValue();
                    var javascriptRpcCall = new JavascriptRpcCall {
                        Caller = ObjectName,
                        JsExecState = jsExecState,
                        Name = propertyName,
                        Args = JsValueTranslator.ToObjects(jsExecState, args)
                    };
                    long returnValue = OnFunctionCallEvent(javascriptRpcCall)
                        ? javascriptRpcCall.GetReturnValue()
                        : JsValue.ThrowException(jsExecState, "Invoke Function [" + propertyName + "] failed!");

                    return returnValue;
                }
                catch (Exception exception) {
                    Logging.Impl.Exception($"Invoke JsExternal Object Function Failed! exception=>{exception}");
                    return JsValue.ThrowException(jsExecState, exception.Message);
                }
            };
        }

        /// <summary>
        /// Any property name, existing or not, resolves to a function. The per-name cache keeps the
        /// same JsFunctionValue, and so the same delegate, for repeated reads, for example the
        /// second read of obj.foo.
        /// </summary>
        public override JsValue jsGetProperty(IntPtr jsExecState, JsValue obj, string propertyName) {
            JsFunctionValue jsFunctionValue;
            if (!_mFunctionValues.ContainsKey(propertyName))
                _mFunctionValues[propertyName] = jsFunctionValue = new JsFunctionValue {
                    Function = GetInvokeFunction(propertyName)
                };
            else
                jsFunctionValue = _mFunctionValues[propertyName];

            return JsValue.FunctionValue(jsExecState, jsFunctionValue);
        }
    }
}
