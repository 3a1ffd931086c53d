/*
 * Keeps named target objects that script RPC calls are dispatched to by reflection.
 * CreateScriptObject registers or replaces an object under a name and hands JavascriptObject
 * instances the current JavascriptObjectHost, so that host should be set first. Invoke finds the
 * target by rpcCall.Caller and a public method by rpcCall.Name, converts the arguments and writes
 * the result or error message back into rpcCall. The name table is guarded by a lock on itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Zenterix.IPC.Log;
using Zenterix.IPC.WebView.Js;
using Zenterix.UiComponent.Util;
using Zenterix.UiComponent.WebView.JS;
using Newtonsoft.Json;

namespace Zenterix.UiComponent.WebView
{
    internal class ScriptingObjectInvoker
    {
        /// <summary>
        /// Registry entry; IsConnected starts false, is changed through UpdateState, and
        /// GetUnConnectedObjects lists entries where it is still false.
        /// </summary>
        internal class StatedScriptingObject
        {
            public string Name { get; set; }
            public object Object { get; set; }
            public bool IsConnected { get; set; }

            public void UpdateState(bool isConnected)
            {
                lock (this)
                {
                    IsConnected = isConnected;
                }
            }
        }

        private readonly IDictionary<string, StatedScriptingObject> _scriptingObjects =
            new Dictionary<string, StatedScriptingObject>();

        public IJavascriptObjectHost JavascriptObjectHost { get; set; }

        public StatedScriptingObject CreateScriptObject(string objectName, object scriptObject)
        {
            lock (_scriptingObjects)
            {
                ConnectScriptObject(scriptObject);
                if (_scriptingObjects.ContainsKey(objectName))
                {
                    // Re-registering a name swaps the object but keeps the entry and its
                    // IsConnected flag.
                    var reCreateScriptObject = _scriptingObjects[objectName];
                    reCreateScriptObject.Object = scriptObject;
                    return reCreateScriptObject;
                }
                var statedScriptObject = new StatedScriptingObject { Name = objectName, Object = scriptObject, IsConnected = false };
                _scriptingObjects.Add(objectName, statedScriptObject);
                return statedScriptObject;
            }
        }

        private void ConnectScriptObject(object scriptObject)
        {
            switch (scriptObject)
            {
                case JavascriptObject jsObject:
                    jsObject.SetScriptHost(JavascriptObjectHost);
                    break;
            }
        }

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

        public void Invoke(RpcCall rpcCall)
        {
            // An unknown caller or method name returns without setting RetValue or Exception.
            var scriptObject = GetScriptObject(rpcCall.Caller);
            if (scriptObject == null)
            {
                return;
            }
            // Matches public methods by exact name; an overloaded name throws
            // AmbiguousMatchException here, before the try, so it leaves Invoke.
            var methodInfo = scriptObject.GetType().GetMethod(rpcCall.Name);
            if (methodInfo == null)
            {
                return;
            }
            try
            {
                // Args must be an object array; any other type fails the cast and is reported
                // through rpcCall.Exception.
                var parameters = TranslateParameters(methodInfo.GetParameters(), (object[])rpcCall.Args);
                // Calls on the same target object run one at a time.
                lock (scriptObject)
                {
                    var retValue = methodInfo.Invoke(scriptObject, parameters);
                    // Void methods leave RetValue as it was.
                    if (methodInfo.ReturnParameter != null && methodInfo.ReturnParameter.ParameterType != typeof(void))
                    {
                        rpcCall.RetValue = retValue;
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions thrown by the target arrive wrapped in TargetInvocationException, so
                // the recorded message is the wrapper's.
                rpcCall.Exception = exception.Message;
                Logging.Impl.Exception(
                    $"Invoke javascript Function Failed! fun=>{rpcCall}, exception=>{exception}");
            }
        }

        private static object[] TranslateParameters(IList<ParameterInfo> parameterInfos, IList<object> jsArgs)
        {
            // Counts must match exactly; optional parameters are not filled in.
            if (parameterInfos.Count != jsArgs.Count)
            {
                throw new InvalidCastException($"Parameter Count Invalid! Needed=>{parameterInfos.Count}, Given=>{jsArgs.Count}");
            }
            var arrayList = new ArrayList();
            for (var index = 0; index < parameterInfos.Count; index++)
            {
                var parameterInfo = parameterInfos[index];
                var jsArg = jsArgs[index];
                if (jsArg == null)
                {
                    arrayList.Add(null);
                }
                else if (parameterInfo.ParameterType == typeof(string))
                {
                    // String parameters take ToString of any argument, so a number 5 arrives as
                    // "5" without a JSON round trip.
                    arrayList.Add(jsArg.ToString());
                }
                else
                {
                    // Other types round-trip through JSON with the shared settings, so an argument
                    // of name/value pairs becomes an instance of the parameter type; null members
                    // are dropped and keep that type's defaults.
                    var parameter = JsonConvert.DeserializeObject(
                        JsonConvert.SerializeObject(jsArg, Formatting.None, UiComponentJson.Settings), parameterInfo.ParameterType);
                    arrayList.Add(parameter);
                }
            }
            return arrayList.ToArray();
        }

        public object GetScriptObject(string objectName)
        {
            lock (_scriptingObjects)
            {
                return _scriptingObjects.ContainsKey(objectName) ? _scriptingObjects[objectName].Object : null;
            }
        }

        public IList<StatedScriptingObject> GetUnConnectedObjects()
        {
            lock (_scriptingObjects)
            {
                // The list is built under the lock, so later registry changes do not alter it,
                // though the entries themselves are shared.
                return _scriptingObjects
                    .Where(statedScriptingObject => !statedScriptingObject.Value.IsConnected)
                    .Select(statedScriptingObject => statedScriptingObject.Value).ToList();
            }
        }
    }
}
