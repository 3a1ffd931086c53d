using System;
using BelvaTra;
using Newtonsoft.Json;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.Util;

namespace SynoTec.MiniProgram.Api.ClientApi
{
    /// <summary>
    /// Base of the client APIs: the answer of a call goes to the page's callback as
    /// {"res":0,"msg":"","data":...}, res being the ApiErrorCode on failure. A call without a
    /// callback name wants no answer.
    /// </summary>
    internal class ClientBaseApi
    {
        internal void OnExecuteFinish(ApiProperty apiProperty, object data)
        {
            InvokeCallback(apiProperty, new { res = 0, msg = "", data });
        }

        internal void OnExecuteError(ApiProperty apiProperty, ApiErrorCode errorCode, string errorMessage)
        {
            LogHelper.LogError($"Execute Api Failed! api=>{apiProperty?.FuncName}, res=>{errorCode}, msg=>{errorMessage}");
            InvokeCallback(apiProperty, new { res = (int)errorCode, msg = errorMessage });
        }

        private static void InvokeCallback(ApiProperty apiProperty, object result)
        {
            try
            {
                if (string.IsNullOrEmpty(apiProperty?.CallbackName))
                {
                    return;
                }
                apiProperty.JsInvoker?.InvokeScript(apiProperty.CallbackName, new object[] { JsonConvert.SerializeObject(result, Formatting.None, MiniProgramJson.Settings) });
            }
            catch (Exception e)
            {
                LogHelper.LogError($"Invoke Api Callback Failed! callback=>{apiProperty.CallbackName}, exception=>{e}");
            }
        }
    }
}
