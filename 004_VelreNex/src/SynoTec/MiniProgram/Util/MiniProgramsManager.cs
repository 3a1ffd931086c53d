using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using BelvaTra.UI;
using BelvaTra.WebViewProxy.UI.FloatControls;
using MidExtQuery;
using SynoTec.MiniProgram.Api.Manager;
using SynoTec.MiniProgram.Api.Message;
using SynoTec.MiniProgram.Ext;
using SynoTec.Model;
using VelreNex.Applet;
using Wup;
using Zenterix.AppletLiveProxy.MiniProgram.Ui;

namespace SynoTec.MiniProgram.Util
{
    /// <summary>
    /// The mini program runtime of this process, one shared instance through TheManager: it makes
    /// the pages' API invokers, runs the inner applets the main client asks for (MiniProgramInnerRpcManager),
    /// routes their input and local messages, opens the activity (RenraVel) web windows and keeps the
    /// main client's DPI from its sync window updates.
    /// </summary>
    class MiniProgramsManager
    {
        public static MiniProgramsManager TheManager = new MiniProgramsManager();

        private const string PC_INNER_EXT_TYPE = "pc_inner";

        private readonly MiniProgramApiManager _apiManager = new MiniProgramApiManager();
        private readonly MiniProgramInnerRpcManager _innerRpcManager = new MiniProgramInnerRpcManager();
        // The mini programs whose pages this process made, by uuid: an inner applet is opened by uuid only.
        private readonly Dictionary<string, ExtMain> _knownExts = new Dictionary<string, ExtMain>();
        private readonly Dictionary<string, FloatWebViewRenraVelWin> _renraVelWins = new Dictionary<string, FloatWebViewRenraVelWin>();
        private double _mainProcessDpi = 1.0;

        public IApiInvoker GetNewMiniProgramApiInvoker(ExtMainTypeInfo extMainType)
        {
            var extMain = extMainType?.ExtMain;
            if (!string.IsNullOrEmpty(extMain?.extUuid))
            {
                lock (_knownExts)
                {
                    _knownExts[extMain.extUuid] = extMain;
                }
            }
            return new MiniProgramApiInvoker(_apiManager, extMainType);
        }

        public double GetMainProcessDpi()
        {
            return _mainProcessDpi;
        }

        public void RouteRpcMsg(RpcControlMsg rpcMsg)
        {
            Helper.InvokeOnUIAsync(() => _innerRpcManager.RouteRpcMsg(rpcMsg));
        }

        /// <summary>
        /// The main client's sync window updates carry its DPI while the window shows (a hidden one sends 0).
        /// </summary>
        public void RouteSyncWinMsg(RpcSyncWindowMsg msg)
        {
            if (msg?.vData == null || msg.iMsgType != (int)RpcSyncWindowMsgType.UpdataSyncWindow)
            {
                return;
            }
            var args = WupHelper.ByteToResp<UpdataPostionSyncWinsArgs>(msg.vData.ToArray());
            if (args != null && args.iVisible != 0 && args.dDpi > 0)
            {
                _mainProcessDpi = args.dDpi;
            }
        }

        /// <summary>
        /// An applet already running gets the "activated" topic with the caller's parameter.
        /// </summary>
        public void OnOpenApplet(OpenApplet msg)
        {
            if (msg == null)
            {
                return;
            }
            Helper.InvokeOnUIAsync(() => _innerRpcManager.SendEvent(msg.extUuid, invoker =>
            {
                invoker?.PushMessage(new TopicMessage { topic = "activated", msg = msg.activatedParam });
            }));
        }

        /// <summary>
        /// Runs the mini program's pc_inner endpoint under the caller's guid; a mini program this
        /// process never saw has no endpoint to run.
        /// </summary>
        public void OnOpenInnerApplet(OpenInnerApplet msg)
        {
            if (msg == null)
            {
                return;
            }
            ExtMain extMain;
            lock (_knownExts)
            {
                _knownExts.TryGetValue(msg.extUuid ?? "", out extMain);
            }
            var endpoint = extMain?.extVersionDetail?.extEndpoints?.FirstOrDefault(e => e.extType == PC_INNER_EXT_TYPE);
            if (endpoint == null)
            {
                LogHelper.LogError($"OpenInnerApplet no pc_inner endpoint, uuid:{msg.extUuid}");
                return;
            }
            var extMainType = new ExtMainTypeInfo { ExtMain = extMain, ExtEndpoint = endpoint, ExtType = PC_INNER_EXT_TYPE };
            Helper.InvokeOnUIAsync(() => _innerRpcManager.CreateAndRunView(extMainType, msg.innerGuid, msg.arguments));
        }

        public void OnCloseInnerApplet(CloseInnerApplet msg)
        {
            if (msg != null)
            {
                _innerRpcManager.CloseInner(msg.innerGuid);
            }
        }

        public void SendLocalMessage(AppletSendLocalMessage msg)
        {
            if (msg != null)
            {
                Helper.InvokeOnUIAsync(() => _innerRpcManager.SendLocalMessage(msg));
            }
        }

        /// <summary>
        /// One window per url, owned by the caller's window; a token url is asked of the main client first.
        /// </summary>
        public void OnOpenRenraVelWeb(OpenRenraVelWeb msg)
        {
            if (string.IsNullOrEmpty(msg?.sUrl))
            {
                return;
            }
            Helper.InvokeOnUIAsync(() =>
            {
                if (_renraVelWins.TryGetValue(msg.sUrl, out var opened))
                {
                    opened.Activate();
                    return;
                }
                var win = new FloatWebViewRenraVelWin();
                if (msg.iWidth > 0 && msg.iHeight > 0)
                {
                    win.Width = msg.iWidth;
                    win.Height = msg.iHeight;
                }
                new WindowInteropHelper(win).Owner = msg.ownerWindow;
                win.Closed += (s, e) => _renraVelWins.Remove(msg.sUrl);
                _renraVelWins[msg.sUrl] = win;
                win.Show();
                if (msg.bUseToken)
                {
                    BussinessProxy.RequestWebTokenUrl(msg.sUrl, win, (uid, url, context) =>
                        Helper.InvokeOnUIAsync(() => (context as FloatWebViewRenraVelWin)?.Navigate(url)));
                }
                else
                {
                    win.Navigate(msg.sUrl);
                }
            });
        }

        public void CloseRenraVelWeb(CloseRenraVelWeb msg)
        {
            if (string.IsNullOrEmpty(msg?.sUrl))
            {
                return;
            }
            Helper.InvokeOnUIAsync(() =>
            {
                if (_renraVelWins.TryGetValue(msg.sUrl, out var win))
                {
                    win.Close();
                }
            });
        }

        /// <summary>
        /// Called on the UI thread before the process exits.
        /// </summary>
        public void CleanUp()
        {
            _innerRpcManager.CleanUp();
            foreach (var win in _renraVelWins.Values.ToList())
            {
                win.Close();
            }
            UserCardPackageManager.Instance.CleanUp();
        }
    }
}
