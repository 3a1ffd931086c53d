/*
 * Shows a draggable window whose browser control loads a web page at the ban-streamer route.
 * Callers pass anchor, room and channel details to InitInterruptInfo first. When the window's
 * Loaded event fires, those details are URL-encoded into a query string, sent to a test or
 * production host according to FXService.Instance.bDevEnv, and passed through
 * LoginService.Instance.GetWebTokenUri before navigating. Each handler swallows its own
 * exceptions.
 */
using BelvaTra;
using BelvaTra.Login;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.Association.Func;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// InterruptLiveWnd.xaml 的交互逻辑
    /// </summary>
    public partial class InterruptLiveWnd : Window
    {
        public InterruptLiveWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private long _lUid = 0;
        private long _lPUid = 0;
        private long _channelId = 0;
        private long _channelShortId = 0;
        private string _anchorName = "";
        private string _roomName = "";

        /// <summary>
        /// Only stores the values, so call it before showing the window; Window_Loaded reads these
        /// fields once and later changes have no effect.
        /// </summary>
        public void InitInterruptInfo(string pName, string roomName, long uid, long puid, long lChannelId, long lChannelShortId)
        {
            try
            {
                _anchorName = pName;
                _roomName = roomName;
                _lUid = uid;
                _lPUid = puid;
                _channelId = lChannelId;
                _channelShortId = lChannelShortId;
            }
            catch (Exception expCP)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so the state check guards it.
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (Exception expCP)
            {

            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception expCP)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                string strHtmlTxt = HttpUtility.UrlEncode(_anchorName, Encoding.UTF8);
                string strRoomTxt = HttpUtility.UrlEncode(_roomName, Encoding.UTF8);
                // The room name gets extra escaping that the anchor name does not: leftover
                // apostrophes become %27, and the encoder's '+' for spaces becomes %20, so 'My
                // Room' turns into 'My+Room' and then 'My%20Room'; a null name stays null through
                // the null-conditional calls.
                strRoomTxt = strRoomTxt?.Replace("'", "%27");
                strRoomTxt = strRoomTxt?.Replace("+", "%20");

                string strUrl = "";
                // Only the host and scheme differ between the two branches; the query parameters
                // and route are the same.
                if (FXService.Instance.bDevEnv)
                {
                    strUrl = $"http://test.hd.streaming.example/web/owcenter/embed.html?longChannelId={_channelId}&channelId={_channelShortId}&anchorUid={_lPUid}&anchorName={strHtmlTxt}&roomName={strRoomTxt}#/misc/ban-streamer";
                }
                else
                {
                    strUrl = $"https://ow.streaming.example/embed.html?longChannelId={_channelId}&channelId={_channelShortId}&anchorUid={_lPUid}&anchorName={strHtmlTxt}&roomName={strRoomTxt}#/misc/ban-streamer";
                }

                string strLoadUrl = LoginService.Instance.GetWebTokenUri(strUrl);
                // A null or empty result from the token step skips navigation without any message.
                if(!string.IsNullOrEmpty(strLoadUrl))
                {
                    ForbidBrowser.Navigate(strLoadUrl, false);
                }

                // Logs the address from before the token step, whether or not navigation happened.
                LogHelper.LogInfo(strUrl);
            }
            catch (Exception expCP)
            {
            }
        }

        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

    }
}
