/*
 * Draggable window that shows a report page in its reportWeb browser. A caller stores the two user
 * ids, the presenter nickname, the room description and the game id through InitReportWnd.
 * Window_Loaded then builds a query string from those values and navigates the browser to it. It
 * switches to a test host when the network layer reports a test environment. InitReportWnd has to
 * run before the window loads, because Window_Loaded reads the stored values only once.
 */
using static Zenterix.MessageBus.NetImpl;
using System;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Input;
using Zenterix.Utility.DebugInfo;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// Interaction logic for ReportWindow.xaml
    /// </summary>
    public partial class ReportWindow : Window
    {
        /// <summary>
        /// 被举报人uid
        /// </summary>
        private long UId { get; set; }
        /// <summary>
        /// 举报人uid
        /// </summary>
        private long PId { get; set; }
        /// <summary>
        /// 主播昵称
        /// </summary>
        private string PNickName { get; set; } = "";
        /// <summary>
        /// 直播间描述
        /// </summary>
        private string LiveDes { get; set; } = "";
        /// <summary>
        /// Sent as the gid query parameter.
        /// </summary>
        private int GameId { get; set; }

        public ReportWindow()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// 显示举报窗口
        /// </summary>
        public void InitReportWnd(long uid, long pid, string pNick, string liveDes, int gameId)
        {
            try
            {
                UId = uid;
                PId = pid;
                PNickName = pNick;
                LiveDes = liveDes;
                GameId = gameId;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 鼠标左键按下
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                var status = e.ButtonState;
                // DragMove only works while the left button is down, so it is called only for the
                // Pressed state.
                if (status == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            { }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both ids must be positive; otherwise the browser is left blank.
                if (UId <= 0 || PId <= 0)
                {
                    return;
                }

                var webUrl = "https://www.streamsite.example/act/liveRoomReport/?";
                if (MessageBus.NetImpl.Impl.IsTestEnviroment())
                {
                    webUrl = "http://test.www.streamsite.example/act/liveRoomReport/?";
                }


                // Encoding stops nicknames or descriptions that contain &, = or non-ASCII text
                // from splitting the query; for example, a nickname a&b becomes a%26b.
                string nick = HttpUtility.UrlEncode(PNickName, Encoding.UTF8);
                string des = HttpUtility.UrlEncode(LiveDes, Encoding.UTF8);
                webUrl += string.Format("uid={0}&pid={1}&from=pcclient&pNick={2}&room={3}&gid={4}", UId, PId, nick, des, GameId);

                if (webUrl.Length > 0)
                {
                    this.reportWeb.Navigate(new Uri(webUrl));
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
    }
}
