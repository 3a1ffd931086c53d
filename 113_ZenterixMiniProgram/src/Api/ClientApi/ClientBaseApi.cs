using System;
using System.Reflection;
using BelvaTra.Log;
using Newtonsoft.Json;
using Zenterix.MiniProgram.Api.Manager;
using Zenterix.MiniProgram.Api.Model;
using Zenterix.MiniProgram.Util;

namespace Zenterix.MiniProgram.Api.ClientApi
{
    /// <summary>
    /// Base of the client APIs: a call runs the public method its funcName names, declared by the
    /// API class as (ApiProperty) or (ApiProperty, TParam), TParam read from the call's JSON. The
    /// answer goes to the page's callback as {"res":0,"msg":"","data":...}, res being the ApiErrorCode
    /// on failure.
    /// </summary>
    internal class ClientBaseApi : IMiniProgramApi
    {
        protected IApiManager ApiManager { get; private set; }

        public virtual bool Initialize(IApiManager apiManager)
        {
            ApiManager = apiManager;
            return true;
        }

        public virtual void CleanUp()
        {
        }

        /// <summary>
        /// Runs on the caller's (UI) thread: the popup calls build controls.
        /// </summary>
        public void StartExecute(ApiProperty apiProperty)
        {
            var method = GetType().GetMethod(apiProperty.FuncName ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            var parameters = method?.GetParameters();
            if (parameters == null || parameters.Length == 0 || parameters.Length > 2 || parameters[0].ParameterType != typeof(ApiProperty))
            {
                OnExecuteError(apiProperty, ApiErrorCode.UnsupportedOperation, "未支持的操作!");
                return;
            }

            var args = new object[parameters.Length];
            args[0] = apiProperty;
            if (parameters.Length == 2)
            {
                try
                {
                    args[1] = JsonConvert.DeserializeObject(apiProperty.Params ?? "", parameters[1].ParameterType, MiniProgramJson.Settings);
                }
                catch (Exception e)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.ParsingFailed, $"参数解析失败! exception=>{e.Message}");
                    return;
                }

                if (args[1] == null)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InvalidParameters, "无效参数");
                    return;
                }
            }

            try
            {
                method.Invoke(this, args);
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"调用失败! exception=>{e.InnerException ?? e}");
            }
        }

        internal void OnExecuteFinish(ApiProperty apiProperty, object data)
        {
            InvokeCallback(apiProperty, new { res = 0, msg = "", data });
        }

        internal void OnExecuteError(ApiProperty apiProperty, ApiErrorCode errorCode, string errorMessage)
        {
            Logging.Impl.Error($"Execute Api Failed! api=>{apiProperty}, res=>{errorCode}, msg=>{errorMessage}");
            InvokeCallback(apiProperty, new { res = (int)errorCode, msg = errorMessage });
        }

        /// <summary>
        /// A call without a callback name wants no answer.
        /// </summary>
        private static void InvokeCallback(ApiProperty apiProperty, object result)
        {
            try
            {
                if (string.IsNullOrEmpty(apiProperty.CallbackName))
                {
                    return;
                }

                apiProperty.JsInvoker?.InvokeScript(apiProperty.CallbackName, new object[] { JsonConvert.SerializeObject(result, Formatting.None, MiniProgramJson.Settings) });
            }
            catch (Exception e)
            {
                Logging.Impl.Error($"Invoke Api Callback Failed! callback=>{apiProperty.CallbackName}, exception=>{e}");
            }
        }
    }
}
