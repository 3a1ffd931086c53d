using System;
using System.Collections.Generic;
using System.Linq;
using VelreNex.Applet;
using VelreNex.NORRORIA;
using Wup;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    /// <summary>
    /// The web views this process has asked SynoTec.exe to open, by guid. The client's answers and
    /// events come back through AppletService and reach the callbacks of each view's WebviewInfo.
    /// </summary>
    public class CefViewHelp
    {
        public static CefViewHelp Instance => lazyInstance.Value;

        private Dictionary<string, WebviewInfo> _webViews = new Dictionary<string, WebviewInfo>();

        public void InsertWebView(WebviewInfo wi)
        {
            lock (_webViews)
            {
                _webViews[wi.guid] = wi;
            }
        }

        public bool IsRuning(string guid)
        {
            return GetWebView(guid) != null;
        }

        public WebviewInfo GetWebView(string guid)
        {
            lock (_webViews)
            {
                WebviewInfo wi;
                _webViews.TryGetValue(guid ?? "", out wi);
                return wi;
            }
        }

        /// <summary>
        /// Registers the view and asks the client to open it; the window handle arrives later in
        /// an OpenWebViewRsp. The start parameters are joined to the address as Navigate joins them.
        /// </summary>
        public void ShowWebView(WebviewInfo wi)
        {
            InsertWebView(wi);
            string urls = wi.urls;
            if (!string.IsNullOrEmpty(wi.param))
            {
                if (urls.IndexOf("?") == -1)
                {
                    urls = urls + "?";
                }
                urls = urls + "&" + wi.param;
            }
            OpenWebViewReq req = new OpenWebViewReq
            {
                guid = wi.guid,
                sUrl = urls,
                iWidth = wi.wndWidth,
                iHeight = wi.wndHeight,
                ownHandel = wi.ownPtr,
                iTemple = wi.iTemple,
                bUseToken = wi.bUseToken
            };
            AppletService.Instance.ToSendClient(req, PrimaryPackType.kSecPackTypeApplet, false);
        }

        public void CloseWebView(string guid)
        {
            lock (_webViews)
            {
                _webViews.Remove(guid);
            }
            AppletService.Instance.ToSendClient(new CloseWebViewReq { guid = guid }, PrimaryPackType.kSecPackTypeApplet, false);
        }

        public void UpdataWebInfo(string guid, string urls, string param, bool useToken)
        {
            var wi = GetWebView(guid);
            if (wi == null)
            {
                return;
            }
            wi.urls = urls;
            wi.param = param;
            wi.bUseToken = useToken;
        }

        public void OnOpenWebViewRsp(OpenWebViewRsp rsp)
        {
            var wi = GetWebView(rsp.guid);
            if (wi == null)
            {
                return;
            }
            if (rsp.bLoadSuccend)
            {
                wi.actCreateSuccend?.Invoke(rsp.wndHandle.ToInt32());
            }
            else
            {
                wi.actOnLoadingError?.Invoke(rsp.sReserve);
            }
        }

        /// <summary>
        /// An event of one view (kSecPackTypeAppletWebViewMsg); views closed meanwhile are skipped.
        /// </summary>
        public void RouteWebViewMsg(RpcControlMsg msg)
        {
            var wi = GetWebView(msg.sGuid);
            if (wi == null || msg.vData == null)
            {
                return;
            }
            byte[] data = msg.vData.ToArray();
            switch ((WebControlMessageType)msg.iMsgType)
            {
                case WebControlMessageType.TitleChanged:
                    wi.actOnTitleChanged?.Invoke(WupHelper.ByteToResp<CommandRpcArgs>(data).sExt);
                    break;
                case WebControlMessageType.UrlsChanged:
                    wi.actOnUrlsChanged?.Invoke(WupHelper.ByteToResp<CommandRpcArgs>(data).sExt);
                    break;
                case WebControlMessageType.DocumentReady:
                    wi.actOnDocumentReady?.Invoke(WupHelper.ByteToResp<CommandRpcArgs>(data).sExt);
                    break;
                case WebControlMessageType.LoadingError:
                    wi.actOnLoadingError?.Invoke(WupHelper.ByteToResp<CommandRpcArgs>(data).sExt);
                    break;
                case WebControlMessageType.LoadStateChange:
                    wi.actLoadStateChanged?.Invoke(WupHelper.ByteToResp<CommandLoadStateChangeArgs>(data).LoadState);
                    break;
                case WebControlMessageType.CursorChanged:
                    wi.actOnCursorChanged?.Invoke(WupHelper.ByteToResp<CursorChangedArgs>(data).iCursorType);
                    break;
                case WebControlMessageType.DoSizeChange:
                    var size = WupHelper.ByteToResp<ResizeEventArgs>(data);
                    wi.actDoSizeChange?.Invoke(size.iWidth, size.iHeight);
                    break;
                case WebControlMessageType.DoCloseWebsite:
                    wi.actDoClose?.Invoke(WupHelper.ByteToResp<CommandRpcArgs>(data).sExt);
                    break;
                case WebControlMessageType.DoWebsiteActive:
                    wi.ActOnWebsiteActive?.Invoke(0);
                    break;
                case WebControlMessageType.DoWebsiteH5Notice:
                    var notice = WupHelper.ByteToResp<CommandRpcArgs>(data);
                    wi.ActOnWebsiteNotice?.Invoke(notice.sCommand, notice.sExt);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The client process went away with every browser in it: each open view hears of the crash.
        /// </summary>
        public void OnClientLost(int crashCount)
        {
            List<WebviewInfo> views;
            lock (_webViews)
            {
                views = _webViews.Values.ToList();
            }
            foreach (var wi in views)
            {
                wi.ActOnCrash?.Invoke(crashCount);
            }
        }

        private static readonly Lazy<CefViewHelp> lazyInstance = new Lazy<CefViewHelp>();
    }
}
