/*
 * Routes calls from page script to registered C# handler objects by method name. If no object is
 * registered, call rejects the request with code 1. Otherwise it wraps this object and the script
 * callback in an H5SdkApi, and InvokeApi runs the first qualifying public method it finds,
 * JSON-decoding the parameters string into that method's optional second argument. The OnExecute
 * methods build an InvokeResponse with status "ok", "fail" or "cancel" and pass it to the callback
 * through CallFunction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Zenterix.IPC.WebView.Js;
using BelvaTra.WebViewProxy.Enum;
using BelvaTra.WebViewProxy.H5SDK.Parameters;
using BelvaTra.WebViewProxy.H5SDK.Responses;
using BelvaTra.WebViewProxy.JS;

namespace BelvaTra.WebViewProxy.H5SDK
{
    public partial class H5SupportSDK : JavascriptObject
    {
        /// <summary>
        /// Searched in list order, and the first object with a qualifying method wins, so earlier
        /// entries shadow same-named methods in later ones; duplicates are allowed.
        /// </summary>
        private readonly IList<object> _h5SdkApiObject = new List<object>();

        public void InsertApiObject(object h5SdkApiObject)
        {
            // Index 0 makes this object's methods take precedence over those of every object
            // already registered.
            _h5SdkApiObject.Insert(0, h5SdkApiObject);
        }

        public void AppendApiObject(object h5SdkApiObject)
        {
            _h5SdkApiObject.Add(h5SdkApiObject);
        }

        public void RemoveApiObject(object h5SdkApiObject)
        {
            // Removes only the first equal entry; removing an object that is not in the list does
            // nothing.
            _h5SdkApiObject.Remove(h5SdkApiObject);
        }

        /// <summary>
        /// Javascript版的Call函数，按照H5要求写死的固定参数
        /// </summary>
        public void call(string functionName, string parameters, JsFunction jsFunctionCallback)
        {
            if (_h5SdkApiObject.Count == 0)
            {
                OnExecuteError(jsFunctionCallback, 1, "Invalid Sdk Object!", functionName);
                return;
            }

            H5SdkApi h5SdkApi = H5SdkApi.MakeH5SdkApi(this, jsFunctionCallback);

            InvokeApi(functionName, parameters, h5SdkApi);
        }

        private void InvokeApi(string functionName, string functionParams, H5SdkApi newApiInvoke)
        {
            bool invokeSuccess = false;
            foreach (var h5SdkObject in _h5SdkApiObject)
            {
                // Type.GetMethod(string) finds public methods only and matches the name
                // case-sensitively, so functionName must equal the C# method name exactly.
                MethodInfo method = h5SdkObject.GetType().GetMethod(functionName);
                if (method != null && IsApiMethod(method))
                {
                    // Set before invoking, so a handler that throws counts as a failed call rather
                    // than an unknown method.
                    invokeSuccess = true;
                    ArrayList invokeParams = new ArrayList() { newApiInvoke };
                    try
                    {
                        ParameterInfo[] prms = method.GetParameters();
                        // With one parameter the parameters string is ignored. With two, it is
                        // decoded into the second parameter's declared type: for example,
                        // {"url":"a"} sets a public url property on that type to "a".
                        if (prms.Length > 1)
                        {
                            // Malformed JSON throws JsonException here, before the handler runs,
                            // and an error answer is sent to the page.
                            var parameter = System.Text.Json.JsonSerializer.Deserialize(functionParams, prms[1].ParameterType); 
                            invokeParams.Add(parameter);
                        }
                        method.Invoke(h5SdkObject, invokeParams.ToArray());
                    }
                    catch (Exception ex)
                    {
                        Logging.Error($"Invoke Api Failed! api=>{functionName} error=>{ex}", 3);
                        // An error is sent only if the handler had not already set Handled; in
                        // that case the page gets code 2.
                        if (!newApiInvoke.Handled)
                        {
                            newApiInvoke.Error(2, "Invoke Api Failed!", functionName);
                        }
                        break;
                    }
                    // Every path breaks after the first match, so at most one handler runs; Finish
                    // is called only when the handler left Handled unset.
                    if (newApiInvoke.Handled)
                    {
                        break;
                    }
                    
                    newApiInvoke.Finish();
                    break;
                }
            }

            if (!invokeSuccess)
            {
                Logging.Error($"Invoke Unknown Api! api=>{functionName}", 3);
                newApiInvoke.Error(2, "Invalid Api Method!", functionName);
            }
        }

        private static bool IsApiMethod(MethodInfo method)
        {
            if (method.IsSpecialName || method.IsGenericMethodDefinition || method.DeclaringType == typeof(object))
            {
                return false;
            }

            ParameterInfo[] prms = method.GetParameters();
            // Accepts Foo(H5SdkApi) and Foo(H5SdkApi, T); rejects methods with no parameters, with
            // more than two, or with the H5SdkApi anywhere but first.
            return prms.Length > 0 && prms.Length <= 2 && prms[0].ParameterType == typeof(H5SdkApi);
        }

        public void OnExecuteFinish(JsFunction jsFunctionCallback, InvokeResponse response)
        {
            // A null response still yields an "ok" reply; status and err_code overwrite whatever
            // the handler set, while err_msg and err_detail pass through unchanged.
            if (response is null)
            {
                response = new InvokeResponse();
            }

            response.status = "ok";
            response.err_code = 0;
            CallFunction(jsFunctionCallback, response);
        }


        public void OnExecuteError(JsFunction jsFunctionCallback, int errorCode, string errorMessage = "", string errorDetail = "")
        {
            CallFunction(jsFunctionCallback, new InvokeResponse
            {
                status = "fail", err_code = errorCode, err_msg = errorMessage, err_detail = errorDetail
            });
        }

        public void OnExecuteCanceled(JsFunction jsFunctionCallback, int errorCode = 0, string errorMessage = "", string errorDetail = "")
        {
            CallFunction(
                jsFunctionCallback,
                new InvokeResponse
                {
                   status = "cancel", err_code =  errorCode, err_msg = errorMessage, err_detail = errorDetail
                });
        }
    }
}
