/*
 * Shows a dialog that either mutes a room user for a chosen time or reports one of their messages,
 * chosen by the model value given to Initialize. The caller must call Initialize before the window
 * loads, because Window_Loaded copies the stored nick and content into the UI once and picks which
 * controls to show. The duration radios all share one Checked handler, which keeps the chosen time
 * in ForbidTime. The OK button sends a mute or report request through the RoomMgrViewModel
 * singleton, posts a click-report event and closes the window. Each handler swallows its own
 * exceptions.
 */
using Zenterix.WatchFrame.InteractiveView.Ui;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.InteractiveView.RoomManager
{
    /// <summary>
    /// ForbidSpeakWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ForbidSpeakWnd : Window
    {
        /// <summary>
        /// Uid of the target user. Both the mute request and the report request use it.
        /// </summary>
        private long ForbidUid = 0;

        private string ForbidNick = "";

        private string SpeakContent = "";

        /// <summary>
        /// 0 selects mute mode and any other value selects report mode. Window_Loaded and
        /// OkButton_Click both branch on it.
        /// </summary>
        private int ShowModel = 0;

        /// <summary>
        /// Mute length in seconds. It starts at 1800, so confirming without touching any radio
        /// mutes for thirty minutes.
        /// </summary>
        private int ForbidTime = 1800;

        /// <summary>
        /// Only decides whether ForeverRadio is shown.
        /// </summary>
        private bool IsSupperMgr = false;

        public ForbidSpeakWnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化数据内容
        /// </summary>
        public void Initialize(long uid, string nick, string speak, int model, bool supperMgr = false)
        { 
            // This only stores the values. Calling it after the window has loaded does not refresh
            // the displayed text or the visible controls.
            try
            {
                this.ForbidUid = uid;
                this.ForbidNick = nick;
                this.SpeakContent = speak;
                this.ShowModel = model;
                this.IsSupperMgr = supperMgr;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.FirstNickTB.Text = $"{this.ForbidNick}:";
                this.SpeakTB.Text = this.SpeakContent;
                // Report mode hides the duration label and the radio group, since a report sends
                // no time.
                if (ShowModel != 0)
                {
                    this.TitleLabel.Content = "举报弹幕";
                    this.TimeLabel.Visibility = Visibility.Collapsed;
                    this.RadioLayout.Visibility = Visibility.Collapsed;
                }

                // Only supperMgr callers can pick the forever option. Everyone else never sees
                // that radio.
                if (this.IsSupperMgr)
                {
                    this.ForeverRadio.Visibility = Visibility.Visible;
                }
                else
                {
                    this.ForeverRadio.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// ProfMgr窗口鼠标拖动, 实现窗口移动
        /// </summary>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove is called only while the left button is still pressed, because WPF
                // throws if it is called otherwise.
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 禁言时长选择
        /// </summary>
        private void FobidTimeRadio_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The radio is matched by its Name string. Renaming a radio in the XAML leaves
                // ForbidTime unchanged without any error.
                ImageTextRadio radio = sender as ImageTextRadio;
                if (radio == null)
                {
                    return;
                }
                if (radio.Name == "ThirtMinRadio")
                {
                    this.ForbidTime = 1800;
                }
                else if (radio.Name == "OneDayRadio")
                {
                    // 86400 = 24 × 3600, one day. 259200 and 604800 are three and seven times
                    // that.
                    this.ForbidTime = 86400;
                }
                else if (radio.Name == "ThreeDayRadio")
                {
                    this.ForbidTime = 259200;
                }
                else if (radio.Name == "SevenDayRadio")
                {
                    this.ForbidTime = 604800; 
                }
                else if (radio.Name == "ForeverRadio")
                {
                    // 315360000 = 3650 × 86400, ten 365-day years, used as the forever length.
                    this.ForbidTime = 315360000;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.ShowModel == 0)
                {
                    // Mute mode sends the currently selected ForbidTime together with the message
                    // content.
                    RoomMgrViewModel.Instance().ReqMuteRoomUserAsync(ForbidUid, SpeakContent, ForbidTime, ZENTERIX.EMutedAction.EMA_MuteSpeak, 1, "");

                    // The click-report event is posted after the request call, and its key differs
                    // by mode.
                    Zenterix.MessageBus.CmdReport.ClickEvent ev = new Zenterix.MessageBus.CmdReport.ClickEvent();
                    ev.sEventKey = "VideoText/Gag/Sure";
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(ev);
                }
                else
                {
                    RoomMgrViewModel.Instance().ReqAgainst(ForbidUid, ForbidNick, SpeakContent);

                    Zenterix.MessageBus.CmdReport.ClickEvent ev = new Zenterix.MessageBus.CmdReport.ClickEvent();
                    ev.sEventKey = "VideoText/Report/Sure";
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(ev);
                }
                // The window closes only if nothing above threw. On an exception the dialog stays
                // open.
                this.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception) { }
        }

    }
}
