/*
 * Shows the super-fans page for a room in a draggable window. Initialize stores four ids, and
 * Window_Loaded builds the page URL from them through GetUrl. ContentWebView navigates only when
 * that URL is not empty, and the close button closes the window.
 */
using System.Windows;
using System.Windows.Input;

using Zenterix.MsgBus;

using BelvaTra.Log;

namespace Zenterix.Recharge.SuperFans
{
    /// <summary>
    /// OpenSuperFansWnd.xaml 的交互逻辑
    /// </summary>
    public partial class OpenSuperFansWnd : Window
    {
        private long Puid { get; set; }
        private long Tid { get; set; }
        private long Sid { get; set; }
        private long GameId { get; set; }
        public OpenSuperFansWnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the window loads; otherwise all four ids are still 0 when the URL is
        /// built.
        /// </summary>
        public void Initialize(long puid, long tid, long sid, long gameid)
        {
            try
            {
                this.Puid = puid;
                this.Tid = tid;
                this.Sid = sid;
                this.GameId = gameid;
            }
            catch
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var url = this.GetUrl();
                if (url.Length > 0)
                {
                    this.ContentWebView.Navigate(url);
                }
            }
            catch
            {
            }
        }

        private string GetUrl()
        {
            // Both the test and production templates take the ids in the order Puid, Tid, Sid,
            // GameId.
            var urlTmp = BelvaTra.Kit.Config.Impl.IsInTestEnvironment()
               ? "http://test.hd.live-portal.example/pay_superfans/index.html?anchorUid={0}&channelId={1}&subChannelId={2}&source=pc&gameid={3}"
               : "https://hd.live-portal.example/pay_superfans/index.html?anchorUid={0}&channelId={1}&subChannelId={2}&source=pc&gameid={3}";

            var sUrlTMP = string.Format(urlTmp,
                            Puid,
                            Tid,
                            Sid,
                            GameId);

            // GetWebtokenUri's result is returned as it is; an empty string means Window_Loaded
            // does not navigate.
            return CenterInfo.Instance.GetWebtokenUri(sUrlTMP);
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the window be dragged with the left button.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch
            {
            }
        }
    }
}
