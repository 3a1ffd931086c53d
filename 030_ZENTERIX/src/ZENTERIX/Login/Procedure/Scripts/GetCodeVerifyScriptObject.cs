/*
 * Receives callbacks from a verification web page. Close and resize requests are passed on to
 * delegates. The verify result arrives as JSON, which is parsed into the nested template classes
 * and, when valid, raised as EventNextAction with the auth id and page type.
 */
using System;
using BelvaTra.Log;
using Newtonsoft.Json;

namespace Zenterix.Login.Procedure.Scripts
{
    /// <summary>
    /// ComVisible lets COM clients, such as a browser's page script, call the public members.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class GetCodeVerifyScriptObject
    {
        #region Json Template

        /// <summary>
        /// Shape of the JSON data block; only authId takes part in the validity check.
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
                return !string.IsNullOrEmpty(authId);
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
                return data?.IsValid() ?? false;
            }
        }

        internal class VerifyResponse
        {
            public string eventType { get; set; }
            public string code { get; set; }
            public string pageType { get; set; }
            public VerifyResponseParam param { get; set; }

            /// <summary>
            /// Valid only when pageType is non-empty and param.data.authId is non-empty. A missing
            /// param or data counts as invalid instead of throwing.
            /// </summary>
            public bool IsValid()
            {
                if (string.IsNullOrEmpty(pageType))
                {
                    return false;
                }
                return param?.IsValid() ?? false;
            }
        }
        #endregion
        
        public Action EventPageClose;
        public Action<int, int> EventPageSizeChange; // width, height
        public Action<string, string> EventNextAction; // authId, pageType

        public void HYUDBUpgradeClose()
        {
            EventPageClose?.Invoke();
        }

        public void HYUDBPageSizeChange(int width, int height)
        {
            EventPageSizeChange?.Invoke(width, height);
        }

        /// <summary>
        /// Invalid responses are logged and dropped without raising an event. Malformed or empty
        /// JSON, and any exception from the handler, end in the catch, so nothing is thrown back to
        /// the page.
        /// </summary>
        public void HYUDBVerifySDKCallback(string response)
        {
            try
            {
                var resp = JsonConvert.DeserializeObject<VerifyResponse>(response);
                if (!resp.IsValid())
                {
                    Logging.Impl.Error("Invalid Verify Response! resp=>" + response);
                    return;
                }
                EventNextAction?.Invoke(resp.param.data.authId, resp.pageType);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Parse Verify Response Failed! resp=>{response}, exception=>{e}");
            }
        }
    }
}
