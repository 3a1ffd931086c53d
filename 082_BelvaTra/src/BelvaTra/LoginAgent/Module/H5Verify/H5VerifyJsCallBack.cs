/*
 * Bridges script calls from the verification web page to C# events that the owning window
 * subscribes to. ComVisible lets the scripting host call the public methods by name. Each method
 * except the URL query raises its event inside a try/catch, so a failing handler never reaches the
 * page. The verify callback first parses the JSON payload into the nested VerifyResponse classes.
 * It raises EventNextAction only when that whole chain validates.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.Json;

/// <summary>
/// JS 回调C#的类
/// </summary>
namespace BelvaTra.LoginAgent.Module.H5Verify
{
    [ComVisible(true)]
    class H5VerifyJsCallBack
    {
        /// <summary>
        /// Shape of param.data in the verify JSON. System.Text.Json matches property names
        /// case-sensitively by default, so these names must match the payload's keys exactly.
        /// </summary>
        internal class VerifyData
        {
            public int nextAction { get; set; }
            public string nextAuthUrl { get; set; }
            public string sceneName { get; set; }
            public string authId { get; set; }
            public bool verifySuccess { get; set; }

            public bool IsValid()
            {
                return !string.IsNullOrEmpty(this.authId);
            }
        }

        internal class VerifyResponseParam
        {
            public string version { get; set; }
            public string context { get; set; }
            public int requestId { get; set; }
            public int returnCode { get; set; }
            public string message { get; set; }
            public string description { get; set; }
            public VerifyData data { get; set; }

            public bool IsValid()
            {
                return this.data?.IsValid() ?? false;
            }
        }

        /// <summary>
        /// Validation works from the outside in. pageType must be non-empty, then param, data and a
        /// non-empty authId must all be present. For example, a payload with pageType "x" but a
        /// null data yields false.
        /// </summary>
        internal class VerifyResponse
        {
            public string eventType { get; set; }
            public string code { get; set; }
            public string pageType { get; set; }
            public VerifyResponseParam param { get; set; }

            public bool IsValid()
            {
                if (string.IsNullOrEmpty(this.pageType))
                {
                    return false;
                }
                return this.param?.IsValid() ?? false;
            }
        }

        /// <summary>
        /// These stay null until the window subscribes. Every raise uses ?.Invoke, so a callback
        /// that arrives before wiring is dropped.
        /// </summary>
        public Action EventPageClose;
        public Action<int, int> EventPageSizeChange;
        public Action<string, string> EventNextAction;   // authId, nextAction
        public Action<string> EventH5Login;
        public Action<string> EventOpenUrl;

        /// <summary>
        /// 登录成功时JS的回调
        /// </summary>
        /// <param name="data"></param>
        public void HYUDBMSDKCallback(string data)
        {
            try
            {
                this.EventH5Login?.Invoke(data);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 验证成功回调
        /// </summary>
        /// <param name="response"></param>
        public void HYUDBVerifySDKCallback(string response)
        {
            try
            {
                // Malformed JSON or a null result throws here or below and is swallowed, so no
                // next action fires.
                VerifyResponse verifyResp = JsonSerializer.Deserialize<VerifyResponse>(response);
                // The event fires only when the response is valid, including a non-empty authId.
                if (!verifyResp.IsValid())
                {
                    return;
                }
                // The second argument is the top-level pageType string, not data.nextAction.
                this.EventNextAction?.Invoke(verifyResp.param.data.authId, verifyResp.pageType);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 关闭弹窗
        /// </summary>
        public void HYUDBUpgradeClose()
        {
            try
            {
                this.EventPageClose?.Invoke();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 页面大小回调
        /// </summary>
        /// <param name="width"></param>
        /// <param name="heigt"></param>
        public void HYUDBPageSizeChange(int width, int heigt)
        {
            try
            {
                this.EventPageSizeChange?.Invoke(width, heigt);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the query data from LoginProxyService straight to the script. Unlike the other
        /// callbacks it has no try/catch, so an exception propagates to the caller.
        /// </summary>
        public string HYUDBMSDKQUrlCommon()
        {
            return LoginProxyService.Instance.GetQUrlData();
        }

        public void HYUDBMSDKOpenUrl(string sUrl)
        {
            try
            {
                this.EventOpenUrl?.Invoke(sUrl);
            }
            catch (Exception) { }
        }
    }
}
