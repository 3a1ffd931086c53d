/*
 * Dialog a room manager uses to act on a user over a chat message, either by blacklisting or by a
 * timed mute, as the caller chooses. The caller creates the window and passes the target through
 * Initialize before it loads. Window_Loaded then fills the nickname and message fields and the
 * four-item reason list, and subscribes to ToolBarVM.MuteUserEvent. OK sends the request through
 * ToolBarVM.ReqMuteRoomUserAsync with the selected duration and reason. The window stays open
 * until MuteUserEvent fires, and Unloaded drops that subscription.
 */
using BelvaTra.MsgBox;
using Zenterix.ChatView.UI;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ChatView.Module.ToolBar.RoomMgr
{
    /// <summary>
    /// 房间管理员发送的消息封人对话框
    /// </summary>
    public partial class AddToBlackListWnd : Window
    {
        //被禁人的UID、昵称及发言内容
        private long ForbidUid;
        private string ForbidNick = "";
        private string SpeakContent = "";

        //封禁操作，AddBlackList为拉黑（一直存在），MuteSpeak为封禁（封禁到有效时间）
        private int ForbidTime = 1800;
        /// <summary>
        /// This action applies only until Initialize replaces it with the caller's choice.
        /// ForbidTime above is in seconds, defaults to thirty minutes and changes only through the
        /// duration radios.
        /// </summary>
        private ZENTERIX.EMutedAction MutedAction = ZENTERIX.EMutedAction.EMA_AddBlackList;

        //封人原因
        ObservableCollection<string> ReasonList = new ObservableCollection<string>();

        public AddToBlackListWnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
        //外部初始化设置
        public void Initialize(long uid, string nick, string speak, ZENTERIX.EMutedAction type)
        {
            try
            {
                // Must run before the window loads, because Window_Loaded copies these fields into
                // the text blocks only once.
                this.ForbidUid = uid;
                this.ForbidNick = nick;
                this.SpeakContent = speak;
                this.MutedAction = type;
            }
            catch { }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.FirstNickTB.Text = ForbidNick;
                this.SpeakNickTB.Text = this.ForbidNick;
                this.SpeakTB.Text = this.SpeakContent;

                // Order matters: OkButton_Click sends SelectedIndex + 1, so these map to reason
                // codes 1 to 4, and the fourth is the free-text reason.
                this.ReasonList.Add("恶意刷屏");
                this.ReasonList.Add("谩骂");
                this.ReasonList.Add("刷广告");
                this.ReasonList.Add("其他原因");

                ReasonCbx.ItemsSource = ReasonList;

                // The window closes itself when ToolBarVM raises MuteUserEvent, and
                // Window_Unloaded removes this handler again so a closed window is not left
                // subscribed.
                ToolBarVM.Instance.MuteUserEvent += this.AddToBlackListWnd_MuteUserEvent;
            }
            catch { }
        }

        //当前窗口被关闭调用一次
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ToolBarVM.Instance.MuteUserEvent -= this.AddToBlackListWnd_MuteUserEvent;
            }
            catch { }
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // Lets the window be dragged with the left button wherever the press reaches the
                // window.
                if (e.ButtonState == MouseButtonState.Pressed) this.DragMove();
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

                // Radio names map to seconds: 300 for five minutes, 1800 for thirty, 86400 for one
                // day, 604800 for seven days and 31536000 for 365 days. An unmatched name leaves
                // the current value.
                if (radio.Name == "FiveMinRadio")
                {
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
            }
            catch (Exception) { }
        }
        //确定发送消息进行封禁操作
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reason codes are one-based, so picking the fourth item (index 3) gives 4, which
                // requires typed text. With no selection the index is -1, and code 0 is sent with
                // an empty reason.
                int reasonIndex = ReasonCbx.SelectedIndex + 1;
                string reason = "";
                if (reasonIndex == 4)
                {
                    reason = OtherReasonTB.Text;
                    if (reason.Length == 0)
                    {
                        ShowMessageBox("封人理由不能为空！", IconType.Error);
                        return;
                    }
                }

                //MUTE FOR ROOM USER
                ToolBarVM.Instance.ReqMuteRoomUserAsync(ForbidUid, SpeakContent, ForbidTime, MutedAction, reasonIndex, reason);
            }
            catch (Exception) { }
        }
        //封人处理结果返回事件
        private void AddToBlackListWnd_MuteUserEvent()
        {
            try
            {
                // Closing here, rather than in OkButton_Click, keeps the dialog up until the mute
                // result event arrives.
                this.Close();
            }
            catch (Exception) { }
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception) { }
        }
        private void ReasonCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Index 3 is the fourth reason, the only one that takes typed text.
                if (ReasonCbx.SelectedIndex == 3)
                {
                    this.OtherReasonTB.Visibility = Visibility.Visible;
                }
                else
                {
                    this.OtherReasonTB.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception) { }
        }
        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Clicking the text box toggles the reason drop-down open or shut.
                ReasonCbx.IsDropDownOpen = !ReasonCbx.IsDropDownOpen;
            }
            catch (Exception) { }
        }
        //弹提示
        private void ShowMessageBox(string msg, IconType iconType)
        {
            try
            {
                MsgBoxOption option = new MsgBoxOption()
                {
                    MsgText = msg,
                    CancelVisible = false,
                    Icon = iconType
                };
                // Shown with only a confirm button; the call is not awaited, so the caller returns
                // at once.
                MsgBoxService.ShowAsync(option);
            }
            catch (Exception) { }
        }
    }
}
