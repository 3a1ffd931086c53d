using System;
using System.Windows;
using SynoTec.ReCharge.Module.Ui;
using VelreNex.WeChatGame;

namespace SynoTec.ReCharge.WeChatGame
{
    /// <summary>
    /// The window of a WeChat mini game ad: its jump page in a browser, owned by the window the
    /// main client names.
    /// </summary>
    public partial class WXGameWnd : Window
    {
        private readonly WebViewAdapterOsr _webView;

        public OpenWXAppletGame Msg { get; private set; }

        public WXGameWnd(OpenWXAppletGame msg)
        {
            Msg = msg;
            InitializeComponent();
            _webView = new WebViewAdapterOsr();
            _webView.AddGridParrent(gdWeb);
            _webView.SetJsObjcet(new WeChatJsObject(this));
            Closed += (s, e) => _webView.Destory();
        }

        public void DoShowWindow()
        {
            if (Msg.ownerWindow != IntPtr.Zero)
                new System.Windows.Interop.WindowInteropHelper(this).Owner = Msg.ownerWindow;
            Show();
            _webView.NavigateUrl(Msg.sJumpUrl);
        }

        /// <summary>The place of the page's ad button, as the page reports it when loaded.</summary>
        public Rect AdButtonRect { get; private set; }

        // The script object (WeChatJsObject) hands the page the configs the message carries.
        public string GetAdInfo() => Msg.sAdvConfig;

        public string GetAmsEventInfo() => Msg.sAmsEventConfig;

        public string GetAppExtraInfo() => Msg.sExtraInfo;

        public void OnPageReady(Rect adButton)
        {
            AdButtonRect = adButton;
            LogHelper.LogInfo("[WXGame] page ready, id:" + Msg.sAdvId + ", ad button:" + adButton);
        }

        // Starting the mini game itself is WeChat's: the page only tells whether it jumped.
        public void JumpWxMiniGame(bool bSuccessed)
        {
            LogHelper.LogInfo("[WXGame] jump mini game, id:" + Msg.sAdvId + ", success:" + bSuccessed);
        }

        public void OnWebLogMsg(string sMsg)
        {
            LogHelper.LogInfo("[WXGame] web:" + sMsg);
        }
    }
}
