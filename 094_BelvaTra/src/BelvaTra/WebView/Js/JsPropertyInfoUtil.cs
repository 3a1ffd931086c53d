/*
 * Converts a JsObjectPropertyInfo into a script value. Undefined stays undefined, fields and
 * properties are translated from their .NET value, and functions become cached native functions.
 * Those functions forward calls as JavascriptRpcCall requests to the owning JsExternalObject's
 * OnFunctionCallEvent, following the same pattern as the object's own property reads.
 */
using System;
using Zenterix.IPC.WebView.Js;
using System.Collections.Generic;
using static BelvaTra.WebView.Js.JsExternalObject;
using BelvaTra.WebView.Core;

namespace BelvaTra.WebView.Js
{
    class JsPropertyInfoUtil
    {
        private readonly JsExternalObject _externalObject;
        /// <summary>
        /// Caches function wrappers by property name, separately from the owner's own cache.
        /// </summary>
        readonly IDictionary<string, JsFunctionValue> _functionPropertyValues = new Dictionary<string, JsFunctionValue>();

        public JsPropertyInfoUtil(JsExternalObject externalObject)
        {
            _externalObject = externalObject;
        }

        public JsValue ToValue(IntPtr jsExecState, string propertyName, JsObjectPropertyInfo propertyInfo)
        {
            switch (propertyInfo.PropertyType)
            {
                case JsObjectPropertyType.Undefined:
                    return JsValue.UndefinedValue();
                case JsObjectPropertyType.Field:
                case JsObjectPropertyType.Property:
                    return JsValueTranslator.ToValue(jsExecState, propertyInfo.PropertyValue);
                case JsObjectPropertyType.Function:
                    if (!_functionPropertyValues.ContainsKey(propertyName))
                    {
                        _functionPropertyValues[propertyName] = new JsFunctionValue
                        {
                            Function = GetInvokeFunction(propertyName)
                        };
                    }
                    var function = _functionPropertyValues[propertyName];
                    return JsValue.FunctionValue(jsExecState, function);
            }
            // Any other property type falls back to undefined.
            return JsValue.UndefinedValue();
        }

        private JsCallAsFunction GetInvokeFunction(string propertyName)
        {
            return (state, o, args) =>
            {
                try
                {
                    // The owner's handler is looked up on every call, so replacing it after
                    // caching takes effect.
                    if (_externalObject?.OnFunctionCallEvent == null)
                    {
                        return (long)JsValue.UndefinedValue();
                    }
                    var javascriptRpcCall = new Js.JavascriptRpcCall
                    {
                        Caller = _externalObject?.ObjectName,
                        JsExecState = state,
                        Name = propertyName,
                        Args = JsValueTranslator.ToObjects(state, args)
                    };
                    var success = _externalObject.OnFunctionCallEvent(javascriptRpcCall);
                    // A false result from the handler raises a script exception that names the
                    // property.
                    return (long)(success ? javascriptRpcCall.GetReturnValue() :
                            JsValue.ThrowException(state, "Invoke Function [" + propertyName + "] failed!"));
                }
                catch (Exception ex)
                {
                    // The exception is not logged on this path; only its message reaches the
                    // script.
                    return (long)JsValue.ThrowException(state, ex.Message);
                }
            };
        }
    }
}
