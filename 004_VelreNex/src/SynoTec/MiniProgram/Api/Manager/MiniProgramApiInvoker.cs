using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using SynoTec.MiniProgram.Api.Authorize;
using SynoTec.MiniProgram.Api.Message;
using SynoTec.MiniProgram.Api.Message.Client;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.Ext;
using SynoTec.MiniProgram.Layout;
using SynoTec.MiniProgram.Util;

namespace SynoTec.MiniProgram.Api.Manager
{
    /// <summary>
    /// The API invoker of one hosted page: the page calls the client by navigating to (or calling
    /// with) https://www.zenterix.com/?telmeto=callpc&amp;funcType=..&amp;funcName=..&amp;req=..&amp;callbackName=..;
    /// it keeps the page's callback names, its listeners and its ads.
    /// </summary>
    internal class MiniProgramApiInvoker : IApiInvoker, IClientMessenger
    {
        private const string API_AUTHORITY = "www.zenterix.com";
        private const string DEFAULT_ACTION_NAME = "callpc";
        private const string DEFAULT_API_PATH = "/";
        private const string PUSH_MESSAGE_FUNCTION = "recieveHyPCSDKMsg";
        private const string NOTICE_MODE = "notice";

        private readonly IApiManager _apiManager;
        private readonly ExtMainTypeInfo _extMainTypeInfo;
        private IJsInvoker _jsInvoker;
        private object _webViewCtrl;
        private LayoutMangerCtrl _parentCtrl;
        private string _curExtType;
        private long _internalId;
        private string _mode = "";

        private bool _listenLayoutChange;
        private string _layoutChangeCbName = "";
        private bool _listenNoticeShow;
        private string _noticeShowCbName = "";
        private bool _listenNoticeHide;
        private string _noticeHideCbName = "";
        private bool _listenAdMessage;
        private string _adMessageCbName = "";
        private string _userCardPackageCbName;

        private readonly Dictionary<string, string> _localMessageCbs = new Dictionary<string, string>();
        private readonly Dictionary<int, string> _seiContentCbs = new Dictionary<int, string>();
        private readonly Dictionary<string, string> _nativeCompOffsetCbs = new Dictionary<string, string>();
        private readonly Dictionary<string, Tuple<string, string>> _ads = new Dictionary<string, Tuple<string, string>>();
        private readonly List<IMessageListener> _listeners = new List<IMessageListener>();

        public MiniProgramApiInvoker(IApiManager apiManager, ExtMainTypeInfo extMainTypeInfo)
        {
            _apiManager = apiManager;
            _extMainTypeInfo = extMainTypeInfo;
            _curExtType = extMainTypeInfo?.ExtType;
        }

        public void Initialize(Window webViewWindow, IJsInvoker jsInvoker)
        {
            Initialize((object)webViewWindow, jsInvoker);
        }

        public void Initialize(UserControl webViewWindow, IJsInvoker jsInvoker)
        {
            Initialize((object)webViewWindow, jsInvoker);
        }

        private void Initialize(object webViewCtrl, IJsInvoker jsInvoker)
        {
            _webViewCtrl = webViewCtrl;
            _jsInvoker = jsInvoker;
            _apiManager?.AddApiInvoker(this);
        }

        public bool IsApiCall(Uri apiUri)
        {
            return apiUri.Scheme == Uri.UriSchemeHttps && apiUri.Authority == API_AUTHORITY && apiUri.AbsolutePath == DEFAULT_API_PATH;
        }

        /// <summary>
        /// False when the call is no callpc call or no API takes it.
        /// </summary>
        public bool InvokeApi(Uri apiUri)
        {
            try
            {
                var props = new Dictionary<string, string>();
                foreach (var section in apiUri.Query.TrimStart('?').Split('&'))
                {
                    var pair = section.Split('=', 2);
                    props[pair[0]] = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : "";
                }

                props.TryGetValue("telmeto", out var action);
                props.TryGetValue("funcType", out var funcType);
                props.TryGetValue("funcName", out var funcName);
                props.TryGetValue("req", out var req);
                props.TryGetValue("callbackName", out var callbackName);
                if (!string.Equals(action, DEFAULT_ACTION_NAME, StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(funcType) || string.IsNullOrEmpty(funcName))
                {
                    return false;
                }

                var apiProperty = new ApiProperty
                {
                    ExtMain = GetExtMain(),
                    ApiInvoker = this,
                    JsInvoker = _jsInvoker,
                    Action = action,
                    FuncType = funcType,
                    FuncName = funcName,
                    TafReq = req,
                    CallbackName = callbackName
                };
                return _apiManager != null && _apiManager.InvokeApi(apiProperty);
            }
            catch (Exception e)
            {
                LogHelper.LogError($"Invoke Api Failed! api=>{apiUri}, exception=>{e}");
                return false;
            }
        }

        public bool InvokeApiEx(string apiUri)
        {
            if (!Uri.TryCreate(apiUri, UriKind.Absolute, out var uri) || !IsApiCall(uri))
            {
                return false;
            }
            return InvokeApi(uri);
        }

        public void PushMessage(TopicMessage message)
        {
            InvokeScript(PUSH_MESSAGE_FUNCTION, JsonConvert.SerializeObject(message, Formatting.None, MiniProgramJson.Settings));
        }

        public void OnPushMessage(string messageTopic, object messageContent)
        {
            PushMessage(new TopicMessage { topic = messageTopic, msg = messageContent });
        }

        public void CleanUp()
        {
            CleanListener();
            if (!string.IsNullOrEmpty(_userCardPackageCbName))
            {
                OffOnUserCardPackageUpdate();
            }
            _apiManager?.RemoveApiInvoker(this);
        }

        public IUserAuthorization GetUserAuthorization()
        {
            return _apiManager?.GetUserAuthorization();
        }

        public MidExtQuery.ExtMain GetExtMain()
        {
            return _extMainTypeInfo?.ExtMain;
        }

        public ExtMainTypeInfo GetExtMainTypeInfo()
        {
            return _extMainTypeInfo;
        }

        public void SetCurExtType(string extType)
        {
            _curExtType = extType;
        }

        public string GetCurExtType()
        {
            return _curExtType;
        }

        public void SetInternalID(long internalId)
        {
            _internalId = internalId;
        }

        public long GetInternalID()
        {
            return _internalId;
        }

        public void SetListenLayoutChange(bool bListen, string cbName)
        {
            _listenLayoutChange = bListen;
            _layoutChangeCbName = cbName;
        }

        public bool IsListenLayoutChange()
        {
            return _listenLayoutChange;
        }

        public string LayoutChangeCbName()
        {
            return _layoutChangeCbName;
        }

        public object GetWebViewCtrl()
        {
            return _webViewCtrl;
        }

        public void SetParentCtrl(LayoutMangerCtrl parentCtrl)
        {
            _parentCtrl = parentCtrl;
        }

        public LayoutMangerCtrl GetParentCtrl()
        {
            return _parentCtrl;
        }

        public void OnLocalMessage(string Event, string LocalMessageCallback)
        {
            lock (_localMessageCbs)
            {
                _localMessageCbs[Event] = LocalMessageCallback;
            }
        }

        public void OffLocalMessage(string Event)
        {
            lock (_localMessageCbs)
            {
                _localMessageCbs.Remove(Event);
            }
        }

        /// <summary>
        /// Reaches the page only when it listens to that event.
        /// </summary>
        public void SendLocalMessage(string Event, string message)
        {
            string cbName;
            lock (_localMessageCbs)
            {
                if (!_localMessageCbs.TryGetValue(Event, out cbName))
                {
                    return;
                }
            }
            InvokeCallback(cbName, new { @event = Event, message });
        }

        public bool AddListener(object listener)
        {
            if (!(listener is IMessageListener messageListener) || _listeners.Contains(messageListener) || !messageListener.Initialize(this))
            {
                return false;
            }
            _listeners.Add(messageListener);
            messageListener.StartListen();
            return true;
        }

        public bool RemoveListener(object listener)
        {
            if (!(listener is IMessageListener messageListener) || !_listeners.Remove(messageListener))
            {
                return false;
            }
            messageListener.StopListen();
            return true;
        }

        public void CleanListener()
        {
            foreach (var listener in _listeners)
            {
                listener.StopListen();
            }
            _listeners.Clear();
        }

        public void setMode(string model)
        {
            _mode = model ?? "";
        }

        public string GetMode()
        {
            return _mode;
        }

        public bool IsNoticeMode()
        {
            return string.Equals(_mode, NOTICE_MODE, StringComparison.OrdinalIgnoreCase);
        }

        public void ListenNoticeShow(bool bListen, string cbName)
        {
            _listenNoticeShow = bListen;
            _noticeShowCbName = cbName;
        }

        public bool IsListenNoticeShow()
        {
            return _listenNoticeShow;
        }

        public void ListenNoticeHide(bool bListen, string cbName)
        {
            _listenNoticeHide = bListen;
            _noticeHideCbName = cbName;
        }

        public bool IsListenNoticeHide()
        {
            return _listenNoticeHide;
        }

        public string GetNoticeShowCbName()
        {
            return _noticeShowCbName;
        }

        public string GetNoticeHideCbName()
        {
            return _noticeHideCbName;
        }

        public void CreateAd(string guid, string adUnitId, string action, string adUrls, string lotcode)
        {
            lock (_ads)
            {
                _ads[guid] = Tuple.Create(adUrls, lotcode);
            }
        }

        public bool IsExitsAdInstanceId(string instanceId)
        {
            lock (_ads)
            {
                return instanceId != null && _ads.ContainsKey(instanceId);
            }
        }

        public string getAdUrls(string instanceId)
        {
            lock (_ads)
            {
                return _ads[instanceId].Item1;
            }
        }

        public string getLotcode(string instanceId)
        {
            lock (_ads)
            {
                return _ads[instanceId].Item2;
            }
        }

        public void ListenAdMessage(bool bListen, string cbName)
        {
            _listenAdMessage = bListen;
            _adMessageCbName = cbName;
        }

        public bool IsListenAdMessage()
        {
            return _listenAdMessage;
        }

        public string GetAdMessageCbName()
        {
            return _adMessageCbName;
        }

        public bool IsRegSeiContentChange(int port)
        {
            lock (_seiContentCbs)
            {
                return _seiContentCbs.ContainsKey(port);
            }
        }

        public void OnSeiContentChange(int port, string SeiChangeCallback)
        {
            lock (_seiContentCbs)
            {
                _seiContentCbs[port] = SeiChangeCallback;
            }
        }

        public void OffSeiContentChange(int port)
        {
            lock (_seiContentCbs)
            {
                _seiContentCbs.Remove(port);
            }
        }

        public void InvokeSeiContentChange(int port, string SeiContent)
        {
            string cbName;
            lock (_seiContentCbs)
            {
                if (!_seiContentCbs.TryGetValue(port, out cbName))
                {
                    return;
                }
            }
            InvokeCallback(cbName, new { port, content = SeiContent });
        }

        public bool IsOnNativeCompOffsetChange(string key)
        {
            lock (_nativeCompOffsetCbs)
            {
                return key != null && _nativeCompOffsetCbs.ContainsKey(key);
            }
        }

        public void OnNativeCompOffsetChange(string key, string NativeChangeCallback)
        {
            lock (_nativeCompOffsetCbs)
            {
                _nativeCompOffsetCbs[key] = NativeChangeCallback;
            }
        }

        public void OffNativeCompOffsetChange(string key)
        {
            lock (_nativeCompOffsetCbs)
            {
                _nativeCompOffsetCbs.Remove(key);
            }
        }

        public void InvokeNativeCompOffsetChange(string key, ArrayList nativeOffsetList)
        {
            string cbName;
            lock (_nativeCompOffsetCbs)
            {
                if (key == null || !_nativeCompOffsetCbs.TryGetValue(key, out cbName))
                {
                    return;
                }
            }
            InvokeCallback(cbName, nativeOffsetList);
        }

        public bool IsOnUserCardPackageUpdate()
        {
            return !string.IsNullOrEmpty(_userCardPackageCbName);
        }

        /// <summary>
        /// The package manager subscribes the server for the first page listening.
        /// </summary>
        public void OnUserCardPackageUpdate(string callback)
        {
            _userCardPackageCbName = callback;
            UserCardPackageManager.Instance.Register(this);
        }

        public void OffOnUserCardPackageUpdate()
        {
            _userCardPackageCbName = null;
            UserCardPackageManager.Instance.UnRegister(this);
        }

        public void InvokeUserCardPackageUpdate(ArrayList packageList)
        {
            if (string.IsNullOrEmpty(_userCardPackageCbName))
            {
                return;
            }
            InvokeCallback(_userCardPackageCbName, new { vUserCardItemCountLists = packageList });
        }

        /// <summary>
        /// A page callback gets its data as ClientBaseApi answers: {"res":0,"msg":"","data":...}.
        /// </summary>
        private void InvokeCallback(string cbName, object data)
        {
            if (string.IsNullOrEmpty(cbName))
            {
                return;
            }
            InvokeScript(cbName, JsonConvert.SerializeObject(new { res = 0, msg = "", data }, Formatting.None, MiniProgramJson.Settings));
        }

        private void InvokeScript(string functionName, string arg)
        {
            try
            {
                _jsInvoker?.InvokeScript(functionName, new object[] { arg });
            }
            catch (Exception e)
            {
                LogHelper.LogError($"Invoke Script Failed! function=>{functionName}, exception=>{e}");
            }
        }
    }
}
