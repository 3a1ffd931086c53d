/*
 * Dispatches script calls to C# methods by reflection and sends replies back through the script
 * host inherited from JavascriptObject. Script calls call with a method name, a JSON argument
 * string and a callback. The first registered object exposing a matching public method is invoked
 * with a new H5SdkApi, plus the JSON deserialized into the second parameter's type when the method
 * has one. Every path ends by sending a reply built by OnExecuteFinish, OnExecuteError or
 * OnExecuteCanceled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Zenterix.IPC.Log;
using Zenterix.IPC.WebView.Js;
using Zenterix.UiComponent.H5SDK.Responses;
using Zenterix.UiComponent.WebView.JS;

namespace Zenterix.UiComponent.H5SDK
{
    public class H5SupportSDK : JavascriptObject
    {
        #region Constants and Fields

        private const int ErrorNone = 0;

        private const int ErrorInvalidSdkObject = 1;

        private const int ErrorInvalidApiMethod = 2;

        private const string StatusOk = "ok";

        private const string StatusFail = "fail";

        private const string StatusCancel = "cancel";

        /// <summary>
        /// Search order for InvokeApi: earlier entries shadow later ones that define a method of
        /// the same name.
        /// </summary>
        private readonly IList<object> _h5SdkApiObject = new List<object>();

        #endregion

        #region Sdk call receive
        public void InsertApiObject(object h5SdkApiObject)
        {
            _h5SdkApiObject.Insert(0, h5SdkApiObject);
        }

        public void AppendApiObject(object h5SdkApiObject)
        {
            _h5SdkApiObject.Add(h5SdkApiObject);
        }

        public void RemoveApiObject(object h5SdkApiObject)
        {
            _h5SdkApiObject.Remove(h5SdkApiObject);
        }

        public void call(string functionName, string parameters, JsFunction jsFunctionCallback)
        {
            // With no objects registered, the call fails with code 1 and the function name as
            // detail, before any H5SdkApi is created.
            if (_h5SdkApiObject.Count == 0)
            {
                OnExecuteError(jsFunctionCallback, ErrorInvalidSdkObject, "Invalid Sdk Object!", functionName);
                return;
            }

            var h5SdkApi = H5SdkApi.MakeH5SdkApi(this, jsFunctionCallback);

            InvokeApi(functionName, parameters, h5SdkApi);
        }

        private void InvokeApi(string functionName, string functionParams, H5SdkApi newApiInvoke)
        {
            bool isApiInvoked = false;
            
            foreach (var h5Sdk in _h5SdkApiObject)
            {
                // GetMethod matches public methods by exact, case-sensitive name, so "getAppInfo"
                // finds H5CommonSdk.getAppInfo but "GetAppInfo" does not.
                var apiMethod = h5Sdk.GetType().GetMethod(functionName);
                if (!IsApiMethod(apiMethod))
                {
                    continue;
                }

                isApiInvoked = true;
                var apiMethodParamter = new ArrayList {newApiInvoke};

                try
                {
                    var methodParams = apiMethod.GetParameters();
                    // A second parameter receives the JSON text deserialized to its declared type;
                    // for log, {"msg":"hi"} becomes a LogParameters with msg "hi". A one-parameter
                    // method ignores the JSON.
                    if (methodParams.Length>1)
                    {
                        var apiParameter = JsonConvert.DeserializeObject(functionParams, methodParams[1].ParameterType);
                        apiMethodParamter.Add(apiParameter);
                    }

                    apiMethod.Invoke(h5Sdk, apiMethodParamter.ToArray());
                }
                catch (Exception ex)
                {
                    Logging.Impl.Error("Invoke Api Failed! api=>" + functionName + " error=>" + ex);
                    // If the method had already replied before throwing, no second reply is sent;
                    // otherwise the caller gets code 2.
                    if (!newApiInvoke.Handled)
                    {
                        newApiInvoke.Error(ErrorInvalidApiMethod, "Invoke Api Failed!", functionName);
                    }
                    break;
                }
                if (newApiInvoke.Handled)
                {
                    break;
                }
                    
                // The method returned without replying, so an empty ok reply is sent for it. On
                // every path the loop stops after the first matching object.
                newApiInvoke.Finish();
                break;
            }

            // Reached when no registered object has a method that passes IsApiMethod.
            if (!isApiInvoked)
            {
                Logging.Impl.Error("Invoke Unknown Api! api=>" + functionName);
                newApiInvoke.Error(ErrorInvalidApiMethod, "Invalid Api Method!", functionName);
            }
        }

        private static bool IsApiMethod(MethodInfo method)
        {
            // Static methods, property and event accessors, and methods declared on object such as
            // ToString are never callable from script.
            if (method == null || method.IsStatic || method.IsSpecialName || method.DeclaringType == typeof(object))
            {
                return false;
            }

            var parameters = method.GetParameters();
            return parameters.Length >= 1 && parameters.Length <= 2 && parameters[0].ParameterType == typeof(H5SdkApi);
        }

        #endregion

        public void OnExecuteFinish(JsFunction jsFunctionCallback, InvokeResponse response)
        {
            if (response == null)
            {
                response = new InvokeResponse();
            }

            // Status and code are overwritten even on a response the method filled in, so an ok
            // reply always carries code 0. A null response becomes a bare envelope.
            response.status = StatusOk;
            response.err_code = ErrorNone;
            CallFunction(jsFunctionCallback, new object[] { response });
        }

        public void OnExecuteError(JsFunction jsFunctionCallback, int errorCode, string errorMessage = "", string errorDetail = "")
        {
            CallFunction(jsFunctionCallback, new object[] { new InvokeResponse()
            {
                status = StatusFail,
                err_code = errorCode,
                err_msg = errorMessage,
                err_detail = errorDetail
            }});
        }

        public void OnExecuteCanceled(JsFunction jsFunctionCallback, int errorCode = 0, string errorMessage = "", string errorDetail = "")
        {
            CallFunction(jsFunctionCallback, new object[] { new InvokeResponse()
            {
                status = StatusCancel,
                err_code = errorCode,
                err_msg = errorMessage,
                err_detail = errorDetail
            }});
        }
    }
}
