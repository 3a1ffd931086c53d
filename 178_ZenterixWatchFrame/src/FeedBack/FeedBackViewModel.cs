/*
 * Sends a feedback request on a thread-pool thread, pulls fields from the JSON reply by plain
 * string search, shows a result toast on the UI thread and posts messages to the message bus.
 * ReqFeedBackHttp drives the whole flow. It calls GetArribute three times on the reply and then
 * showResultToast. After that it posts a log-upload request tagged with the feedback ID (only when
 * the reply's result is "1") and a log line. Every stage swallows its own exceptions, so a failure
 * stops the flow silently.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.Login;
using System;

namespace Zenterix.WatchFrame.FeedBack
{
    class FeedBackViewModel : ViewModelBase
    {
        /// <summary>
        /// Taken from the shared NetImpl instance when the view model is built; the worker reads
        /// its LoginArgs.lUid when it writes the log line.
        /// </summary>
        private LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;

        /// <summary>
        /// Lock object for ReqFeedBackHttp; it is held only while the work item is queued, not
        /// while the request runs.
        /// </summary>
        private object obj = new object();
        /// <summary>
        /// Finds the first `"key":`, drops everything before it, strips every double quote, then
        /// cuts at the first comma, or at the first closing brace if there is none. For example,
        /// {"result":"1","fbId":"a"} with key result leaves 1,fbId:a}, and the cut at the comma
        /// returns 1. It returns "" if the key or both terminators are missing, or if anything
        /// throws (for example a null json).
        /// </summary>
        public static String GetArribute(String json, String key)
        {
            try
            {
                key = string.Format("\"{0}\":", key);
                int index = json.IndexOf(key);
                if (index < 0)
                {
                    return "";
                }
                json = json.Substring(index + key.Length);
                json = json.Replace("\"", "");
                index = json.IndexOf(",");
                if (index < 0)
                {
                    index = json.IndexOf("}");
                }
                if (index < 0)
                {
                    return "";
                }
                return json.Substring(0, index);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Returns at once; the url travels as the work-item state, and a null or empty url makes
        /// the worker do nothing.
        /// </summary>
        public void ReqFeedBackHttp(string url)
        {
            try
            {
                lock (obj)
                {
                    System.Threading.ThreadPool.QueueUserWorkItem((state =>
                    {
                        try
                        {
                            String ss = state as String;
                            if (!string.IsNullOrEmpty(ss))
                            {
                                // Posts with an empty body, so all request data must already be in
                                // the url.
                                String ret = HttpClientManager.HttpPost(ss, "");
                                System.Diagnostics.Debugger.Log(3, null, string.Format("[ZenterixLog] fbid: {0}", ret));
                                String result = GetArribute(ret, "result");
                                String fbid = GetArribute(ret, "fbId");
                                String description = GetArribute(ret, "description");
                                showResultToast(result);
                                // The log upload is requested only for a "1" result with a
                                // non-empty feedback ID.
                                if (result == "1" && !string.IsNullOrEmpty(fbid))
                                {
                                    UpLoadLogWithFeedBackIDReq cmd = new UpLoadLogWithFeedBackIDReq(fbid, "");
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmd);
                                }
                                // The log line records a uid of 0 whenever LoginArgs.lUid is 0.
                                long iuid = 0;
                                if (this.loginProxy.LoginArgs.lUid != 0L)
                                {
                                    iuid = this.loginProxy.LoginArgs.lUid;
                                }
                                TafLog log = new TafLog(string.Format("{0},uid={1},fbId={2},result={3},description={4}", "用户主动发送反馈结果", iuid, fbid, result, description), false);
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                            }

                        }
                        catch (Exception)
                        {
                        }
                    }), url);

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// CheckBeginInvokeOnUI runs the lambda directly on the UI thread, or queues it there from
        /// the worker. Only "0" shows the failure toast. Empty, "1" and any other value show the
        /// success toast, with the second argument matching.
        /// </summary>
        private void showResultToast(String result)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                ToastWnd wnd = new ToastWnd();
                                wnd.ShowToastWindow("提交反馈成功", "1");
                                return;
                            }
                            if (result == "0")
                            {
                                ToastWnd wnd = new ToastWnd();
                                wnd.ShowToastWindow("提交反馈失败\n请检查是否提交过于频繁", "0");
                                return;
                            }
                            if (result == "1")
                            {
                                ToastWnd wnd = new ToastWnd();
                                wnd.ShowToastWindow("提交反馈成功", "1");
                                return;
                            }
                            ToastWnd wnd2 = new ToastWnd();
                            wnd2.ShowToastWindow("提交反馈成功", "1");
                        }
                        catch (Exception)
                        {
                        }
                    });

            }
            catch (Exception)
            {
            }
        }
    }
}
