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
            Closed += (s, e) => _webView.Destory();
        }

        public void DoShowWindow()
        {
            if (Msg.ownerWindow != IntPtr.Zero)
                new System.Windows.Interop.WindowInteropHelper(this).Owner = Msg.ownerWindow;
            Show();
            _webView.NavigateUrl(Msg.sJumpUrl);
        }
    }
}
