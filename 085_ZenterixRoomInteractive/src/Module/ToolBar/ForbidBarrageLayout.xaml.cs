/*
 * Lets a room manager mute the sender of a chat message for one of five fixed durations and shows
 * the reply as a short-lived tip. Clicking a ForbidItem opens a popup anchored on that item. The
 * chosen duration handler later reads the item back from PlacementTarget to get the RMessageModel
 * in its Tag, so the popup must have been opened that way first. Requests go through
 * ToolBarViewModel.Instance, and replies are handled from its MuteUserEvent, which this control
 * listens to only between Loaded and Unloaded. A DispatcherTimer hides each tip three seconds
 * after it was last shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ZENTERIX;
using Zenterix.MsgBus;
using Zenterix.RoomInteractive.Model;
using Zenterix.RoomInteractive.Ui;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// ForbidBarrageLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ForbidBarrageLayout : UserControl
    {
        /// <summary>
        /// Created once in the constructor and reused; ShowTip restarts it and its Tick hides the
        /// tip.
        /// </summary>
        private DispatcherTimer TipShowTimer;

        public ForbidBarrageLayout()
        {
            this.DataContext = ToolBarViewModel.Instance;
            InitializeComponent();

            TipShowTimer = new DispatcherTimer();
            TipShowTimer.Interval = TimeSpan.FromSeconds(3);
            TipShowTimer.Tick += TipShowTimer_Tick;
        }

        private void ForbidItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var itemBtn = sender as ForbidItem;
                if (itemBtn == null)
                {
                    return;
                }

                // Storing the clicked item as PlacementTarget both anchors the popup and lets the
                // duration handlers find which message was picked.
                this.ForbidPopup.PlacementTarget = itemBtn;
                // Only super managers see the permanent option, and the panel height grows from
                // 115 to 140 to make room for it.
                if (CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsSuperManager)
                {
                    this.PopSP.Height = 140;
                    this.ForbSpeakForever.Visibility = Visibility.Visible;
                }
                else
                {
                    this.PopSP.Height = 115;
                    this.ForbSpeakForever.Visibility = Visibility.Collapsed;
                }
                this.ForbidPopup.IsOpen = true;
            }
            catch
            {
                
            }

        }

        private void FirstTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each duration handler follows the same steps: recover the message from the
                // popup's anchor, close the popup, check the room-manager role, then send the
                // request. A missing anchor or Tag returns with the popup still open.
                var itemBtn = this.ForbidPopup.PlacementTarget as ForbidItem;
                if (itemBtn == null)
                {
                    return;
                }

                var msgInfo = itemBtn.Tag as RMessageModel;
                if (msgInfo == null)
                {
                    return;
                }

                // The popup is closed before the role check, so a refused user also loses it.
                this.ForbidPopup.IsOpen = false;
                // The role checked here is bIsRoomManager, not the bIsSuperManager flag that
                // decides the permanent option's visibility. A non-manager gets a one-button
                // message box, and no request is sent.
                if (!CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager)
                {
                    Impl.ShowAsync(new MessageBoxOption()
                    {
                        MsgText = "你不是房管，无法禁言！",
                        CancelVisible = false
                    });
                    return;
                }
                // The third argument is the duration value, 30 * 60 = 1800 here; the other
                // handlers pass 86400, 259200, 604800 and 315360000. The result of this call is
                // not used here; the tip the user sees comes from
                // ForbidBarrageLayout_MuteUserEvent.
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(msgInfo.SenderUid, msgInfo.sContent,
                    30 * 60, EMutedAction.kMuteActionMute, 1, "");
                
            }
            catch
            {
                
            }

        }

        private void SecTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var itemBtn = this.ForbidPopup.PlacementTarget as ForbidItem;
                if (itemBtn == null)
                {
                    return;
                }

                var msgInfo = itemBtn.Tag as RMessageModel;
                if (msgInfo == null)
                {
                    return;
                }

                this.ForbidPopup.IsOpen = false;
                
                if (!CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager)
                {
                    Impl.ShowAsync(new MessageBoxOption()
                    {
                        MsgText = "你不是房管，无法禁言！",
                        CancelVisible = false
                    });
                    return;
                }
                // Same flow as FirstTimeBtn_Click; only the duration differs, 24 * 60 * 60 =
                // 86400.
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(msgInfo.SenderUid, msgInfo.sContent,
                    24 * 60 * 60, EMutedAction.kMuteActionMute, 1, "");
            }
            catch
            {
                
            }


        }

        private void ThirdTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var itemBtn = this.ForbidPopup.PlacementTarget as ForbidItem;
                if (itemBtn == null)
                {
                    return;
                }

                var msgInfo = itemBtn.Tag as RMessageModel;
                if (msgInfo == null)
                {
                    return;
                }

                this.ForbidPopup.IsOpen = false;
                
                if (!CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager)
                {
                    Impl.ShowAsync(new MessageBoxOption()
                    {
                        MsgText = "你不是房管，无法禁言！",
                        CancelVisible = false
                    });
                    return;
                }
                // Three times the daily value: 259200.
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(msgInfo.SenderUid, msgInfo.sContent,
                    3 * 24 * 60 * 60, EMutedAction.kMuteActionMute, 1, "");
            }
            catch
            {
                
            }
        }

        private void FourthTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var itemBtn = this.ForbidPopup.PlacementTarget as ForbidItem;
                if (itemBtn == null)
                {
                    return;
                }

                var msgInfo = itemBtn.Tag as RMessageModel;
                if (msgInfo == null)
                {
                    return;
                }

                this.ForbidPopup.IsOpen = false;
                
                if (!CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager)
                {
                    Impl.ShowAsync(new MessageBoxOption()
                    {
                        MsgText = "你不是房管，无法禁言！",
                        CancelVisible = false
                    });
                    return;
                }
                // Seven times the daily value: 604800.
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(msgInfo.SenderUid, msgInfo.sContent,
                    7 * 24 * 60 * 60, EMutedAction.kMuteActionMute, 1, "");
            }
            catch
            {
                
            }
        }


        private void FifthTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var itemBtn = this.ForbidPopup.PlacementTarget as ForbidItem;
                if (itemBtn == null)
                {
                    return;
                }

                var msgInfo = itemBtn.Tag as RMessageModel;
                if (msgInfo == null)
                {
                    return;
                }

                this.ForbidPopup.IsOpen = false;
                
                if (!CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager)
                {
                    Impl.ShowAsync(new MessageBoxOption()
                    {
                        MsgText = "你不是房管，无法禁言！",
                        CancelVisible = false
                    });
                    return;
                }
                // 10 * 365 * 86400 = 315360000, evaluated in int arithmetic, which still fits
                // below the int maximum.
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(msgInfo.SenderUid, msgInfo.sContent,
                    10 * 365 * 24 * 60 * 60, EMutedAction.kMuteActionMute, 1, "");
            }
            catch
            {
                
            }
        }



        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                // Subscribing on Loaded and removing on Unloaded keeps the singleton from calling
                // into this control while it is out of the visual tree. No duplicate handler
                // builds up as long as each Loaded is followed by an Unloaded before the next.
                ToolBarViewModel.Instance.MuteUserEvent += ForbidBarrageLayout_MuteUserEvent;
            }
            catch
            {
                
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ToolBarViewModel.Instance.MuteUserEvent -= ForbidBarrageLayout_MuteUserEvent;
            }
            catch
            {

            }

        }

        private void ForbidBarrageLayout_MuteUserEvent(MuteRoomUserRsp obj)
        {
            try
            {
                // A null reply is shown as the fixed failure tip with the red icon.
                if (obj == null)
                {
                    ShowTip("操作失败, 请稍后重试！", false);
                    return;
                }
                var rsp = obj as MuteRoomUserRsp;
                if (rsp == null)
                {
                    ShowTip("操作失败, 请稍后重试！", false);
                    return;
                }
                // A return code of 0 counts as success and uses the green icon; any other code
                // shows the reply's sMsg text as given, with the red icon.
                if(rsp.iRetCode == 0)
                    ShowTip("操作成功，可到官网个人中心解禁该用户", true);
                else
                    ShowTip(rsp.sMsg, false);

            }
            catch
            {
                
            }

        }



        private void ShowTip(string msg, bool success)
        {
            try
            {
                if (success)
                {
                    // Icons are loaded from the assembly's resources through pack URIs, so the
                    // image files must stay at these paths.
                    this.TipIcon.Source =new BitmapImage( new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/ToolBar/ForbidBarrage/warning_green.png"));
                }
                else
                {
                    this.TipIcon.Source = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/ToolBar/ForbidBarrage/warning_red.png"));
                }

                this.TipTB.Text = msg;
                if (this.TipGrid.Visibility != Visibility.Visible)
                    this.TipGrid.Visibility = Visibility.Visible;
                // Stopping before Start restarts the countdown, so a new tip shown while one is
                // visible gets the full three seconds rather than the old remainder.
                if (TipShowTimer.IsEnabled)
                    TipShowTimer.Stop();
                TipShowTimer.Start();
            }
            catch
            {
                
            }
        }

        private void TipShowTimer_Tick(object sender, EventArgs e)
        {

            try
            {
                // Stopping first makes the timer one-shot: the tip is hidden once and the timer
                // waits for the next ShowTip.
                TipShowTimer.Stop();
                this.TipGrid.Visibility = Visibility.Collapsed;
            }
            catch
            {
                
            }
        }
    }
}
