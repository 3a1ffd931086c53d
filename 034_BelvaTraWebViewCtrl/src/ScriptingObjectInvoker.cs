using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BelvaTra.Log;
using BelvaTra.WebViewCtrl.JS;
using BelvaTra.WebViewCtrl.Util;
using Zenterix.IPC.WebView.Js;
using Newtonsoft.Json;

namespace BelvaTra.WebViewCtrl
{
    /// <summary>
    /// Keeps host objects by name for page scripts and reaches their members by reflection.
    /// </summary>
    public class ScriptingObjectInvoker
    {
        private readonly IDictionary<string, StatedScriptingObject> _scriptingObjects = new Dictionary<string, StatedScriptingObject>();

        public IJavascriptObjectHost JavascriptObjectHost { get; set; }

        public class StatedScriptingObject
        {
            public string Name { get; set; }

            public Object Object { get; set; }

            public bool IsConnected { get; set; }

            public void UpdateState(bool isConnected)
            {
                lock (this)
                {
                    IsConnected = isConnected;
                }
            }
        }

        /// <summary>
        /// Registering a name again swaps in the new object but keeps the entry and its state.
        /// </summary>
        public StatedScriptingObject CreateScriptObject(string objectName, Object scriptObject)
        {
            lock (_scriptingObjects)
            {
                (scriptObject as JavascriptObject)?.SetScriptHost(JavascriptObjectHost);
                if (_scriptingObjects.TryGetValue(objectName, out StatedScriptingObject stated))
                {
                    stated.Object = scriptObject;
                    return stated;
                }
                stated = new StatedScriptingObject { Name = objectName, Object = scriptObject, IsConnected = false };
                _scriptingObjects.Add(objectName, stated);
                return stated;
            }
        }

        public bool DeleteScriptObject(string objectName)
        {
            lock (_scriptingObjects)
            {
                return _scriptingObjects.Remove(objectName);
            }
        }

        /// <summary>
        /// An unknown object or method returns with RetValue and Exception unset.
        /// </summary>
        public void Invoke(RpcCall rpcCall)
        {
            object scriptObject = GetScriptObject(rpcCall.Caller);
            if (scriptObject == null)
            {
                return;
            }
            // Page scripts may prefix names with '$'.
            MethodInfo method = scriptObject.GetType().GetMethod(rpcCall.Name.TrimStart('$'));
            if (method == null)
            {
                return;
            }
            try
            {
                object[] args = TranslateParameters(method.GetParameters(), rpcCall.Args);
                lock (scriptObject)
                {
                    object returnValue = method.Invoke(scriptObject, args);
                    if (method.ReturnParameter != null && method.ReturnParameter.ParameterType != typeof(void))
                    {
                        rpcCall.RetValue = returnValue;
                    }
                }
            }
            catch (Exception ex)
            {
                rpcCall.Exception = ex.Message;
                Logging.Impl.Exception($"Invoke javascript Function Failed! fun=>{rpcCall}, exception=>{ex}");
            }
        }

        /// <summary>
        /// Each value is converted to the parameter type by a JSON round trip; strings take ToString.
        /// </summary>
        private static object[] TranslateParameters(IList<ParameterInfo> parameterInfos, IList<object> jsArgs)
        {
            if (parameterInfos.Count != jsArgs.Count)
            {
                throw new InvalidCastException($"Parameter Count Invalid! Needed=>{parameterInfos.Count}, Given=>{jsArgs.Count}");
            }
            ArrayList arrayList = new ArrayList();
            for (int i = 0; i < parameterInfos.Count; i++)
            {
                object obj = jsArgs[i];
                Type parameterType = parameterInfos[i].ParameterType;
                if (obj == null)
                {
                    arrayList.Add(null);
                }
                else if (parameterType == typeof(string))
                {
                    arrayList.Add(obj.ToString());
                }
                else
                {
                    arrayList.Add(JsonConvert.DeserializeObject(JsonConvert.SerializeObject(obj, Formatting.None, UiComponentJson.Settings), parameterType));
                }
            }
            return arrayList.ToArray();
        }

        public object GetScriptObject(string objectName)
        {
            lock (_scriptingObjects)
            {
                return _scriptingObjects.TryGetValue(objectName, out StatedScriptingObject stated) ? stated.Object : null;
            }
        }

        public IList<StatedScriptingObject> GetUnConnectedObjects()
        {
            lock (_scriptingObjects)
            {
                return _scriptingObjects.Values.Where(stated => !stated.IsConnected).ToList();
            }
        }

        /// <summary>
        /// Lookup order is property, then method, then field.
        /// </summary>
        public JsObjectPropertyInfo GetPropertyInfo(string objectName, string propertyName)
        {
            object scriptObject = GetScriptObject(objectName);
            if (scriptObject == null)
            {
                return JsObjectPropertyInfo.UndefinedProperty;
            }
            Type type = scriptObject.GetType();
            PropertyInfo property = type.GetProperty(propertyName);
            if (property != null)
            {
                return JsObjectPropertyInfo.OfProperty(property.GetValue(scriptObject));
            }
            MethodInfo method = type.GetMethod(propertyName);
            if (method != null)
            {
                return JsObjectPropertyInfo.OfFunction(method.Name);
            }
            FieldInfo field = type.GetField(propertyName);
            if (field != null)
            {
                return JsObjectPropertyInfo.OfField(field.GetValue(scriptObject));
            }
            Logging.Impl.Error("unimplemented property query. property=>" + objectName + "." + propertyName);
            return JsObjectPropertyInfo.UndefinedProperty;
        }
    }
}
