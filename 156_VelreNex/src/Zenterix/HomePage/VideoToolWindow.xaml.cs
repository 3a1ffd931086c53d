/*
 * Drives a borderless overlay window for the home-page player, bound to the shared HomePageVm
 * singleton. It shows and hides the playback controls when the mouse enters or leaves. It adjusts
 * volume from the Up/Down keys and hides the controls again after a 2.5 s timer. While visible, it
 * takes ownership of the top main window. Callers position it through UpdatePos and UpdateSize,
 * and each button click sends a tracking event through WelriTo.ReportEventWithPropParam.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;
using BelvaTra.UI.Wnd;

using Zenterix.HomePage.Model;
using Zenterix.VideoManagerWindow.VodPlayer;
using Zenterix.HomePage.ViewModel;

namespace Zenterix.HomePage
{
    /// <summary>
    /// Registers Up/Down key bindings on its own KeyInputCapture and forwards them to the
    /// VolumeUp/VolumeDown callbacks. The _isCaptured flag makes Start and Stop safe to call
    /// repeatedly, so the same bindings are never added twice.
    /// </summary>
    class VolumeInputCapture
    {
        /// <summary>
        /// Left null, an Up key press does nothing, because OnVolumeUpCommand uses ?.Invoke.
        /// </summary>
        public Action VolumeUp { get; set; }

        public Action VolumeDown { get; set; }

        public void Start()
        {
            // Start is called from both OnLoaded and OnIsVisibleChanged, and this guard keeps a
            // second call from registering duplicate bindings.
            if (_isCaptured)
            {
                return;
            }

            _isCaptured = true;
            SetCapture();
        }

        public void Stop()
        {
            if (!_isCaptured)
            {
                return;
            }

            // ClearAll removes every capture on this instance's KeyInputCapture, which means both
            // the Up and Down bindings.
            ClearCapture();
            _isCaptured = false;
        }

        private void SetCapture()
        {
            // Each gesture is wrapped in a DelegateCommand whose handler ignores the command
            // parameter and just invokes the matching callback.
            _inputCapture.AddCapture(new KeyBinding(new DelegateCommand(OnVolumeUpCommand), new KeyGesture(Key.Up)));
            _inputCapture.AddCapture(new KeyBinding(new DelegateCommand(OnVolumeDownCommand), new KeyGesture(Key.Down)));
        }

        private void OnVolumeDownCommand(object obj)
        {
            VolumeDown?.Invoke();
        }

        private void OnVolumeUpCommand(object obj)
        {
            VolumeUp?.Invoke();
        }

        private void ClearCapture()
        {
            _inputCapture.ClearAll();
        }

        private bool _isCaptured = false;

        private readonly KeyInputCapture _inputCapture = new KeyInputCapture();
    }

    /// <summary>
    /// Interaction logic for VideoToolWindow.xaml
    /// </summary>
    public partial class VideoToolWindow : Window
    {
        /// <summary>
        /// Points to HomePageVm.Instance and also serves as the DataContext, so flags set here,
        /// such as bVideoControlVisible, reach the XAML bindings.
        /// </summary>
        private HomePageVm vm;
        private readonly VolumeInputCapture _volumeInputCapture = new VolumeInputCapture();
        /// <summary>
        /// Because no SynchronizingObject is set, System.Timers.Timer raises Elapsed on a
        /// thread-pool thread rather than the UI thread.
        /// </summary>
        private readonly System.Timers.Timer _hideToolBarTimer = new System.Timers.Timer(2500);
        public VideoToolWindow()
        {
            // DataContext and the DPI scale are set before InitializeComponent, so bindings
            // resolve against the singleton from the start.
            vm = HomePageVm.Instance;
            DataContext = vm;
            _dpiScale = DPIHelper.GetDpiScale();
            InitializeComponent();

            _hideToolBarTimer.Elapsed += OnHideToolBarTimerOnElapsed;
            _volumeInputCapture.VolumeUp = OnHandleVolumeUp;
            _volumeInputCapture.VolumeDown = OnHandleVolumeDown;
            DpiChanged += VideoToolWindow_DpiChanged;

            // 网页是层级窗口，为了实现铺满覆盖，需要给该子窗体owner后才可实现铺满效果
            IsVisibleChanged += VideoToolWindow_IsVisibleChanged;

            // When the view model raises ActPopupLineStream, the line-selection popup opens, but
            // only if it is not already open.
            HomePageVm.Instance.ActPopupLineStream += () =>
             {
                 if (!lineStreamPopup.IsOpen)
                 {
                     lineStreamPopup.IsOpen = true;
                 }
             };
        }

        private void VideoToolWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Reads the new visibility by parsing its string form, and falls back to "false"
                // if ToString returns null.
                bool isVisiable = bool.Parse(e.NewValue.ToString() ?? "false");
                if (isVisiable)
                {
                    FXService.Instance.TopMainWnd.Owner = this;
                    // 添加了视频播放窗口的owner，所以主窗口新窗体状态需要刷新
                    vm.UpdateTopMainWnd();
                }
                else
                {
                    // When hidden, ownership of the top main window goes back to the main window.
                    FXService.Instance.TopMainWnd.Owner = FXService.Instance.GetMainWnd();
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged, and visibility handling continues.
                LogHelper.LogError(ex.Message);
            }
        }

        private void VideoToolWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            //多屏统一是网页传入DIP尺寸，这里进行更新处理即可
            if (Math.Abs(_dpiScale - e.NewDpi.PixelsPerDip) > 0.001)
            {
                _dpiScale = e.NewDpi.PixelsPerDip;
            }
        }
        void OnHideToolBarTimerOnElapsed(object sender, ElapsedEventArgs args)
        {
            // Stopping at the first tick turns the timer into a one-shot, so it fires once per
            // Start.
            _hideToolBarTimer.Stop();

            // The controls are hidden only while the switch-live button is not showing.
            if (!vm.bSwitchLiveBtnVisible)
            {
                vm.bVideoControlVisible = false;
            }
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _volumeInputCapture.Start();
        }
        /// <summary>
        /// 增加音量
        /// </summary>
        private void OnHandleVolumeUp()
        {
            // Volume.Increase computes the new level from the current one, and the result is
            // written back to the view model.
            vm.iVolumeValue = Volume.Increase(vm.iVolumeValue);

            // The first key press shows the controls and starts the 2.5 s countdown. Later presses
            // call Stop then Start to restart it, so with presses at 0 s and 2 s the controls hide
            // at about 4.5 s.
            if (!vm.bVideoControlVisible)
            {
                vm.bVideoControlVisible = true;
                _hideToolBarTimer.Start();
            }
            else
            {
                _hideToolBarTimer.Stop();
                _hideToolBarTimer.Start();
            }
        }
        /// <summary>
        /// 减少音量
        /// </summary>
        private void OnHandleVolumeDown()
        {
            // Mirrors OnHandleVolumeUp, using Volume.Decrease and the same show-then-restart timer
            // logic.
            vm.iVolumeValue = Volume.Decrease(vm.iVolumeValue);           

            if (!vm.bVideoControlVisible)
            {
                vm.bVideoControlVisible = true;
                _hideToolBarTimer.Start();
            }
            else
            {
                _hideToolBarTimer.Stop();
                _hideToolBarTimer.Start();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _volumeInputCapture.Stop();
        }

        /// <summary>
        /// 鼠标进入视频区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The controls stay hidden when bIsJiaoyouLive is set.
                if (vm != null && !vm.bIsJiaoyouLive)
                {
                    vm.bVideoControlVisible = true;
                    // The enter-live-room button appears only while IsLiving is true and
                    // ShowChangeLine is false.
                    if (vm.IsLiving && !vm.ShowChangeLine)
                    {
                        this.EnterLiveRoomButton.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 鼠标离开视频区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Leaving clears both visibility flags. The button is collapsed even when vm
                    // is null.
                    vm.bVideoControlVisible = false;
                    vm.bSwitchLiveBtnVisible = false;
                }

                this.EnterLiveRoomButton.Visibility = Visibility.Collapsed;
            }
            catch (Exception)
            {
            }
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (vm != null)
            {
                // The slider value is turned into a string, parsed back, and truncated toward
                // zero, so 37.9 becomes volume 37.
                vm.iVolumeValue = (int)double.Parse(e.NewValue.ToString());
            }
        }

        /// <summary>
        /// 线路选择按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lineStream_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup opens before reporting. The inner try keeps a reporting failure, such
                // as a null PlayingStreamItem, from affecting the opened popup.
                this.lineStreamPopup.IsOpen = true;
                try
                {
                    var bussItem = HomePageVm.Instance.PlayingStreamItem;
                    // The reported quality is MultiStreamInfo.iBitRate when it is positive;
                    // otherwise it is LiveRate, so an iBitRate of 0 reports LiveRate.
                    var iBitRate = bussItem.MultiStreamInfo.iBitRate > 0 ? bussItem.MultiStreamInfo.iBitRate : bussItem.LiveRate;
                    var data = new List<Tuple<string, string>>();
                    data?.Add(new Tuple<string, string>("anchor_uid", HomePageVm.Instance.lPid.ToString()));
                    data?.Add(new Tuple<string, string>("game_id", HomePageVm.Instance.iGameId.ToString()));
                    data?.Add(new Tuple<string, string>("room_id", HomePageVm.Instance.iRoomId.ToString()));
                    data?.Add(new Tuple<string, string>("line", bussItem.LineIndex.ToString()));  //线路
                    data?.Add(new Tuple<string, string>("quality", iBitRate.ToString())); //清晰度
                    WelriTo.ReportEventWithPropParam("click/imageset", "点击画质设置按钮", data, "首页", "播放器/画质设置");
                }
                catch { }
            }
            catch (Exception)
            {
            }
        }

        private void popup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    var val = e.NewValue;
                    // Compares the string form of the new value with true.ToString() and mirrors
                    // the popup's visibility into bVideoControlPopupVisible.
                    if (val.ToString() == true.ToString())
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

        /// <summary>
        /// 进入直播间按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnterLiveRoomButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // area stays empty when the sender is not a Control. It is "middle" for the
                // control named EnterLiveRoomButton and "corner" for any other Control.
                var area = string.Empty;
                var ctrl = sender as Control;
                if (ctrl != null)
                {
                    if (ctrl.Name == "EnterLiveRoomButton")
                    {
                        area = "middle";
                    }
                    else
                    {
                        area = "corner";
                    }
                }
                //进入直播间时上报
                var entry = new VelreNex.SolvoVo.EnterWatch
                {
                    bEnter = true,
                    lPid = HomePageVm.Instance.lPid,
                    sNick = HomePageVm.Instance.sNick,
                    sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.PLAY, HomePageVm.Instance.lPid, "", "home page to live room")
                };
                // The EnterWatch message is posted before the click report, and a report failure
                // is swallowed by the inner try.
                HomePageVm.Instance.PostMsg(entry);
                try
                {
                    var data = new List<Tuple<string, string>>();
                    data?.Add(new Tuple<string, string>("anchor_uid", HomePageVm.Instance.lPid.ToString()));
                    data?.Add(new Tuple<string, string>("game_id", HomePageVm.Instance.iGameId.ToString()));
                    data?.Add(new Tuple<string, string>("room_id", HomePageVm.Instance.iRoomId.ToString()));
                    data?.Add(new Tuple<string, string>("area", area));
                    WelriTo.ReportEventWithPropParam("click/live_entrance", "点击进入直播间按钮", data, "首页", "播放器/进入直播间");
                }
                catch { }
            }
            catch
            {
            }
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Key capture follows window visibility. Because Start and Stop are guarded,
            // overlapping with OnLoaded and OnUnloaded adds nothing twice.
            if (e.NewValue.ToString() == true.ToString())
            {
                _volumeInputCapture.Start();
            }
            else
            {
                _volumeInputCapture.Stop();
            }
        }

        public void UpdatePos(double left, double top)
        {
            // The near-zero guard avoids dividing by zero. Otherwise both coordinates are divided
            // by the current scale, so left 1500 at scale 1.5 gives Left 1000.
            if(Math.Abs(_dpiScale) < 0.0001)
            {
                return;
            }

            Left = left / _dpiScale;
            Top = top / _dpiScale;
        }

        public void UpdateSize(double width, double height)
        {
            // Unlike UpdatePos, the size is applied exactly as given, without dividing by
            // _dpiScale.
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Starts at 1.0, is replaced in the constructor by DPIHelper.GetDpiScale, and is later
        /// updated by VideoToolWindow_DpiChanged.
        /// </summary>
        private double _dpiScale = 1.0;

        private void FXIconButton_Click(object sender, RoutedEventArgs e)
        {
            //暂停按钮
            try
            {
                // The pause-button report sends the anchor, game and room ids. Any exception is
                // swallowed, so the click never fails.
                var data = new List<Tuple<string, string>>();
                data?.Add(new Tuple<string, string>("anchor_uid", HomePageVm.Instance.lPid.ToString()));
                data?.Add(new Tuple<string, string>("game_id", HomePageVm.Instance.iGameId.ToString()));
                data?.Add(new Tuple<string, string>("room_id", HomePageVm.Instance.iRoomId.ToString()));
                WelriTo.ReportEventWithPropParam("click/pause", "点击暂停按钮", data, "首页", "播放器/暂停按钮");
            }
            catch { }
        }

        private void FXIconButton_Click_1(object sender, RoutedEventArgs e)
        {
            //播放按钮
            try
            {
                // The play-button report uses the same three ids with the "click/play" event.
                var data = new List<Tuple<string, string>>();
                data?.Add(new Tuple<string, string>("anchor_uid", HomePageVm.Instance.lPid.ToString()));
                data?.Add(new Tuple<string, string>("game_id", HomePageVm.Instance.iGameId.ToString()));
                data?.Add(new Tuple<string, string>("room_id", HomePageVm.Instance.iRoomId.ToString()));
                WelriTo.ReportEventWithPropParam("click/play", "点击播放按钮", data, "首页", "播放器/暂停按钮");
            }
            catch { }
        }

        private void FXIconButton_Click_2(object sender, RoutedEventArgs e)
        {
            //直播已关闭重播按钮
            try
            {
                // Sends the same event name, description and path as the play button, so the two
                // clicks cannot be told apart in reports.
                var data = new List<Tuple<string, string>>();
                data?.Add(new Tuple<string, string>("anchor_uid", HomePageVm.Instance.lPid.ToString()));
                data?.Add(new Tuple<string, string>("game_id", HomePageVm.Instance.iGameId.ToString()));
                data?.Add(new Tuple<string, string>("room_id", HomePageVm.Instance.iRoomId.ToString()));
                WelriTo.ReportEventWithPropParam("click/play", "点击播放按钮", data, "首页", "播放器/暂停按钮");
            }
            catch { }
        }

        private void PayLiveUnlock_Click(object sender, RoutedEventArgs e)
        {
            //收费直播间解锁
            try
            {
                // A user who is not logged in gets the login prompt, owned by the top window, and
                // the method returns without posting EnterWatch.
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }
               
                //进入直播间时上报
                var entry = new VelreNex.SolvoVo.EnterWatch
                {
                    bEnter = true,
                    lPid = HomePageVm.Instance.lPid,
                    sNick = HomePageVm.Instance.sNick
                };
                HomePageVm.Instance.PostMsg(entry);
                // The unlock click is reported only for a paid room, with every key/value pair
                // from GetReportParams copied into the property list.
                if (HomePageVm.Instance._bPayLiveRoom)
                {
                    var data = new List<Tuple<string, string>>();
                    foreach (var param in HomePageVm.Instance.GetReportParams())
                    {
                        data?.Add(new Tuple<string, string>(param.Key, param.Value));
                    }
                    WelriTo.ReportEventWithPropParam("click/unlock_paylive", "", data, "首页", "");
                }
            }
            catch
            {
            }
        }

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The exposure event is sent when the element becomes visible in a paid room. A
                // parse or report failure is swallowed by the catch.
                if (bool.Parse(e.NewValue.ToString()) && HomePageVm.Instance._bPayLiveRoom)
                {
                    var data = new List<Tuple<string, string>>();
                    foreach (var param in HomePageVm.Instance.GetReportParams())
                    {
                        data?.Add(new Tuple<string, string>(param.Key, param.Value));
                    }
                    WelriTo.ReportEventWithPropParam("show/unlock_paylive", "", data, "首页", "播放器");
                }
            }
            catch
            {
            }
        }
    }
}
