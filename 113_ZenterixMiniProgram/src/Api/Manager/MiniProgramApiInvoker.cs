using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using Zenterix.MiniProgram.Api.Authorize;
using Zenterix.MiniProgram.Api.Message;
using Zenterix.MiniProgram.Api.Model;
using Zenterix.MiniProgram.Layout;
using ExtMain = ZENTERIX.ExtMain;

namespace Zenterix.MiniProgram.Api.Manager
{
    /// <summary>
    /// The API invoker of one hosted page: the page calls the client by navigating to
    /// https://www.zenterix.com/?telmeto=callpc&amp;...
    /// </summary>
    internal class MiniProgramApiInvoker : IApiInvoker
    {
        private const string API_AUTHORITY = "www.zenterix.com";
        private const string DEFAULT_ACTION_NAME = "callpc";
        private const string DEFAULT_API_PATH = "/";
        private const string PUSH_MESSAGE_FUNCTION = "recieveHyPCSDKMsg";

        private readonly IApiManager _apiManager;
        private readonly ExtMainTypeInfo _extMainTypeInfo;
        private IJsInvoker _jsInvoker;
        private string _curExtType;
        private LayoutMangerCtrl _parentCtrl;
        private long _internalId;

        public MiniProgramApiInvoker(IApiManager apiManager, ExtMainTypeInfo extMainTypeInfo)
        {
            _apiManager = apiManager;
            _extMainTypeInfo = extMainTypeInfo;
            _curExtType = extMainTypeInfo?.ExtType;
        }

        public void Initialize(Window webViewWindow, IJsInvoker jsInvoker)
        {
            Initialize(jsInvoker);
        }

        public void Initialize(UserControl webViewWindow, IJsInvoker jsInvoker)
        {
            Initialize(jsInvoker);
        }

        private void Initialize(IJsInvoker jsInvoker)
        {
            _jsInvoker = jsInvoker;
            _apiManager?.AddApiInvoker(this);
        }

        public bool IsApiCall(Uri apiUri)
        {
            return apiUri.Scheme == Uri.UriSchemeHttps && apiUri.Authority == API_AUTHORITY && apiUri.AbsolutePath == DEFAULT_API_PATH;
        }

        /// <summary>
        /// False when the call is not a callpc call or no API takes it.
        /// </summary>
        public bool InvokeApi(Uri apiUri)
        {
            try
            {
                var apiProperty = new ApiProperty
                {
                    ExtMain = GetExtMain(),
                    ApiInvoker = this,
                    JsInvoker = _jsInvoker
                };
                if (!apiProperty.LoadProperty(apiUri.Query) || !apiProperty.IsAction(DEFAULT_ACTION_NAME))
                {
                    return false;
                }

                return _apiManager != null && _apiManager.InvokeApi(apiProperty);
            }
            catch (Exception e)
            {
                Logging.Impl.Error($"Invoke Api Failed! api=>{apiUri}, exception=>{e}");
                return false;
            }
        }

        public void PushMessage(TopicMessage message)
        {
            _jsInvoker?.InvokeScript(PUSH_MESSAGE_FUNCTION, new object[] { message.ToString() });
        }

        public void CleanUp()
        {
            _apiManager?.RemoveApiInvoker(this);
        }

        public IUserAuthorization GetUserAuthorization()
        {
            return _apiManager?.GetUserAuthorization();
        }

        public ExtMain GetExtMain()
        {
            return _extMainTypeInfo?.ExtMain;
        }

        public ExtMainTypeInfo GetExtMainTypeInfo()
        {
            return _extMainTypeInfo;
        }

        public string GetCurExtType()
        {
            return _curExtType;
        }

        public void SetCurExtType(string extType)
        {
            _curExtType = extType;
        }

        public LayoutMangerCtrl GetParentCtrl()
        {
            return _parentCtrl;
        }

        public void SetParentCtrl(LayoutMangerCtrl parentCtrl)
        {
            _parentCtrl = parentCtrl;
        }

        public void SetInternalID(long internalId)
        {
            _internalId = internalId;
        }

        public long GetInternalID()
        {
            return _internalId;
        }
    }
}
