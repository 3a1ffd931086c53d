/*
 * Script-facing dispatcher. Page script calls call with a function name, a JSON parameter string
 * and a callback. The call goes by reflection to the first registered handler object that has a
 * public method with that name. That method receives an H5SdkApi and, if it declares a second
 * parameter, the JSON deserialized to that parameter's type. Results return to script as an
 * InvokeResponse whose status is ok, fail or cancel, sent through the script host inherited from
 * JavascriptObject.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using BelvaTra.Log;
using BelvaTra.WebViewCtrl.JS;
using BelvaTra.WebViewCtrl.H5SDK.Responses;
using Zenterix.IPC.WebView.Js;
using Newtonsoft.Json;

namespace BelvaTra.WebViewCtrl.H5SDK
{
    public class H5SupportSDK : JavascriptObject
    {
        // 支持多个实现
        readonly IList<object> _h5SdkApiObject = new List<object>();
       
        /// <summary>
        /// Index 0 makes this object the first one searched, so its methods shadow same-named
        /// methods on objects added earlier, including an appended common SDK.
        /// </summary>
        public void InsertApiObject(object h5SdkApiObject)
        {
            _h5SdkApiObject.Insert(0,h5SdkApiObject);
        }
        
        public void AppendApiObject(object h5SdkApiObject)
        {
            // Appended objects are searched last, so they act only as fallbacks.
            _h5SdkApiObject.Add(h5SdkApiObject);
        }
        
        public void RemoveApiObject(object h5SdkApiObject)
        {
            // List.Remove drops only the first equal entry and does nothing if the object is
            // absent.
            _h5SdkApiObject.Remove(h5SdkApiObject);
        }

        public void call(string functionName, string parameters, JsFunction jsFunctionCallback)
        {
            // With no handlers registered, script receives a fail response with code 1 and the
            // function name as detail.
            if (_h5SdkApiObject.Count == 0)
            {
                OnExecuteError(jsFunctionCallback,
                    1,
                    "Invalid Sdk Object!",
                    functionName);
                return;
            }
            
            // A fresh H5SdkApi per call keeps each call's Handled flag separate.
            H5SdkApi newApiInvoke = H5SdkApi.MakeH5SdkApi(this, jsFunctionCallback);
            InvokeApi(functionName, parameters, newApiInvoke);
        }

        private void InvokeApi(string functionName, string functionParams, H5SdkApi newApiInvoke)
        {
            bool bHandled = false;
            foreach (var v in _h5SdkApiObject)
            {
                // Lookup is by exact, case-sensitive public method name, so script must send names
                // such as getAppInfo exactly as declared.
                MethodInfo method = v.GetType().GetMethod(functionName);
                if (method != null)
                {
                    bHandled = true;
                    // The H5SdkApi is always the first argument, so handler methods must declare
                    // it first.
                    ArrayList implParams = new ArrayList() { newApiInvoke };
                    try
                    {
                        ParameterInfo[] infos = method.GetParameters();
                        if (infos.Length > 1)
                        {
                            // Find Parameters (will case exception .)
                            object implParam = JsonConvert.DeserializeObject(functionParams, infos[1].ParameterType);
                            implParams.Add(implParam);
                        }

                        // Exceptions thrown inside the handler arrive wrapped in
                        // TargetInvocationException and are caught below.
                        method.Invoke(v, implParams.ToArray());
                    }
                    catch (System.Exception ex)
                    {
                        Logging.Impl.Error($"Invoke Api Failed! api=>{functionName} error=>{ex}");
                        // If the handler already responded before throwing, no second response is
                        // sent.
                        if (!newApiInvoke.Handled)
                        {
                            newApiInvoke.Error(2, "Invoke Api Failed!", functionName);
                        }
                        // The search stops at the first matching object even on failure; later
                        // objects with the same method name are not tried.
                        break;
                    }
                    if (newApiInvoke.Handled)
                    {
                        break;
                    }
                    // not handled
                    newApiInvoke.Finish();
                    break;
                }
            }
            
            // Reached only when no registered object has a public method of that name; reported as
            // code 2.
            if (false == bHandled)
            {
                Logging.Impl.Error($"Invoke Unknown Api! api=>{functionName}");
                newApiInvoke.Error(2, "Invalid Api Method!", functionName);
            }
        }

        #region 响应回调
        
        /// <summary>
        /// A null response becomes an empty InvokeResponse. status and err_code are always
        /// overwritten, so Finish can only report ok with code 0.
        /// </summary>
        public void OnExecuteFinish(JsFunction jsFunctionCallback, InvokeResponse response)
        {
            if (null == response)
            {
                response = new InvokeResponse();
            }

            response.status = "ok";
            response.err_code = 0;
            // If no script host has been set, CallFunction returns null and the response is
            // dropped.
            CallFunction(jsFunctionCallback, new object[]
            {
                response
            });
        }
        
        /// <summary>
        /// Within this class, code 1 means no handlers are registered and code 2 means an unknown
        /// method or a failed invocation.
        /// </summary>
        public void OnExecuteError(JsFunction jsFunctionCallback, int errorCode, string errorMessage = "", string errorDetail = "")
        {
            CallFunction(jsFunctionCallback, new object []
            {
                new InvokeResponse
                {
                    status = "fail", 
                    err_code = errorCode,
                    err_msg = errorMessage,
                    err_detail = errorDetail
                }
            });
        }
        
        /// <summary>
        /// Same shape as a fail response but with status cancel; the code defaults to 0.
        /// </summary>
        public void OnExecuteCanceled(JsFunction jsFunctionCallback, int errorCode = 0,
            string errorMessage = "", string errorDetail = "")
        {
            CallFunction(jsFunctionCallback, new object[]
            {
                new InvokeResponse
                {
                    status = "cancel",
                    err_code = errorCode,
                    err_msg = errorMessage,
                    err_detail = errorDetail
                }
            });
        }
        #endregion
    }
    
}
