/*
 * Drives a video player's toolbar overlay. Its click handlers call the shared VideoVM singleton,
 * the VideoImpl playback calls and two message buses, and most user actions also post a ClickEvent
 * with a path-style key. Two flags coordinate visibility: _bTextInputFocusGot blocks hide requests
 * while the full-screen chat box is in use, and _bShouldHideToolbar holds a hide request that
 * arrived while a popup was open, so that popup's Closed handler can finish it. The barrage popup
 * closes after a 500 ms timer, which the mouse enter and leave handlers stop and restart. Up and
 * Down arrow bindings are added in OnLoaded and cleared in OnUnloaded, and they raise a bubbling
 * VolumeChanging event before any volume change.
 */
#region

using System;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdSetting;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.PlayerModel.Input;
using Zenterix.PlayerModel.Ui;
using Zenterix.PlayerModel.Util;
using MsgBus;
using MsgBus.LocalCenter;
using GalaSoft.MvvmLight.Command;
using Zenterix.PlayerModel.ViewModel;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using UserControl = System.Windows.Controls.UserControl;

#endregion

namespace Zenterix.PlayerModel
{
    using MsgBus = global::MsgBus;
    /// <summary>
    /// VideoToolBar.xaml 的交互逻辑
    /// </summary>
    public partial class VideoToolBar : UserControl
    {
        /// <summary>
        /// Handler signature for VolumeChanging; a handler may edit the args' CancelVolumeChange
        /// flag and NewVolume, and the toolbar reads both back after raising.
        /// </summary>
        public delegate void VolumeChangingEventHandler(
            object sender, VolumeChangingEventArgs e
            );

        /// <summary>
        /// Registered with the Bubble strategy, so the event travels from the toolbar up through
        /// its ancestors in the element tree, and any of them can handle it.
        /// </summary>
        public static RoutedEvent VolumeChangingEvent =
            EventManager.RegisterRoutedEvent(
                "VolumeChanging", RoutingStrategy.Bubble,
                typeof (VolumeChangingEventHandler), typeof (VideoToolBar)
                );

        /// <summary>
        /// CLR wrapper that stores handlers in the routed-event system through AddHandler and
        /// RemoveHandler rather than in a delegate field.
        /// </summary>
        public event VolumeChangingEventHandler VolumeChanging
        {
            add { AddHandler(VolumeChangingEvent, value); }
            remove { RemoveHandler(VolumeChangingEvent, value); }
        }
        #region 成员变量
        /// <summary>
        /// Holds the arrow-key bindings added in OnLoaded and cleared in OnUnloaded.
        /// </summary>
        private readonly InputCapture _inputCapture = new InputCapture();
        /// <summary>
        /// The VideoVM singleton, which is also the DataContext; several handlers reach the same
        /// object through VideoVM.Instance() instead of this field.
        /// </summary>
        private VideoVM vm;
        // 弹幕输入框获得焦点时，不响应隐藏操作（OnVideoToolVisibleChanged函数中处理）
        private bool _bTextInputFocusGot = false;
        /// <summary>
        /// Set when a hide request arrives while LineStreamPopup or BarragePopup is open, so the
        /// popups' Closed handlers can hide the toolbar later; a show request clears it.
        /// </summary>
        private bool _bShouldHideToolbar = false;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why its handler
        /// marshals the popup change onto the UI thread.
        /// </summary>
        private Timer _hideBarrageMenuTimer;
        #endregion


        #region 构造函数

        /// <summary>
        /// Hooks the view model's full-screen and line-stream callbacks to this control before
        /// binding to it, and creates the 500 ms barrage-menu timer, which does not start until the
        /// mouse leaves the barrage button or popup.
        /// </summary>
        public VideoToolBar()
        {
            InitializeComponent();
            vm = VideoVM.Instance();
            vm.FullScreenModeChangedAction = _onFullScreenModeChangedAction;
            vm.PopupLineStream = _onPopupLineStream;
            DataContext = vm;
            _hideBarrageMenuTimer = new Timer(500);
            _hideBarrageMenuTimer.Elapsed += OnHideBarrageMenuElapsed;
        }
        #endregion
        
        #region 私有函数
        /// <summary>
        /// CancelVolumeChange starts as true, so the volume changes only if some VolumeChanging
        /// handler sets it to false; a handler may also replace NewVolume, and the value it leaves
        /// is the one stored. Example: at volume 50 the args carry CurrentVolume 50 and NewVolume
        /// Volume.Increase(50); if no handler clears the flag, the volume stays at 50.
        /// </summary>
        void VolumeUpCommand()
        {
            VolumeChangingEventArgs eventArgs = new VolumeChangingEventArgs(VolumeChangingEvent, this)
            {
                CancelVolumeChange = true,
                CurrentVolume = vm.iVolumeValue,
                NewVolume = Volume.Increase(vm.iVolumeValue)
            };
            // RaiseEvent runs the handlers synchronously, so the next line already sees any edits
            // they made to eventArgs.
            RaiseEvent(eventArgs);
            if (eventArgs.CancelVolumeChange) { return; }
            vm.iVolumeValue = eventArgs.NewVolume;
        }

        /// <summary>
        /// Works like VolumeUpCommand but uses Volume.Decrease; the same rule applies, so a handler
        /// must clear the cancel flag for the change to apply.
        /// </summary>
        void VolumeDownCommand()
        {
            VolumeChangingEventArgs eventArgs = new VolumeChangingEventArgs(VolumeChangingEvent, this)
            {
                CancelVolumeChange = true,
                CurrentVolume = vm.iVolumeValue,
                NewVolume = Volume.Decrease(vm.iVolumeValue)
            };
            RaiseEvent(eventArgs);
            if (eventArgs.CancelVolumeChange) { return; }
            vm.iVolumeValue = eventArgs.NewVolume;
        }

        /// <summary>
        /// Called by the view model when full-screen mode changes, with obj true on entry. The work
        /// is queued to the UI thread because it touches popups, which must be changed on that
        /// thread.
        /// </summary>
        private void _onFullScreenModeChangedAction(bool obj)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (!obj)
                {
                    // 退出全屏模式，关闭所有Popup
                    LineStreamPopup.IsOpen = false;
                    BarragePopup.IsOpen = false;
                    // Clearing the focus flag along with the popups lets later hide requests take
                    // effect again.
                    _bTextInputFocusGot = false;
                    FilterEffectPopup.IsOpen = false;
                }
            });
        }

        /// <summary>
        /// Refreshes the quality radio buttons from the stored setting before showing the popup, so
        /// the popup opens with the current choice marked.
        /// </summary>
        private void _onPopupLineStream()
        {
            CheckVideoQualityCheckBoxInit();
            LineStreamPopup.IsOpen = true;
        }


        private void OnClickPlay(object sender, RoutedEventArgs e)
        {
            VideoImpl.ReplayVideo();
            Impl.PostMessage(new ClickEvent { sEventKey = "Audience/LiveRoom/Play", sEventDes = "点击/观众端/直播间/播放" });
        }

        private void OnClickPause(object sender, RoutedEventArgs e)
        {
            VideoVM.Instance().bPlaying = false;
            VideoImpl.PauseVideo();
            Impl.PostMessage(new ClickEvent
            {
                sEventKey = "Audience/LiveRoom/Suspend",
                sEventDes = "点击/观众端/直播间/暂停"
            });
        }

        /// <summary>
        /// Unlike play, pause and refresh, stopping posts no click event.
        /// </summary>
        private void OnClickStop(object sender, RoutedEventArgs e)
        {
            VideoVM.Instance().bPlaying = false;
            VideoImpl.StopVideo();
        }

        /// <summary>
        /// Refresh uses the same ReplayVideo call as play; only the posted event key differs.
        /// </summary>
        private void OnClickFresh(object sender, RoutedEventArgs e)
        {
            VideoImpl.ReplayVideo();
            Impl.PostMessage(new ClickEvent
            {
                sEventKey = "Audience/LiveRoom/Refresh",
                sEventDes = "点击/观众端/直播间/刷新"
            });
        }

        /// <summary>
        /// Maps iVideoQualityConfig onto the three radio buttons: 0 is default, 1 is fluency and 2
        /// is clarity. Any other value leaves all three unchecked.
        /// </summary>
        void CheckVideoQualityCheckBoxInit()
        {
            if (vm != null)
            {
                DeafultQualityBtn.IsChecked = vm.iVideoQualityConfig == 0;
                FluencyPriorityBtn.IsChecked = vm.iVideoQualityConfig == 1;
                ClarityPriorityBtn.IsChecked = vm.iVideoQualityConfig == 2;
            }
        }

        /// <summary>
        /// Turns the clicked StreamRadio's name back into the config code that
        /// CheckVideoQualityCheckBoxInit reads. A sender with any other name leaves nQualityConfig
        /// at -1, and that value is still passed to ChangeVideoQuality. Exceptions stop at the
        /// empty catch, so they never leave the click handler.
        /// </summary>
        private void QualityBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int nQualityConfig = -1;
                StreamRadio checkBox = sender as StreamRadio;
                if (checkBox == null)
                {
                    return;
                }

                // These cases match element names from the XAML, so renaming a button there stops
                // its clicks from mapping to a code here.
                switch (checkBox.Name)
                {
                    case "DeafultQualityBtn":
                        nQualityConfig = 0;
                        Impl.PostMessage(new ClickEvent { sEventKey = "Audience/LiveRoom/VideoQuality/Default" });
                        break;
                    case "FluencyPriorityBtn":
                        nQualityConfig = 1;
                        Impl.PostMessage(new ClickEvent { sEventKey = "Audience/LiveRoom/VideoQuality/Fluency" });
                        break;
                    case "ClarityPriorityBtn":
                        nQualityConfig = 2;
                        Impl.PostMessage(new ClickEvent { sEventKey = "Audience/LiveRoom/VideoQuality/Sharpness" });
                        break;
                }

                if (null != vm)
                {
                    vm.ChangeVideoQuality(nQualityConfig);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        /// <summary>
        /// Opens the same popup as _onPopupLineStream and also posts a click event.
        /// </summary>
        private void LineStream_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckVideoQualityCheckBoxInit();
                LineStreamPopup.IsOpen = true;
                Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/VideoQuality",
                    sEventDes = "点击/观众端/直播间/视频清晰度"
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the current volume in iLastVolumeValue so that OnClickVolumeOpen can restore it. A
        /// second mute in a row stores 0 as the last value, and a later restore then gives 0.
        /// </summary>
        private void OnClickVolumeClose(object sender, RoutedEventArgs e)
        {
            try
            {
                VideoVM.Instance().iLastVolumeValue = VideoVM.Instance().iVolumeValue;
                VideoVM.Instance().iVolumeValue = 0;
            }
            catch
            {
            }
        }

        private void OnClickVolumeOpen(object sender, RoutedEventArgs e)
        {
            try
            {
                VideoVM.Instance().iVolumeValue = VideoVM.Instance().iLastVolumeValue;
            }
            catch
            {
            }
        }

        /// <summary>
        /// A show request takes effect at once and cancels any deferred hide. A hide request is
        /// queued to the UI thread and ignored while the chat box has focus. If the line-stream or
        /// barrage popup is open, the hide is deferred through _bShouldHideToolbar until that popup
        /// closes. Hiding uses Hidden, which keeps the toolbar's layout space, and a toolbar that
        /// is already Collapsed stays Collapsed.
        /// </summary>
        internal void OnVideoToolVisibleChanged(bool bVisible)
        {
            if (bVisible)
            {
                // 重新显示的时候隐藏请求无效
                _bShouldHideToolbar = false;
                if (Visibility != Visibility.Visible)
                {
                    Visibility = Visibility.Visible;
                }
            }
            else
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (_bTextInputFocusGot)
                    {
                        return;
                    }

                    if (LineStreamPopup.IsOpen || BarragePopup.IsOpen)
                    {
                        _bShouldHideToolbar = true;
                        return;
                    }

                    if (Visibility != Visibility.Collapsed)
                    {
                        Visibility = Visibility.Hidden;
                    }
                });
            }
        }
        #endregion

        #region 弹幕相关

        /// <summary>
        /// Reads bBarrageVisible to pick a branch: when it is false the popup closes; otherwise the
        /// hide timer is stopped first, so an elapse still pending from an earlier mouse leave
        /// cannot close the popup that is just being opened.
        /// </summary>
        private void OnClickBarrage(object sender, RoutedEventArgs e)
        {
            if (VideoVM.Instance().bBarrageVisible == false)
            {
                BarragePopup.IsOpen = false;
                Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/CloseBarrage",
                    sEventDes = "点击/观众端/直播间/关弹幕"
                });
            }
            else
            {
                _hideBarrageMenuTimer.Stop();
                BarragePopup.IsOpen = true;
                Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/OpenBarrage",
                    sEventDes = "点击/观众端/直播间/开弹幕"
                });
            }
        }
        #endregion

        #region 全屏相关

        /// <summary>
        /// Requests full screen by posting NotifyFullScreen to the local message center instead of
        /// changing layout here, then logs the click and posts the click event.
        /// </summary>
        private void OnClickEnterFull(object sender, RoutedEventArgs e)
        {
            try
            {
                CenterInfo.Instance().PostMessage(LocalCenterDefine.DEFINE_LOCAL_UI_INFO,
                    new NotifyFullScreen { bFull = true });

                Impl.PostMessage(new TafLog("Click Full Screen", false));
                Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/Fullscreen",
                    sEventDes = "点击/观众端/直播间/全屏观看"
                });
            }
            catch
            {
            }
        }

        private void OnClickExitFull(object sender, RoutedEventArgs e)
        {
            try
            {
                CenterInfo.Instance().PostMessage(LocalCenterDefine.DEFINE_LOCAL_UI_INFO,
                    new NotifyFullScreen { bFull = false });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks for the minimized video window with bPlayVideo false and sets bMinVideoMode on the
        /// view model straight away, without waiting for any reply.
        /// </summary>
        private void OnClickEnterMin(object sender, RoutedEventArgs e)
        {
            try
            {
                CenterInfo.Instance().PostMessage(LocalCenterDefine.DEFINE_LOCAL_VIDEO_INFO,
                    new NotifyVideoMin
                    {
                        bEnter = true,
                        bPlayVideo = false
                    });
                vm.bMinVideoMode = true;

                Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/Miniscreen",
                    sEventDes = "点击/观众端/直播间/小窗观看",
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike entering, leaving mini mode has no try/catch and posts no click event; its
        /// message sets only bEnter.
        /// </summary>
        private void OnClickExitMin(object sender, RoutedEventArgs e)
        {
            CenterInfo.Instance().PostMessage(LocalCenterDefine.DEFINE_LOCAL_VIDEO_INFO,
                new NotifyVideoMin
                {
                    bEnter = false
                });
            vm.bMinVideoMode = false;
        }

        #endregion

        #region 全屏模式下消息发送

        /// <summary>
        /// The input is cleared only when DoFullScreenSendMsg returns true, so a refused message
        /// stays in the box for editing; the click event is posted either way.
        /// </summary>
        private void sendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    if (vm.DoFullScreenSendMsg(tbInput.Text))
                    {
                        tbInput.Text = "";
                    }
                    Impl.PostMessage(
                        new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/Fullscreen/Send",
                            sEventDes = "点击/观众端/直播间/全屏/发送"
                        }
                    );
                }
            }
            catch
            {
            }
        }

        private void tbInput_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // The send button is enabled only while the box holds at least one character; an
                // empty box disables it.
                sendBtn.IsEnabled = tbInput.Text.Length > 0 ? true : false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dismisses the full-screen forbid tip by clearing its view-model flag, which the tip's
        /// visibility is presumably bound to.
        /// </summary>
        private void ForbidTipCloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    vm.bFullScreenShowUserForbidTip = false;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region 对外接口

        /// <summary>
        /// Called by the parent on mouse clicks; it acts only when o is this toolbar's direct
        /// visual parent, and then drops the focus flag so hide requests work again.
        /// </summary>
        public void ParentMouseLeftButtonDownEvent(Object o)
        {
            if (o != VisualTreeHelper.GetParent(this))
            {
                return;
            }

            _bTextInputFocusGot = false;
        }

        /// <summary>
        /// Handles Enter only in full-screen mode and only for this toolbar's direct parent. If the
        /// toolbar is hidden, Enter shows it, focuses the chat box and sets the focus flag, which
        /// blocks hides. If it is visible, Enter sends any non-empty text and then hides the
        /// toolbar, unless FullScreenUserForbidTip is visible, in which case both the toolbar and
        /// the focus flag stay as they are.
        /// </summary>
        public void ParentKeyEvent(Object parent, KeyEventArgs e)
        {
            try
            {
                if (CenterInfo.Instance().bRoomFullScreen == false)
                {
                    return;
                }
            
                if (parent != VisualTreeHelper.GetParent(this))
                {
                    return;
                }

                if (e.Key == Key.Enter)
                {
                    if (Visibility == Visibility.Visible)
                    {
                        // 如果已经处于显示状态那么就是发送
                        if (null != vm)
                        {
                            // Empty text is never sent, so Enter on an empty box just hides the
                            // toolbar.
                            if (tbInput.Text != "" && vm.DoFullScreenSendMsg(tbInput.Text))
                            {
                                tbInput.Text = "";
                            }
                        }

                        if (FullScreenUserForbidTip.Visibility != Visibility.Visible)
                        {
                            Visibility = Visibility.Hidden;
                            _bTextInputFocusGot = false;
                        }
                    }
                    else
                    {
                        _bShouldHideToolbar = false;
                        Visibility = Visibility.Visible;
                        Keyboard.Focus(tbInput);
                        _bTextInputFocusGot = true;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Hovering opens the barrage popup only while barrage is on, and it stops the timer so
        /// that a close started by an earlier leave is cancelled.
        /// </summary>
        private void CheckBarrage_MouseEnter(object sender, MouseEventArgs e)
        {
            if (VideoVM.Instance().bBarrageVisible)
            {
                BarragePopup.IsOpen = true;
                _hideBarrageMenuTimer.Stop();
            }
        }

        /// <summary>
        /// Leaving either the button or the popup starts the 500 ms countdown; moving from one to
        /// the other stops it again in the matching MouseEnter, so the popup stays open during the
        /// move.
        /// </summary>
        private void CheckBarrage_MouseLeave(object sender, MouseEventArgs e)
        {
            _hideBarrageMenuTimer.Start();
        }

        private void BarragePopup_MouseEnter(object sender, MouseEventArgs e)
        {
            _hideBarrageMenuTimer.Stop();
        }

        private void BarragePopup_MouseLeave(object sender, MouseEventArgs e)
        {
            _hideBarrageMenuTimer.Start();
        }

        /// <summary>
        /// Elapsed runs on a pool thread, so the close is queued to the UI thread. The timer is
        /// stopped there because System.Timers.Timer repeats by default (AutoReset is true).
        /// </summary>
        public void OnHideBarrageMenuElapsed(object source, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    _hideBarrageMenuTimer.Stop();
                    BarragePopup.IsOpen = false;
                });
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        #region ui事件

        /// <summary>
        /// Both Closed handlers finish a hide deferred by OnVideoToolVisibleChanged. They leave
        /// _bShouldHideToolbar set, so only a later show request clears it.
        /// </summary>
        private void DecoderPopup_OnClosed(object sender, EventArgs e)
        {
            if (!_bShouldHideToolbar)
            {
                return;
            }
            Visibility = Visibility.Hidden;
        }

        private void LineStreamPopup_OnClosed(object sender, EventArgs e)
        {
            if (!_bShouldHideToolbar)
            {
                return;
            }
            Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Stores the gift-effect filter in CenterInfo, then sends a notice with both filter flags
        /// read back from CenterInfo, so the TV setting goes along unchanged. bFilterEffect becomes
        /// true when either filter is on; for example gift off and TV on gives true.
        /// </summary>
        private void checkBoxFilterGift_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CenterInfo.Instance().bFilterVideoEffect = checkBoxFilterGift.IsChecked == true;

                FilterVideoEffectNotice msg = new FilterVideoEffectNotice();
                msg.FilterVideoEffect = CenterInfo.Instance().bFilterVideoEffect;
                msg.FilterTVEffect = CenterInfo.Instance().bFilterVideoTV;
                vm.bFilterEffect = (msg.FilterTVEffect || msg.FilterVideoEffect);
                Impl.PostMessage(msg);
                Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/BarrageShielding/Gift",
                    sEventDes = "点击/观众端/直播间/弹幕屏蔽/礼物特效屏蔽",
                });

            }
            catch
            {
            }
        }

        /// <summary>
        /// Syncs both check boxes from CenterInfo each time the popup opens, so they reflect the
        /// stored flags rather than any earlier box state.
        /// </summary>
        private void FilterEffectButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                checkBoxFilterGift.IsChecked = CenterInfo.Instance().bFilterVideoEffect;
                checkBoxFilterTV.IsChecked = CenterInfo.Instance().bFilterVideoTV;
                FilterEffectPopup.IsOpen = true;
                Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/BarrageShielding",
                    sEventDes = "点击/观众端/直播间/弹幕屏蔽",
                });
            }
            catch
            { }
        }

        /// <summary>
        /// Same flow as checkBoxFilterGift_Click with the two flags' roles swapped, but without a
        /// try/catch around it.
        /// </summary>
        private void checkBoxFilterTV_Click(object sender, RoutedEventArgs e)
        {
            CenterInfo.Instance().bFilterVideoTV = checkBoxFilterTV.IsChecked == true;

            FilterVideoEffectNotice msg = new FilterVideoEffectNotice();
            msg.FilterVideoEffect = CenterInfo.Instance().bFilterVideoEffect;
            msg.FilterTVEffect = CenterInfo.Instance().bFilterVideoTV;
            vm.bFilterEffect = (msg.FilterTVEffect || msg.FilterVideoEffect);
            Impl.PostMessage(msg);
            Impl.PostMessage(new ClickEvent
            {
                sEventKey = "Audience/LiveRoom/BarrageShielding/TV",
                sEventDes = "点击/观众端/直播间/弹幕屏蔽/上电视屏蔽",
            });
        }
        #endregion

        /// <summary>
        /// While the control is loaded, the Up and Down arrows run the volume commands through
        /// _inputCapture.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _inputCapture.AddCapture(new KeyBinding(new RelayCommand(VolumeUpCommand), new KeyGesture(Key.Up)));
            _inputCapture.AddCapture(new KeyBinding(new RelayCommand(VolumeDownCommand), new KeyGesture(Key.Down)));
        }

        /// <summary>
        /// Pairs with OnLoaded, which adds both bindings again every time the control loads.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _inputCapture.ClearAll();
        }

        /// <summary>
        /// 透明度选择按钮
        /// </summary>
        private void trans_Click(object sender, RoutedEventArgs e)
        {
             try
            {
                // Only posts a click event for the chosen transparency; the setting itself is not
                // applied in this handler. Radio names must match the XAML, and a sender with an
                // unknown name posts nothing.
                ImageTextRadio checkBox = sender as ImageTextRadio;
                if (checkBox == null)
                {
                    return;
                }

                switch (checkBox.Name)
                {
                    case "transLow":
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/BarrageSet/Transparency/Low",
                            sEventDes = "点击/观众端/直播间/弹幕设置/透明度/低"
                        });

                        break;
                    case "transMid":
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/BarrageSet/Transparency/Middle",
                            sEventDes = "点击/观众端/直播间/弹幕设置/透明度/中"
                        });

                        break;
                    case "transHig":
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/BarrageSet/Transparency/High",
                            sEventDes = "点击/观众端/直播间/弹幕设置/透明度/高"
                        });

                        break;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 弹幕位置
        /// </summary>
        private void mode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Like trans_Click, this maps each position radio's name to a click-event key and
                // changes no setting itself; a sender with an unknown name posts nothing.
                ImageTextRadio checkBox = sender as ImageTextRadio;
                if (checkBox == null)
                {
                    return;
                }

                switch (checkBox.Name)
                {
                    case "modeGreatFull":
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/BarrageSet/Position/MassiveFullscreen",
                            sEventDes = "点击/观众端/直播间/弹幕设置/弹幕位置/海量全屏"
                        });

                        break;
                    case "modeFull":
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/BarrageSet/Position/Fullscreen",
                            sEventDes = "点击/观众端/直播间/弹幕设置/弹幕位置/全屏"
                        });

                        break;
                    case "modeHalf":
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/BarrageSet/Position/Half-screen",
                            sEventDes = "点击/观众端/直播间/弹幕设置/弹幕位置/半屏"
                        });

                        break;
                    case "modeTop":
                        Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/BarrageSet/Position/Up",
                            sEventDes = "点击/观众端/直播间/弹幕设置/弹幕位置/上"
                        });

                        break;
                }
            }
            catch (Exception ex)
            {
            }
        }

    }
}
