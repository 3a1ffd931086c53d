/*
 * Base for mini-program APIs. StartExecute checks that a function name is present, then runs
 * OnExecute on a thread-pool worker. Subclasses override OnExecute and report back through
 * InvokeCallback, which passes the result to the page's script invoker and turns non-string
 * results into JSON with the shared settings. A call that nothing handles is answered with an
 * unsupported-operation JsonResult. Initialize must run first: it stores the manager that supplies
 * user authorization and hands that authorization to the procedure behind GrantUserAuthorization.
 */
using System;
using System.Threading;
using Zenterix.MessageBus.CmdLog;
using Zenterix.WatchFrame.MiniProgram.Api.Authorize;
using Zenterix.WatchFrame.MiniProgram.Api.Manager;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Util;
using Newtonsoft.Json;

namespace Zenterix.WatchFrame.MiniProgram.Api
{
    internal partial class MiniProgramApi : IMiniProgramApi
    {
        /// <summary>
        /// Per-instance procedure that runs the grant flow; Initialize gives it its authorization
        /// source.
        /// </summary>
        private readonly UserAuthorizeProcedure _userAuthorizeProcedure = new UserAuthorizeProcedure();
        protected IApiManager ApiManager;
        /// <summary>
        /// Read from the manager on each access, so it is null until Initialize receives a non-null
        /// manager.
        /// </summary>
        protected IUserAuthorization UserAuthorization => ApiManager?.GetUserAuthorization();

        /// <summary>
        /// 调用脚本回调
        /// </summary>
        /// <param name="apiProperty">Api属性</param>
        /// <param name="callback">回调名称</param>
        /// <param name="callbackParams">回调参数</param>
        private void InvokeScript(ApiProperty apiProperty, string callback, string callbackParams)
        {
            // With no callback name there is nothing to call, so the result is dropped; a missing
            // JsInvoker also skips the call.
            if (string.IsNullOrEmpty(callback)) return;
            apiProperty.JsInvoker?.InvokeScript(callback, callbackParams);
        }

        /// <summary>
        /// 开启线程执行相应Api方法
        /// </summary>
        /// <param name="apiProperty">api属性</param>
        public virtual void StartExecute(ApiProperty apiProperty)
        {
            if (!IsValid(apiProperty))
            {
                OnUnhandledMethod(apiProperty);
                return;
            }

            // The work item gets this instance as its state. Exceptions are logged inside the
            // worker rather than escaping the pool thread.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    if (!(state is MiniProgramApi executeApi)) return;
                    // Virtual dispatch: a GroupApi tries its children and a TafBaseApi looks up
                    // FuncName by reflection. False means no handler claimed the call.
                    if (!executeApi.OnExecute(apiProperty)) OnUnhandledMethod(apiProperty);
                }
                catch (Exception exception)
                {
                    CommImpl.PostMessage(new TafLog($"Execute Api Invoke In Thread Failed! api=>{apiProperty}, exception=>{exception}"));
                }
            }, this);
        }

        protected void InvokeCallback(ApiProperty apiProperty, string callback, object executeResult)
        {
            // A string result is passed through unchanged, which is how TafBaseApi sends Jce text.
            // Any other object, such as JsonResult, becomes compact JSON. Serialization or script
            // errors are logged, not thrown.
            try
            {
                // 脚本测试数据要求以字符串形式输出
                InvokeScript(apiProperty, callback, executeResult is string jsonString ?
                    jsonString : JsonConvert.SerializeObject(executeResult, Formatting.None, MiniProgramJson.Settings));
            }
            catch (Exception exception)
            {
                CommImpl.PostMessage(new TafLog($"Invoke Api Callback Failed! callback=>{apiProperty.CallbackName}, exception=>{exception}"));
            }
        }

        public bool IsValid(ApiProperty apiProperty)
        {
            // FuncName must be non-null and non-empty; no other field is checked here.
            return !string.IsNullOrEmpty(apiProperty.FuncName);
        }

        public virtual bool OnExecute(ApiProperty apiProperty)
        {
            // The default claims nothing, so StartExecute answers with the unsupported-operation
            // result.
            return false;
        }

        protected void OnUnhandledMethod(ApiProperty apiProperty)
        {
            // Logs the call, then replies on the request's own callback with res set to
            // UnsupportedOperation.
            CommImpl.PostMessage(new TafLog($"Catch Unhandled Method! api:{apiProperty}"));

            // 未支持的操作
            InvokeCallback(apiProperty, apiProperty.CallbackName, new JsonResult { res = (int) ApiErrorCode.UnsupportedOperation, msg = "未支持的操作!" });
        }

        public virtual bool Initialize(IApiManager apiManager)
        {
            // A null manager leaves both ApiManager and the procedure's authorization null.
            // Returning true lets GroupApi.AddApi keep this API; an override can return false to
            // be dropped.
            ApiManager = apiManager;
            _userAuthorizeProcedure.SetUserAuthorization(apiManager?.GetUserAuthorization());
            return true;
        }

        public virtual void CleanUp()
        {
        }

        /// <summary>
        /// 请求用户授权
        /// </summary>
        /// <param name="extMain">小程序信息</param>
        /// <param name="grantUserAuth">授权回调任务</param>
        protected void GrantUserAuthorization(ZENTERIX.ExtMain extMain, IGrantUserAuthHandler grantUserAuth)
        {
            // The handler carries the continuations for grant, refusal and exception (see
            // TafBaseApi.OnGrantedUserAuthorization).
            _userAuthorizeProcedure.GrantUserAuthorization(extMain, grantUserAuth);
        }
    }
}
