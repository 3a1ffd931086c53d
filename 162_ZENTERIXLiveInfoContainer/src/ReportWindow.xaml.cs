/*
 * Hosts a web page for reporting a live room in a draggable modal window. ShowReportWnd gathers
 * user, room and presenter details from CenterInfo and LiveInfoVM, stores them through
 * InitReportWnd and shows the dialog. The Loaded handler then builds the report address from those
 * fields and navigates the embedded web view to it, so InitReportWnd has to run before the window
 * loads.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MsgBus;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.UiComponent.WebView;
using System.Web;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// ReportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReportWindow : Window
    {
        private long UId { get; set; }
        private long PId { get; set; }
        private string PNickName { get; set; } = "";
        private string LiveDes { get; set; } = "";
        private int GameId { get; set; }

        public ReportWindow()
        {            
            InitializeComponent();
        }
        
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
            catch(Exception ex)
            { }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            { }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            { }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a positive user id and presenter id, the web view is left blank.
                if(UId <= 0 || PId <= 0)
                {
                    return;
                }

                string url = "https://events.example/web/live-room-expose/?";
                if (Impl.IsTestEnviroment())
                {
                    url = "http://test-events.example/web/live-room-expose/?";
                }
                // Nickname and description are URL-encoded as UTF-8, because spaces, ampersands or
                // non-ASCII text in them would otherwise break the query string.
                string title = HttpUtility.UrlEncode(PNickName, Encoding.UTF8);
                string liveDes = HttpUtility.UrlEncode(LiveDes, Encoding.UTF8);
                // A room source type other than 10 counts as having video; livestatus is 0 while
                // the room is live and 1 otherwise.
                bool bHasVideo = (CenterInfo.Instance().iRoomSourceType != 10) ? true : false;
                int iLiveStatus = (CenterInfo.Instance().bRoomLiving == true) ? 0 : 1;
                url += $"uid={UId}&pid={PId}&from=pcclient&pNick={title}&room={liveDes}&gid={GameId}&hasVideo={bHasVideo}&livestatus={iLiveStatus}";
                // The query is passed through GetWebtokenUri, and an empty result skips
                // navigation.
                string murl = CenterInfo.Instance().GetWebtokenUri(url);
                if (!murl.Equals(""))
                {
                    reportWeb.Navigate(murl);
                }
            }
            catch { }
        }

        public void ShowReportWnd()
        {
            try
            {
                // Nothing is shown for a user who is not logged in.
                if(!CenterInfo.Instance().bLogined){
                    return;
                }

                long lUid = CenterInfo.Instance().UserId(false).lUid;
                long lPid = CenterInfo.Instance().lRoomPid;
                // When CenterInfo.bAnchorWork is set, the name and description come from
                // CenterInfo; otherwise they come from LiveInfoVM.
                string sPNick = CenterInfo.Instance().bAnchorWork ? CenterInfo.Instance().GetUserName() : LiveInfoVM.Instance().sNick;
                string sLiveDes = CenterInfo.Instance().bAnchorWork ? CenterInfo.Instance().sLiveDesc : LiveInfoVM.Instance().sLiveDesc;
                int iGameId = CenterInfo.Instance().iRoomGameID;
                this.InitReportWnd(lUid, lPid, sPNick, sLiveDes, iGameId);

                // The window is owned by the main window and shown with ShowDialog, which blocks
                // until it is closed.
                this.Owner = Application.Current.MainWindow;
                this.ShowDialog();
            }
            catch
            { }
        }
    }
}
