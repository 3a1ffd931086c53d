/*
 * Dispatches a page call by reflection to the public method of the concrete subclass whose name
 * equals FuncName. Each method takes the ApiProperty. If it declares a second parameter, it also
 * gets the call's TafReq text decoded into that parameter's type. OnExecuteFinish turns results
 * back into Jce text and sends them to the page's callback. OnExecuteError builds an empty
 * response of the expected type and fills its common response with the error code and message.
 * OnGrantedUserAuthorization wraps a continuation so that refusal or failure of authorization is
 * reported the same way.
 */
using System;
using System.Collections;
using Wup.Jce;
using Zenterix.MessageBus.CmdLog;
using Zenterix.WatchFrame.MiniProgram.Api.Authorize;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.IPC.WebView.Jce;

namespace Zenterix.WatchFrame.MiniProgram.Api.TafApi
{
    /// <summary>
    /// 支持2步调用打包Taf请求的Api
    /// </summary>
    internal class TafBaseApi : MiniProgramApi
    {
        public override bool OnExecute(ApiProperty apiProperty)
        {
            var matched = false;
            try
            {  // 匹配Taf调用
                // GetMethod matches public methods by exact, case-sensitive name; an overloaded
                // name throws, which the outer catch logs.
                var methodInfo = GetType().GetMethod(apiProperty.FuncName);
                // No such method: returning false lets a GroupApi try its next child, or lets
                // StartExecute reply unsupported.
                if (methodInfo == null) return false;
                // From here on the call counts as claimed. If decoding later throws, the catch
                // returns true and no unsupported-operation reply is sent.
                matched = true;

                // 需要传入的参数
                IList iList = new ArrayList { apiProperty };
                var iArray = methodInfo.GetParameters();

                // With exactly two parameters, the second one's declared type, e.g. RouteEBSV2Req,
                // tells JceSerializer.FromString what to build.
                if (iArray.Length == 2)
                {
                    var jceData = JceSerializer.FromString(apiProperty.TafReq, iArray[1].ParameterType);
                    iList.Add(jceData);
                }

                try
                {
                    // Exceptions from the target method arrive wrapped by Invoke and are only
                    // logged here; the target method must send its own reply.
                    methodInfo.Invoke(this, ((ArrayList) iList).ToArray());
                }
                catch (Exception exception)
                {
                    CommImpl.PostMessage(new TafLog($"Invoke Taf Api Failed! api=>{apiProperty}, exception=>{exception}"));
                }

                return true;
            }
            catch (Exception exception)
            {
                CommImpl.PostMessage(new TafLog($"Match Taf Api Failed! api=>{apiProperty}, exception=>{exception}"));
                return matched;
            }
        }

        protected void OnExecuteFinish(ApiProperty apiProperty, JceStruct executeResult)
        {
            try
            {
                // A null result still triggers the callback, with an empty string. The finally
                // runs the callback even if serialization throws, and then sends the empty string.
                var responseData = "";
                try
                {
                    if (executeResult != null)
                    {
                        responseData = JceSerializer.ToString(executeResult);
                    }
                }
                finally
                {
                    InvokeCallback(apiProperty, apiProperty.CallbackName, responseData);
                }
            }
            catch (Exception exception)
            {
                CommImpl.PostMessage(new TafLog($"Send Execute Finish Notify Failed! api=>{apiProperty}, exception=>{exception}"));
            }
        }

        protected void OnExecuteError<T>(ApiProperty apiProperty, ApiErrorCode ret, string errorMessage) where T : JceStruct, new()
        {
            try
            {
                // The new() constraint lets T be created empty. Only the first property typed as
                // ExtCommonResponse is filled; if T has none, the reply carries no error code.
                var resultObj = new T();
                var resultType = resultObj.GetType();
                var commonResponseType = typeof(ExtComm.ExtCommonResponse);

                foreach (var element in resultType.GetProperties())
                {
                    if (element.PropertyType != commonResponseType) continue;
                    element.SetValue(resultObj, new ExtComm.ExtCommonResponse { res = (int) ret, msg = errorMessage });
                    break;
                }

                OnExecuteFinish(apiProperty, resultObj);
            }
            catch (Exception exception)
            {
                CommImpl.PostMessage(new TafLog($"Send Execute Error Notify Failed! api=>{apiProperty}, exception=>{exception}"));
            }

            // debug日志
            CommImpl.PostMessage(new TafLog($"TafApi Invoke Error! api=>{apiProperty}, error=>{ret}, message=>{errorMessage}", false));
        }

        protected void OnGrantedUserAuthorization<T>(ApiProperty apiProperty, Action act) where T : JceStruct, new()
        {
            // act is passed as the handler's first argument. The two lambdas turn a refusal's
            // (errorCode, message) pair, or an exception mapped to InternalFailure, into an error
            // reply of type T.
            GrantUserAuthorization(apiProperty.ExtMain, new GrantUserAuthHandler(act, (errorCode, message) =>
            {
                OnExecuteError<T>(apiProperty, errorCode, message);
            }, exception =>
            {
                OnExecuteError<T>(apiProperty, ApiErrorCode.InternalFailure, $"获取用户授权失败! exception=>{exception}");
            }));
        }
    }
}
