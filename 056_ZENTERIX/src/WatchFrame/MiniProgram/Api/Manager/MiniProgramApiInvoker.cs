/*
 * Bridges one web view to the shared API manager. It recognizes API-call URLs, parses them into an
 * ApiProperty that carries the host window, extension and script invoker, and hands them to the
 * manager. It also pushes manager messages back into the page as a script call. Assigning
 * ApiManager registers the invoker for pushes and CleanUp unregisters it. Initialize must supply
 * the window and script invoker before calls arrive.
 */
using System;
using System.Windows;
using Zenterix.WatchFrame.MiniProgram.Api.Authorize;
using Zenterix.WatchFrame.MiniProgram.Api.Message;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Layout;
using Zenterix.WatchFrame.MiniProgram.Util;


namespace Zenterix.WatchFrame.MiniProgram.Api.Manager
{
    /// <summary>
    /// 小程序Api调用器： Api调用者
    /// </summary>
    internal class MiniProgramApiInvoker : IApiInvoker
    {
        private const string API_AUTHORITY = "www.zenterix.com";
        private const string DEFAULT_ACTION_NAME = "callpc";
        private const string DEFAULT_API_PATH = "/";

        private IApiManager _apiManager;
        private Window _webViewWindow;
        private IJsInvoker _jsInvoker;

        #region IApiInvoker接口

        /// <summary>
        /// The setter registers this invoker with the assigned manager so that manager broadcasts
        /// reach it.
        /// </summary>
        public IApiManager ApiManager
        {
            get { return _apiManager; }
            set
            {
                _apiManager = value;
                if (_apiManager != null) _apiManager.AddApiInvoker(this);
            }
        }

        public ZENTERIX.ExtMain ExtMain { get; set; }

        /// <summary>
        /// 调用
        /// </summary>
        /// <param name="urlUri"></param>
        /// <returns></returns>
        public bool InvokeApi(Uri urlUri)
        {
            try
            {
                var apiProperty = new ApiProperty()
                    {
                        HostWindow = _webViewWindow,
                        ExtMain = ExtMain,
                        ApiInvoker = this,
                        JsInvoker = _jsInvoker
                    };

                // The query string must parse and name the default action; otherwise the URL is
                // rejected before the manager is consulted.
                if (!apiProperty.LoadProperty(urlUri.Query)) return false;
                if (!apiProperty.IsAction(DEFAULT_ACTION_NAME)) return false;

                // Returns false when no manager is attached, otherwise whatever the manager
                // reports for dispatching the parsed call.
                return (_apiManager != null) && _apiManager.InvokeApi(apiProperty);
            }
            catch (System.Exception ex)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                    String.Format("Invoke Api Failed! api=>{0}, exception=>{1}", urlUri, ex), true));
                return false;
            }
        }

        public void PushMessage(TopicMessage message)
        {
            // Messages are dropped silently until Initialize has provided a script invoker. The
            // message's string form is the single script argument.
            if (_jsInvoker != null) _jsInvoker.InvokeScript("recieveHyPCSDKMsg", message.ToString());
        }

        public void CleanUp()
        {
            if (ApiManager != null) ApiManager.RemoveApiInvoker(this);
        }

        public IUserAuthorization GetUserAuthorization()
        {
            return ApiManager != null ? ApiManager.GetUserAuthorization() : null;
        }

        public ZENTERIX.ExtMain GetExtMain()
        {
            return ExtMain;
        }

        #endregion

        public void Initialize(Window webViewWindow, IJsInvoker jsInvoker)
        {
            _webViewWindow = webViewWindow;
            _jsInvoker = jsInvoker;
        }

        /// <summary>
        /// Matches only HTTPS URLs on the fixed host whose path is exactly the root. For example,
        /// such a URL with path / and a query passes, while the same address over http or with path
        /// /callpc fails.
        /// </summary>
        public bool IsApiCall(Uri urlUri)
        {
            if (urlUri.Scheme != Uri.UriSchemeHttps) return false;
            if (urlUri.Authority != API_AUTHORITY) return false;
            if (urlUri.AbsolutePath != DEFAULT_API_PATH) return false;
            return true;
        }
    }
}
