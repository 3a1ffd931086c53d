using System;
using System.Reflection;
using Zenterix.MessageBus.CmdLog;
using Zenterix.WatchFrame.MiniProgram.Api.Authorize;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    /// <summary>
    /// Base of the client APIs: a call runs the API class's own public method that its function
    /// name names, taking the ApiProperty. The page's callback gets a JsonResult, res 0 with the
    /// data, or the ApiErrorCode with its message.
    /// </summary>
    internal class ClientBaseApi : MiniProgramApi
    {
        public override bool OnExecute(ApiProperty apiProperty)
        {
            var methodInfo = GetType().GetMethod(apiProperty.FuncName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly,
                null, new[] { typeof(ApiProperty) }, null);
            if (methodInfo == null) return false;

            try
            {
                methodInfo.Invoke(this, new object[] { apiProperty });
            }
            catch (Exception exception)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"调用失败! exception=>{exception.InnerException ?? exception}");
            }

            return true;
        }

        internal void OnExecuteFinish(ApiProperty apiProperty, object data)
        {
            InvokeCallback(apiProperty, apiProperty.CallbackName, new JsonResult { data = data });
        }

        internal void OnExecuteError(ApiProperty apiProperty, ApiErrorCode errorCode, string errorMessage)
        {
            CommImpl.PostMessage(new TafLog($"ClientApi Invoke Error! api=>{apiProperty}, error=>{errorCode}, message=>{errorMessage}", false));
            InvokeCallback(apiProperty, apiProperty.CallbackName, new JsonResult { res = (int) errorCode, msg = errorMessage });
        }

        protected void OnGrantedUserAuthorization(ApiProperty apiProperty, Action act)
        {
            GrantUserAuthorization(apiProperty.ExtMain, new GrantUserAuthHandler(act, (errorCode, message) =>
            {
                OnExecuteError(apiProperty, errorCode, message);
            }, exception =>
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"获取用户授权失败! exception=>{exception}");
            }));
        }
    }
}
