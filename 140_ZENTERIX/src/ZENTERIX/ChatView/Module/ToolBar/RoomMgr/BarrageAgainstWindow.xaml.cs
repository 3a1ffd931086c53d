/*
 * Dialog a room manager uses either to mute a user over a chat message or to report that message,
 * chosen by the model value passed to Initialize. Window_Loaded fills the text, and in report mode
 * it retitles the window and hides the duration choices; the forever option shows only for a super
 * manager. OK sends either ReqMuteRoomUserAsync with EMA_MuteSpeak or ReqAgainst, then closes at
 * once without waiting for a result.
 */
using BelvaTra;
using BelvaTra.MsgBox;
using Zenterix.ChatView.UI;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.ToolBar.RoomMgr
{
    /// <summary>
    /// 房间管理员发送的消息对话框
    /// </summary>
    public partial class BarrageAgainstWindow : Window
    {
        //被封人的UID、昵称及发言内容
        private long ForbidUid;
        /// <summary>
        /// A value of 0 means mute, and any other value means report.
        /// </summary>
        private int ShowModel;
        private bool IsSupperMgr;
        private string ForbidNick = "";
        private string SpeakContent = "";
        //封禁时长（秒）
        private int ForbidTime = 1800;
        public BarrageAgainstWindow() { InitializeComponent(); }
        //外部初始化设置，model为0时封禁，否则举报
        public void Initialize(long uid, string nick, string speak, int model, bool supperMgr = false) 
        {
            try
            {
                // Must be called before the window loads, because Window_Loaded reads these fields
                // only once.
                this.ForbidUid = uid;
                this.ForbidNick = nick;
                this.SpeakContent = speak;
                this.ShowModel = model;
                this.IsSupperMgr = supperMgr;
            }
            catch { }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.FirstNickTB.Text = ForbidNick + ":";
                this.SpeakTB.Text = this.SpeakContent;

                if (ShowModel != 0)//举报消息
                {
                    this.TitleLabel.Content = "举报弹幕";
                    this.TimeLabel.Visibility = Visibility.Collapsed;
                    this.RadioLayout.Visibility = Visibility.Collapsed;
                }

                //永久封禁，进入时做权限处理
                ForeverRadio.Visibility = IsSupperMgr ? Visibility.Visible : Visibility.Collapsed;
            }
            catch { }
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch { }
        }
        private void FobidTimeRadio_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                ImageTextRadio radio = sender as ImageTextRadio;
                if (radio == null) { return; }

                // The same mapping as the blacklist dialog, plus ForeverRadio at ten 365-day
                // years, which is 315360000 seconds and still fits in an int.
                if (radio.Name == "FiveMinRadio"){
                    ForbidTime = 300;
                }
                else if (radio.Name == "ThirtMinRadio")
                {
                    ForbidTime = 1800;
                }
                else if (radio.Name == "OneDayRadio")
                {
                    ForbidTime = 60 * 60 * 24;
                }
                else if (radio.Name == "SevenDayRadio")
                {
                    ForbidTime = 60 * 60 * 24 * 7;
                }
                else if (radio.Name == "OneYearRadio")
                {
                    ForbidTime = 60 * 60 * 24 * 365;
                }
                else if (radio.Name == "ForeverRadio")
                {
                    ForbidTime = 60 * 60 * 24 * 365 * 10;
                }
            }
            catch { }
        }
        //确定发送消息进行封禁&举报操作
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A mute always uses reason code 1 with no text, while the report path ignores
                // ForbidTime.
                if (ShowModel == 0)
                {
                    ToolBarVM.Instance.ReqMuteRoomUserAsync(ForbidUid, SpeakContent, ForbidTime, ZENTERIX.EMutedAction.EMA_MuteSpeak, 1, "");
                }
                else
                {
                    ToolBarVM.Instance.ReqAgainst(ForbidUid, ForbidNick, SpeakContent);
                }
                // The window closes right after sending, in both modes.
                this.Close();
            }
            catch { }
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch { }
        }
    }
}
