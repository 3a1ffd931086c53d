/*
 * Drives the control bar laid over the video. It picks up the WatchViewModel from DataContext on
 * the first Loaded event, and most handlers do nothing until then. Clicks on line quality, decoder
 * and filter choices post a ClickEvent with a path-like key to the message bus, then push the
 * choice into the view model. A LineStreamWndReq on the message bus opens the same quality popup
 * that the button does. The barrage settings menu is a separate owned window. A one-shot 300 ms
 * timer shows or hides it from the hover state last recorded by mouse enter and leave, and menu
 * positions are converted from screen pixels using a DPI scale read once at load.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Zenterix.WatchFrame.ViewModel;
using Zenterix.WatchFrame.BarrageMenu;
using System.Timers;
using System.Windows.Input;
using Zenterix.MessageBus.CmdReport;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using System.Threading;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.Ui;

namespace Zenterix.WatchFrame
{
    public partial class VideoControlLayout : UserControl
    {
        /// <summary>
        /// Stays null until Loaded finds a WatchViewModel as DataContext.
        /// </summary>
        private WatchViewModel vm;
        private BarrageSettingMenu _barrageSettingMenu;
        /// <summary>
        /// Latest hover or click state of the barrage button. It is read only when the timer fires,
        /// so quick passes over the button are ignored.
        /// </summary>
        public bool IsBarrageBtnEnter { set; get; }
        /// <summary>
        /// AutoReset is set to false in _initBarrageMenu, so each Start yields a single Elapsed,
        /// 300 ms later.
        /// </summary>
        private System.Timers.Timer _enterLeaveBarrageBtnTime = new System.Timers.Timer(300);
        /// <summary>
        /// Screen DPI divided by 96. It converts PointToScreen results, which are device pixels,
        /// into the units used for window Left and Top.
        /// </summary>
        private double _dDpiScale;

        public VideoControlLayout()
        {
            InitializeComponent();

            Loaded += VideoControlLayout_Loaded;

            // Registered in the constructor, before DataContext is known. Requests that arrive
            // while the control is hidden are dropped.
            CommImpl.Impl.Register(typeof(LineStreamWndReq), o =>
            {
                try
                {
                    if (!(o is LineStreamWndReq) || !IsVisible)
                    {
                        return;
                    }

                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => 
                    {
                        //为了效果好些，特地设计了这级菜单
                        CheckVideoQualityCheckBoxInit();
                        popup.IsOpen = true;
                    });
                }
                catch (Exception ex)
                {
                    DebugView.WriteLine(ex.Message);
                }
            });

            double screenWidth = SystemParameters.PrimaryScreenWidth;
            double screenHeight = SystemParameters.PrimaryScreenHeight;

            // Only these two exact primary-screen sizes get a narrower message bar; every other
            // size keeps the XAML layout.
            if ((screenWidth == 1024.0 && screenHeight == 768.0) || (screenWidth == 1280.0 && screenHeight == 720.0))
            {

                if (screenWidth == 1024.0)
                {
                    SendMsgGrid.HorizontalAlignment = HorizontalAlignment.Left;
                    // Thickness is a struct, so the margin is copied, changed and assigned back;
                    // editing it in place would not reach the element.
                    Thickness marginValue = SendMsgGrid.Margin;
                    marginValue.Left = 170;
                    SendMsgGrid.Margin = marginValue;
                    SendMsgGrid.Width = 420;
                    tbInput.Width = 320;
                }
                else
                {
                    // 1280x720: the input keeps its XAML alignment and margin, and only the widths
                    // shrink.
                    SendMsgGrid.Width = 400;
                    tbInput.Width = 300;
                }
            }
        }

        void VideoControlLayout_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again, for example after the control is re-added to the tree. The
            // null check keeps the menu and its handlers from being created a second time.
            if (vm == null)
            {
                vm = (this.DataContext as WatchViewModel);
                _initBarrageMenu();
                tbInput.ContextMenu = null;
            }
        }
                
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (vm != null)
            {
                // The slider value is turned into a string, parsed back and truncated, so 37.8
                // becomes 37.
                vm.iVolumeValue = (int)double.Parse(e.NewValue.ToString());
            }
        }

        private void lineStream_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ClickEvent evt1 = new ClickEvent();
                evt1.sEventKey = "Audience/LiveRoom/VideoQuality";
                Impl.PostMessage(evt1);
                // Radio states are synced from the view model before the popup opens, so they show
                // the current setting and not the last click.
                CheckVideoQualityCheckBoxInit();
                popup.IsOpen = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Compact mode: hides feedback, both full-screen buttons and the effect filter.
        /// </summary>
        public void InitMinCtrl()
        {
            try
            {
                btnFeedback.Visibility = Visibility.Collapsed;
                btnFull.Visibility = Visibility.Collapsed;
                btnFullExit.Visibility = Visibility.Collapsed;
                FilterGrid.Visibility = Visibility.Collapsed; 
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 初始化弹幕设置菜单
        /// </summary>
        private void _initBarrageMenu()
        {
            try
            {
                // The screen DC is released right after one value is read from it. _dDpiScale
                // keeps its default when GetDC returns zero.
                IntPtr hdcScreen = Win32.GetDC(IntPtr.Zero);
                if (hdcScreen != IntPtr.Zero)
                {
                    int XPI = Win32.GetDeviceCaps(hdcScreen, 88);
                    Win32.ReleaseDC(IntPtr.Zero, hdcScreen);
                    // A reading of 144 gives a scale of 1.5; a reading of 96 gives 1.0.
                    _dDpiScale = XPI / 96.0;
                }

                _barrageSettingMenu = new BarrageSettingMenu();
                _barrageSettingMenu.Owner = Window.GetWindow(this);
                _barrageSettingMenu.SetVideoCtrl(this);
                // Starts hidden, so the first hover or click shows it.
                _barrageSettingMenu.Hide();

                _enterLeaveBarrageBtnTime.AutoReset = false;
                _enterLeaveBarrageBtnTime.Elapsed += EnterLeaveBarrageBtnTimeEvent;

                // handledEventsToo is true, so the handler still runs when the checkbox has
                // already handled the mouse-up.
                checkBarrage.AddHandler(IconCheck.MouseLeftButtonUpEvent, new MouseButtonEventHandler(BarrageButton_MouseLeftButtonUp), true);
                checkBarrage.MouseEnter += new MouseEventHandler(BarrageBtn_MouseEnter);
                checkBarrage.MouseLeave += new MouseEventHandler(BarrageBtn_MouseLeave);
            }
            catch (Exception)
            {
            }
        }

        private void BarrageBtn_MouseEnter(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stopping and restarting the timer on every enter or leave means only the state
                // 300 ms after the last change takes effect.
                _enterLeaveBarrageBtnTime.Stop();
                IsBarrageBtnEnter = true;
                _enterLeaveBarrageBtnTime.Start();
            }
            catch
            {
            }
        }

        private void BarrageBtn_MouseLeave(object sender, RoutedEventArgs e)
        {
            try
            {
                _enterLeaveBarrageBtnTime.Stop();
                IsBarrageBtnEnter = false;
                _enterLeaveBarrageBtnTime.Start();

            }
            catch
            {
            }
        }

        private void EnterLeaveBarrageBtnTimeEvent(object source, ElapsedEventArgs e)
        {
            // Timers.Timer raises Elapsed on a pool thread, so the window work is moved to the UI
            // thread.
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (IsBarrageBtnEnter)
                {
                    if (vm.bBarrageBtnVisible)
                    {
                        Point PointInVideoControlLayout = Mouse.GetPosition(checkBarrage);
                        Point PointInCanvas = checkBarrage.PointToScreen(new Point(0, 0));

                        if (_barrageSettingMenu != null && !_barrageSettingMenu.IsVisible)
                        {
                            // Places the menu above and to the left of the button. For a button at
                            // screen (960, 900) with scale 1.5, the menu goes to (640 - 135, 600 -
                            // 250) = (505, 350).
                            _barrageSettingMenu.Left = PointInCanvas.X / _dDpiScale - 135;
                            _barrageSettingMenu.Top = PointInCanvas.Y / _dDpiScale - 250;
                            _barrageSettingMenu.Show();
                        }
                    }
                }
                else
                {
                    // After leaving the button, the menu stays open while the pointer is over the
                    // menu itself.
                    if (!_barrageSettingMenu.IsMouseEnter)
                    {
                        _barrageSettingMenu.Hide();
                    }
                }
            });
        }

        private void BarrageButton_MouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
            try
            {
                // A click shows the menu when bBarrageBtnVisible is true and hides it otherwise.
                // IsBarrageBtnEnter is set to match, so a later timer tick agrees with the click.
                if (vm.bBarrageBtnVisible)
                {
                    IsBarrageBtnEnter = true;

                    Point PointInVideoControlLayout = Mouse.GetPosition(checkBarrage);
                    Point PointInCanvas = checkBarrage.PointToScreen(new Point(0, 0));

                    if (_barrageSettingMenu != null && !_barrageSettingMenu.IsVisible)
                    {
                        _barrageSettingMenu.Left = PointInCanvas.X / _dDpiScale-135;
                        _barrageSettingMenu.Top = PointInCanvas.Y / _dDpiScale-250;
                        _barrageSettingMenu.Show();
                    }
                }
                else
                {
                    IsBarrageBtnEnter = false;
                    _barrageSettingMenu.Hide();
                }
            }
            catch
            {
            }
        }

        private void IKnowBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closes the mini guide popup and clears the view-model flag that drives it.
                MiniTipPopup.IsOpen = false;
                vm.ShowMiniGuide = false;
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private void decoderSettingBtn_Click(object sender, RoutedEventArgs e)
        {
            if (vm != null)
            {
                // Mode 0 checks decoder1, mode 1 checks decoder2 and mode 2 checks decoder3; the
                // same mapping is used in decoder_Click.
                decoder2.IsChecked = vm.iVideoDecoderMode == 1;
                decoder3.IsChecked = vm.iVideoDecoderMode == 2;
                decoder1.IsChecked = vm.iVideoDecoderMode == 0;
            }
            decoderPopup.IsOpen = true;
            ClickEvent evt = new ClickEvent();
            evt.sEventKey = "Audience/LiveRoom/Decoder";
            Impl.PostMessage(evt);
        }

        private void decoder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                decoderPopup.IsOpen = false;
                // An unrecognized radio name leaves mode at -1, and that value is still passed to
                // ChangeVideoDecoder.
                int mode = -1;
                ImageTextRadio controlRadio = sender as ImageTextRadio;
                if (controlRadio == null)
                {
                    return;
                }

                String controlName = controlRadio.Name;
                if (controlName == "decoder1")
                {
                    mode = 0;
                    ClickEvent evt1 = new ClickEvent();
                    evt1.sEventKey = "Audience/LiveRoom/Decoder/Fast";
                    Impl.PostMessage(evt1);
                }
                else if (controlName == "decoder2")
                {
                    mode = 1;
                    ClickEvent evt2 = new ClickEvent();
                    evt2.sEventKey = "Audience/LiveRoom/Decoder/Software";
                    Impl.PostMessage(evt2);
                }
                else if (controlName == "decoder3")
                {
                    mode = 2;
                    ClickEvent evt3 = new ClickEvent();
                    evt3.sEventKey = "Audience/LiveRoom/Decoder/Standard";
                    Impl.PostMessage(evt3);
                }

                if (vm != null)
                {
                    vm.ChangeVideoDecoder(mode);
                    // Once set, the manual-change flag is never cleared here.
                    if (!vm.bHasManualChangeDecoder)
                    {
                        vm.bHasManualChangeDecoder = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 在全屏状态下按回车发送消息
        /// </summary>
        private void tbInput_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the Return key sends. The text is cleared only when DoFullScreenSendMsg
                // reports success, so unsent text stays in the box.
                if (e.Key == Key.Return)
                {
                    if (vm != null && vm.DoFullScreenSendMsg(tbInput.Text))
                    {
                        tbInput.Text = "";
                    }
                }
            }
            catch (Exception)
            {
            }            
        }

        private void sendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null && vm.DoFullScreenSendMsg(tbInput.Text))
                {
                    tbInput.Text = "";
                }
            }
            catch
            {
            }
        }

        private void ForbidTipCloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bFullScreenShowUserForbidTip = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void tbInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Any non-empty text enables sending, including text that is only spaces.
                sendBtn.IsEnabled = tbInput.Text.Length > 0;
            }
            catch
            {
            }
        }
        
        private void CheckVideoQualityCheckBoxInit()
        {
            if (vm != null)
            {
                // Quality config 0, 1 and 2 map to the default, fluency and clarity buttons,
                // matching QualityBtn_Click.
                DeafultQualityBtn.IsChecked = (vm.iVideoQualityConfig == 0);
                FluencyPriorityBtn.IsChecked = (vm.iVideoQualityConfig == 1);
                ClarityPriorityBtn.IsChecked = (vm.iVideoQualityConfig == 2);
            }
        }

        private void QualityBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // As in decoder_Click, an unknown button name sends -1 to ChangeVideoQuality.
                int mode = -1;
                StreamRadio controlRadio = sender as StreamRadio;
                if (controlRadio == null)
                {
                    return;
                }

                String controlName = controlRadio.Name;
                if (controlName == "DeafultQualityBtn")
                {
                    mode = 0;
                    ClickEvent evt1 = new ClickEvent();
                    evt1.sEventKey = "Audience/LiveRoom/VideoQuality/Default";
                    Impl.PostMessage(evt1);
                }
                else if (controlName == "FluencyPriorityBtn")
                {
                    mode = 1;
                    ClickEvent evt2 = new ClickEvent();
                    evt2.sEventKey = "Audience/LiveRoom/VideoQuality/Fluency";
                    Impl.PostMessage(evt2);
                }
                else if (controlName == "ClarityPriorityBtn")
                {
                    mode = 2;
                    ClickEvent evt3 = new ClickEvent();
                    evt3.sEventKey = "Audience/LiveRoom/VideoQuality/Sharpness";
                    Impl.PostMessage(evt3);
                }

                if (vm != null)
                {
                    vm.ChangeVideoQuality(mode);
                }
            }
            catch
            {
            }
        }

        private void popup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // The new value is compared with true through its string form. popup,
                    // decoderPopup and FilterEffectPopupGrid all write the same
                    // bVideoControlPopupVisible, so it reflects whichever of them changed last.
                    if (e.NewValue.ToString() == (true).ToString())
                    {
                        vm.bVideoControlPopupVisible = true;
                    }
                    else
                    {
                        vm.bVideoControlPopupVisible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void decoderPopup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Same shared flag as popup_IsVisibleChanged. Closing this popup clears it
                    // even if another popup is still open.
                    if (e.NewValue.ToString() == (true).ToString())
                    {
                        vm.bVideoControlPopupVisible = true;
                    }
                    else
                    {
                        vm.bVideoControlPopupVisible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void FilterEffectButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the effect-filter popup. Its visibility is mirrored to the view model by
                // FilterEffectPopupGrid_IsVisibleChanged.
                FilterEffectPopup.IsOpen = true;
                ClickEvent evt2 = new ClickEvent();
                evt2.sEventKey = "Audience/LiveRoom/BarrageShielding";
                Impl.PostMessage(evt2);
            }
            catch
            {
            }
        }

        private void FilterEffectPopupGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Third writer of bVideoControlPopupVisible.
                    if (e.NewValue.ToString() == (true).ToString())
                    {
                        vm.bVideoControlPopupVisible = true;
                    }
                    else
                    {
                        vm.bVideoControlPopupVisible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void checkBoxFilterGift_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Order matters: the flag is stored first, then the combined filter state is
                // rebuilt, then listeners are notified of the new state.
                vm.FilterGiftEffect = (checkBoxFilterGift.IsChecked == true);
                vm.UpdateFilterVideoEffect();
                vm.NotifyFilterVideoEffectChange();
                ClickEvent evt3 = new ClickEvent();
                evt3.sEventKey = "Audience/LiveRoom/BarrageShielding/Gift";
                Impl.PostMessage(evt3);
            }
            catch
            {
            }
        }

        private void checkBoxFilterTV_Click(object sender, RoutedEventArgs e)
        {
            // Same sequence as the gift filter, but with no try block, so an exception here leaves
            // the handler.
            vm.FilterTVEffect = (checkBoxFilterTV.IsChecked == true);
            vm.UpdateFilterVideoEffect();
            vm.NotifyFilterVideoEffectChange();
            ClickEvent evt3 = new ClickEvent();
            evt3.sEventKey = "Audience/LiveRoom/BarrageShielding/TV";
            Impl.PostMessage(evt3);
            
        }
    }
}
