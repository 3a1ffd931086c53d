/*
 * Keeps a registry of script objects by name and runs calls from script on them through
 * reflection. CreateScriptObject adds or replaces an entry and hands JavascriptObject instances
 * the current JavascriptObjectHost. Invoke finds the caller's object, strips leading '$' from the
 * method name, converts the arguments, calls the method under a lock on the object and writes the
 * return value or error message back into the RpcCall. GetPropertyInfo answers member queries in
 * the order property, method, field. Every registry access locks the dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BelvaTra.WebViewProxy.JS;
using BelvaTra.WebViewProxy.Util;
using Zenterix.IPC.WebView.Js;
using Newtonsoft.Json;

namespace BelvaTra.WebViewProxy
{
    public class ScriptingObjectInvoker
    {
        /// <summary>
        /// Maps an object name to its entry; each read and write of it takes a lock on this
        /// dictionary.
        /// </summary>
        private readonly IDictionary<string, StatedScriptingObject> _scriptingObjects = new Dictionary<string, StatedScriptingObject>();

        /// <summary>
        /// Read only inside CreateScriptObject, so changing it later does not reach objects that
        /// are already registered.
        /// </summary>
        public IJavascriptObjectHost JavascriptObjectHost { get; set; }

        /// <summary>
        /// Pairs a registered object with its name and a connection flag; GetUnConnectedObjects
        /// returns the entries whose flag is false.
        /// </summary>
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
        /// Re-registering a name keeps the same entry and only swaps its Object, so its IsConnected
        /// flag carries over. A new name gets an entry with IsConnected false.
        /// </summary>
        public StatedScriptingObject CreateScriptObject(string objectName, Object scriptObject)
        {
            lock (_scriptingObjects)
            {
                // Runs before the lookup, so both the replace path and the add path attach the
                // host.
                this.ConnectScriptObject(scriptObject);
                if (this._scriptingObjects.ContainsKey(objectName))
                {
                    StatedScriptingObject statedScriptingObject = this._scriptingObjects[objectName];
                    statedScriptingObject.Object = scriptObject;
                    return statedScriptingObject;
                }
                StatedScriptingObject statedScriptingObject2 = new StatedScriptingObject
                {
                    Name = objectName,
                    Object = scriptObject,
                    IsConnected = false
                };
                this._scriptingObjects.Add(objectName, statedScriptingObject2);
                return statedScriptingObject2;
            }
        }

        /// <summary>
        /// Objects that are not JavascriptObject instances are stored without a host.
        /// </summary>
        private void ConnectScriptObject(Object scriptObject)
        {
            JavascriptObject javascriptObject = scriptObject as JavascriptObject;
            if (javascriptObject != null)
            {
                javascriptObject.SetScriptHost(JavascriptObjectHost);
            }
        }

        /// <summary>
        /// Returns false for an unknown name and true after removing the entry.
        /// </summary>
        public bool DeleteScriptObject(string objectName)
        {
            lock (_scriptingObjects)
            {
                if (!_scriptingObjects.ContainsKey(objectName))
                {
                    return false;
                }
                _scriptingObjects.Remove(objectName);
                return true;
            }
        }

        /// <summary>
        /// Strips every leading '$', so "$$run" becomes "run" and "$" becomes "".
        /// </summary>
        public string RemoveStartExceptionChar(string input)
        {
            while (input.Length > 0 && input[0] == '$')
            {
                input = input.Remove(0, 1);
            }
            return input;
        }

        /// <summary>
        /// Returns without setting RetValue or Exception when the caller name is unknown or no
        /// public method matches the stripped name.
        /// </summary>
        public void Invoke(RpcCall rpcCall)
        {
            object scriptObject = GetScriptObject(rpcCall.Caller);
            if (scriptObject == null)
            {
                return;
            }
            Type type = scriptObject.GetType();
            string name = RemoveStartExceptionChar(rpcCall.Name);
            MethodInfo method = type.GetMethod(name);
            if (method == (MethodInfo)null)
            {
                return;
            }
            // Catches both argument conversion errors and errors thrown inside the method.
            // MethodInfo.Invoke wraps the latter in TargetInvocationException, so Exception
            // receives the wrapper's message.
            try
            {
                object[] args = TranslateParameters(method.GetParameters(), rpcCall.Args);
                // Locking the target object stops two calls from running on the same object at
                // once.
                lock (scriptObject)
                {
                    object returnValue = method.Invoke(scriptObject, args);
                    // For void methods RetValue is left as it was.
                    if (method.ReturnParameter != null && method.ReturnParameter.ParameterType != typeof(void))
                    {
                        rpcCall.RetValue = returnValue;
                    }
                }
            }
            catch (Exception ex)
            {
                rpcCall.Exception = ex.Message;
                Logging.Exception($"Invoke javascript Function Failed! fun=>{rpcCall}, exception=>{ex}", 3);
            }
        }

        /// <summary>
        /// The argument count must equal the parameter count exactly, with no optional parameters.
        /// A null argument stays null. A string parameter takes ToString(), so a script number 5
        /// becomes "5". Any other argument is serialized with UiComponentJson.Settings and then
        /// deserialized into the parameter type with default settings.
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
                ParameterInfo parameterInfo = parameterInfos[i];
                object obj = jsArgs[i];
                if (obj == null)
                {
                    arrayList.Add(null);
                }
                else if (parameterInfo.ParameterType == typeof(string))
                {
                    arrayList.Add(obj.ToString());
                }
                else
                {
                    object obj2 = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(obj, Formatting.None, UiComponentJson.Settings), parameterInfo.ParameterType);
                    arrayList.Add(obj2);
                }
            }
            return arrayList.ToArray();
        }

        /// <summary>
        /// Returns null for an unknown name.
        /// </summary>
        public object GetScriptObject(string objectName)
        {
            lock (_scriptingObjects)
            {
                return _scriptingObjects.ContainsKey(objectName) ? _scriptingObjects[objectName].Object : null;
            }
        }

        /// <summary>
        /// Builds the list under the lock, so callers can iterate it freely, but the entries in it
        /// are the live shared objects.
        /// </summary>
        public IList<StatedScriptingObject> GetUnConnectedObjects()
        {
            lock (_scriptingObjects)
            {
                        return _scriptingObjects
                        .Where(statedScriptingObject => !statedScriptingObject.Value.IsConnected)
                        .Select(statedScriptingObject => statedScriptingObject.Value).ToList();
            }
        }

        /// <summary>
        /// An unknown object returns UndefinedProperty without logging. A name matching no
        /// property, method or field logs an error before returning UndefinedProperty.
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
            if (property != (PropertyInfo)null)
            {
                return JsObjectPropertyInfo.OfProperty(property.GetValue(scriptObject));
            }
            MethodInfo method = type.GetMethod(propertyName);
            if (method != (MethodInfo)null)
            {
                // A method is reported by its name only and is not invoked.
                return JsObjectPropertyInfo.OfFunction(method.Name);
            }
            FieldInfo field = type.GetField(propertyName);
            if (field != (FieldInfo)null)
            {
                return JsObjectPropertyInfo.OfField(field.GetValue(scriptObject));
            }
            Logging.Error("unimplemented property query. property=>" + objectName + "." + propertyName, 3);
            return JsObjectPropertyInfo.UndefinedProperty;
        }
    }
}
