/*
 * Shows a report page for a live room in an embedded browser. InitInterruptInfo stores the anchor
 * name, room name and two ids. Window_Loaded turns them into a query string, wraps it through
 * LoginService's web-token call, and navigates ReportBrowser to the result. The window can be
 * dragged by any left press.
 */
using BelvaTra.Login;
using System;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// ReportLiveWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ReportLiveWnd : Window
    {
        private string AnchorName = "";
        private string RoomName = "";
        private long lUid = 0;
        private long lPUid = 0;

        public ReportLiveWnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// Must be called before the window loads, because Window_Loaded reads these fields only
        /// once.
        /// </summary>
        public void InitInterruptInfo(string pName, string roomName, long uid, long puid)
        {
            try
            {
                AnchorName = pName;
                RoomName = roomName;
                lUid = uid;
                lPUid = puid;
            }
            catch(Exception ex)
            {

            }
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove is only valid while the left button is down, hence the state check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch(Exception ex)
            {

            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch(Exception ex)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            { 
                // Both names are URL-encoded as UTF-8. The room name then also has apostrophes
                // turned into %27 and encoder-produced plus signs into %20, so "My Room" becomes
                // "My%20Room".
                string nick = HttpUtility.UrlEncode(AnchorName, Encoding.UTF8);
                string roomName = HttpUtility.UrlEncode(RoomName, Encoding.UTF8);
                roomName = roomName.Replace("'", "%27");
                roomName = roomName.Replace("+", "%20");
                string url = string.Format("https://hd.live-platform.example/pc/ban_anchor/index.html?anchorName={0}&roomName={1}&uid={2}&anchorid={3}", nick, roomName, lUid, lPUid);

                // Navigation happens only when the token call returns a non-empty address. The log
                // records url, not urlToken.
                string urlToken = LoginService.Instance.GetWebTokenUri(url);
                if(!string.IsNullOrEmpty(urlToken))
                {
                    ReportBrowser.Navigate(urlToken, false);
                }
                LogHelper.LogInfo(url);
            }
            catch(Exception ex)
            {

            }
        }
    }
}
