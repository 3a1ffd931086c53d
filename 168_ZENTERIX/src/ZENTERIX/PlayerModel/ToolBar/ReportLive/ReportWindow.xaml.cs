/*
 * A borderless dialog that shows a web report page about the current room's presenter.
 * ShowReportWnd reads the user and room details from CenterInfo, stores them through
 * InitReportWnd, and then opens the window modally over the main window. Window_Loaded builds the
 * query URL from those stored values and navigates the reportWeb browser to it. The values must
 * therefore be set before the window loads. Every method swallows all exceptions, so a failure
 * leaves the page blank or the dialog unshown without any error.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using BelvaTra.Kit;
using BelvaTra.UILibrary.Helper;
using BelvaTra.LocalStorage;
using Zenterix.MsgBus;



namespace Zenterix.PlayerModel.ToolBar.ReportLive
{
    /// <summary>
    /// ReportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReportWindow : Window
    {
        /*
         * uid：登录用户ID
         *pid：被举报主播ID
         *pNick：被举报主播昵称
         *room: 被举报主播的直播间
         *gid： 当前被举报主播的游戏分类
        */
#region  Property
        //登录用户ID
        long UId { set; get; } = 0;

        //被举报子播ID
        long PId { set; get; } = 0;

        //被举报主播昵称
        string PNickName { set; get; } = "";

        //被举报主播的直播间     
        string LiveDes { set; get; } = "";
        /// <summary>
        /// Current game category of the reported presenter, sent as the gid parameter.
        /// </summary>
        int GameId { set; get; } = 0;
#endregion

        public ReportWindow()
        {
            this.InitializeComponent();
        }

        public void InitReportWnd(long uid,long pid, string pNick, string liveDes,int gameId)
        {
            try
            {
                UId = uid;
                PId = pid;
                PNickName = pNick;
                LiveDes = liveDes;
                GameId = gameId;
            }
            catch (Exception  )
            {
            }
        }

        /// <summary>
        /// OnMouseLeftButtonDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so it is only called while the
                // button is pressed.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    base.DragMove();    //窗体拖放
                }
            }
            catch (Exception  )
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close(); ;
            }
            catch (Exception  )
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // A zero or negative user or presenter id returns before navigation and leaves the
                // browser empty.
                if (UId <= 0 || PId <= 0)
                    return;   

                string url = "https://www.live-report.example/act/liveRoomReport/?";

                if (Config.Impl.IsInTestEnvironment())
                {
                    url = "http://test.www.live-report.example/act/liveRoomReport/?";
                }
                
                // The nickname and description can contain spaces, non-ASCII text or '&', which
                // would break the query string, so both are encoded as UTF-8.
                string strNick = System.Web.HttpUtility.UrlEncode(PNickName, Encoding.UTF8);
                string strLiveDes = System.Web.HttpUtility.UrlEncode(LiveDes, Encoding.UTF8);

                // For example, uid 5, pid 7, nick "a b" and gid 3 give
                // "...?uid=5&pid=7&from=pcclient&pNick=a+b&room=...&gid=3".
                url += String.Format("uid={0}&pid={1}&from=pcclient&pNick={2}&room={3}&gid={4}",UId,PId,strNick,strLiveDes,GameId);
                // The token step may return an empty string, so navigation only happens when the
                // result is non-empty.
                url = CenterInfo.Instance.GetWebtokenUri(url);
                if(url.Length>0)
                  this.reportWeb.Navigate(new Uri(url));
            }
            catch (Exception  )
            {
            }
        }

        public void ShowReportWnd()
        {
            try
            {
                // When no user is logged in, it returns without showing the dialog.
                if(!CenterInfo.Instance.UserInfo.bLogined)
                    return;

                long uid = CenterInfo.Instance.UserId(false).lUid;
                long pid = CenterInfo.Instance.lRoomPid;
                string nick;
                if (MsgBus.UPWork.ActivityWork.curRoomType == MsgBus.Model.RoomInfo.RoomType.VoiceChannel)
                    nick = CenterInfo.Instance.UserInfo.sNick; //语音频道显示自己的昵称
                else
                    nick = CenterInfo.Instance.sRoomPresenterNick;

                string liveDes = CenterInfo.Instance.sRoomLiveDesc;
                int gameId = CenterInfo.Instance.iRoomGameID;

                // Must run before ShowDialog, because loading the window reads these stored
                // values.
                InitReportWnd(uid, pid, nick, liveDes,gameId);

                this.Owner = System.Windows.Application.Current.MainWindow;
                // Blocks until the dialog is closed; owning it by the main window keeps it above
                // that window.
                this.ShowDialog();
            }
            catch (Exception  )
            {
            }
        }
    }
}
