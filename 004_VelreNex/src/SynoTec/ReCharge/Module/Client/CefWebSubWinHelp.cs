using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using BelvaTra.UI;
using SynoTec.MiniProgram.Layout;
using VelreNex.Applet;
using VelreNex.NORRORIA;
using Wup;
using Wup.Jce;

namespace SynoTec.ReCharge.Module.Client
{
    /// <summary>
    /// The web views the main client asks this process to open (OpenWebViewReq, by guid): each is
    /// a borderless window holding an off-screen browser, whose handle goes back in an
    /// OpenWebViewRsp. The main client drives it with RpcControlMsg (WebControlMessageType) and hears
    /// its title, address, load and close on kSecPackTypeAppletWebViewMsg.
    /// </summary>
    public class CefWebSubWinHelp
    {
        private static readonly Lazy<CefWebSubWinHelp> lazyInstance = new Lazy<CefWebSubWinHelp>(() => new CefWebSubWinHelp());
        public static CefWebSubWinHelp Instance => lazyInstance.Value;

        private class SubWin
        {
            public OpenWebViewReq req;
            public Window wnd;
            public WebViewCefSharpOsr view;
        }

        private readonly Dictionary<string, SubWin> _wins = new Dictionary<string, SubWin>();

        public void ShowWebView(OpenWebViewReq req)
        {
            if (req == null || string.IsNullOrEmpty(req.guid))
                return;
            Helper.InvokeOnUIAsync(() =>
            {
                var rsp = new OpenWebViewRsp { guid = req.guid };
                try
                {
                    CloseWin(req.guid);
                    var view = new WebViewCefSharpOsr();
                    var wnd = new Window
                    {
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        ShowInTaskbar = false,
                        ShowActivated = false,
                        Width = req.iWidth,
                        Height = req.iHeight,
                        Content = view
                    };
                    var helper = new WindowInteropHelper(wnd);
                    if (req.ownHandel != 0)
                        helper.Owner = new IntPtr(req.ownHandel);
                    var guid = req.guid;
                    view.TitleChanged = (title) => SendEvent(guid, WebControlMessageType.TitleChanged, new CommandRpcArgs { sGuid = guid, sExt = title ?? "" });
                    view.AddressChanged = (url) => SendEvent(guid, WebControlMessageType.UrlsChanged, new CommandRpcArgs { sGuid = guid, sExt = url ?? "" });
                    view.CefLoadError = (code, text) => SendEvent(guid, WebControlMessageType.LoadingError, new CommandRpcArgs { sGuid = guid, sExt = text ?? "" });
                    view.AddJsCloseEvent((o) => SendEvent(guid, WebControlMessageType.DoCloseWebsite, new CommandRpcArgs { sGuid = guid, sExt = o?.ToString() ?? "" }));
                    view.AddJsChangeSizeEvent((w, h) => SendEvent(guid, WebControlMessageType.DoSizeChange, new ResizeEventArgs { iWidth = w, iHeight = h }));
                    lock (_wins)
                    {
                        _wins[guid] = new SubWin { req = req, wnd = wnd, view = view };
                    }
                    wnd.Show();
                    view.Create();
                    view.Navigate(req.sUrl, req.bUseToken);
                    rsp.bLoadSuccend = true;
                    rsp.wndHandle = helper.Handle;
                }
                catch (Exception ex)
                {
                    rsp.bLoadSuccend = false;
                    rsp.sReserve = ex.Message;
                    LogHelper.LogError("ShowWebView exception: " + ex.Message);
                }
                AppletClient.Instance.SendToServer(rsp, PrimaryPackType.kSecPackTypeApplet);
            });
        }

        public void CloseWebView(CloseWebViewReq req)
        {
            if (req == null)
                return;
            Helper.InvokeOnUIAsync(() => CloseWin(req.guid));
        }

        /// <summary>
        /// The login changed: the open pages load again, with the new login's token.
        /// </summary>
        public void OnLoginStateChangeNotcie()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                List<SubWin> wins;
                lock (_wins)
                {
                    wins = _wins.Values.ToList();
                }
                foreach (var win in wins)
                {
                    win.view.Navigate(win.req.sUrl, win.req.bUseToken);
                }
            });
        }

        public void RouteRpcControlMsg(RpcControlMsg msg)
        {
            SubWin win;
            lock (_wins)
            {
                _wins.TryGetValue(msg.sGuid ?? "", out win);
            }
            if (win == null || msg.vData == null)
                return;
            var data = msg.vData.ToArray();
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    switch ((WebControlMessageType)msg.iMsgType)
                    {
                        case WebControlMessageType.OpenUrl:
                            var open = WupHelper.ByteToResp<OpenUrlArgs>(data);
                            win.req.sUrl = open.sUrl;
                            win.view.Navigate(open.sUrl, open.bUseToken);
                            break;
                        case WebControlMessageType.Refresh:
                            win.view.Refresh();
                            break;
                        case WebControlMessageType.Back:
                            win.view.Back();
                            break;
                        case WebControlMessageType.Forward:
                            win.view.Forward();
                            break;
                        case WebControlMessageType.ShowDevTools:
                            win.view.ShowDevTools();
                            break;
                        case WebControlMessageType.Destory:
                            CloseWin(msg.sGuid);
                            break;
                        case WebControlMessageType.CallH5Sdk:
                            var call = WupHelper.ByteToResp<CommandCallH5SdkArgs>(data);
                            win.view.InvokeScript(call.sFunName, new object[] { call.sParams });
                            break;
                        case WebControlMessageType.KeyDownEvent:
                            var down = WupHelper.ByteToResp<RpcKeyEventArgs>(data);
                            win.view.SendKeyDownEvent(down.iVirtualKey, down.iFlags, down.bSystemKey);
                            break;
                        case WebControlMessageType.KeyUpEvent:
                            var up = WupHelper.ByteToResp<RpcKeyEventArgs>(data);
                            win.view.SendKeyUpEvent(up.iVirtualKey, up.iFlags, up.bSystemKey);
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("RouteRpcControlMsg exception: " + ex.Message);
                }
            });
        }

        private void CloseWin(string guid)
        {
            SubWin win;
            lock (_wins)
            {
                if (!_wins.TryGetValue(guid ?? "", out win))
                    return;
                _wins.Remove(guid);
            }
            win.view.Destroy();
            win.wnd.Close();
        }

        private void SendEvent(string guid, WebControlMessageType type, JceStruct args)
        {
            AppletClient.Instance.SendToServer(new RpcControlMsg
            {
                sGuid = guid,
                iMsgType = (int)type,
                vData = WupHelper.RespToBytes(args).ToList()
            }, PrimaryPackType.kSecPackTypeAppletWebViewMsg);
        }
    }
}
