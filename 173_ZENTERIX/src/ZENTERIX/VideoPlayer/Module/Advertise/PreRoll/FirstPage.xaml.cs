/*
 * Code-behind for the pre-roll ad's first page, linked to the shared AdvertiseViewModel through
 * three view-model events. Those events are attached when BackGrid loads and detached when it
 * unloads. On load for the PreRoll ad it calls FirstPageLoaded(11). The mute toggle and link
 * clicks go through the view model and send telemetry. A link click also tries to claim a pre-roll
 * award over the plugin bus and, if the claim is granted, notifies the chat view. A fade-out on
 * BaseImageBack is started and cleared when the view model asks for it.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using Zenterix.VideoPlayer.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.Plugin;
using VelreNex.TeldaTix;
using Timer = System.Timers.Timer;
using System.Windows.Media.Animation;

namespace Zenterix.VideoPlayer.Module.Advertise.PreRoll
{
    /// <summary>
    /// FirstPage.xaml 的交互逻辑
    /// </summary>
    public partial class FirstPage
    {
        private AdvertiseViewModel  _vm = AdvertiseViewModel.Instance;
        /// <summary>
        /// A new one-shot 1.5 s timer is created on each BackGrid load. When it elapses, it sets
        /// bBeginPlayingAdv only while bShowAdv is true.
        /// </summary>
        private Timer? _beginTimer;
        /// <summary>
        /// Shared across calls: BeginAnimation adds to this storyboard, and ClearAnimation removes
        /// it from BaseImageBack and empties its children.
        /// </summary>
        private Storyboard storyboard = new Storyboard();
        public FirstPage()
        {
            InitializeComponent();
            DataContext = _vm;
            // The subscriptions follow BackGrid's lifetime, not the page's own Loaded and
            // Unloaded.
            BackGrid.Loaded += BackGrid_Loaded;
            BackGrid.Unloaded += BackGrid_Unloaded;
        }

        private void BackGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            _vm.LeaveRoomEvent -= LeaveRoom;
            _vm.ClearAnimationEvent -= ClearAnimation;
            _vm.BeginAnimationEvent -= BeginAnimation;
        }

        private void BackGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Enabled = false means the timer does nothing until it is started. AutoReset = false
            // means each start fires at most once.
            _beginTimer = new Timer(1500);
            _beginTimer.Enabled = false;
            _beginTimer.AutoReset = false;
            _beginTimer.Elapsed += _beginTimer_Elapsed;

            _vm.LeaveRoomEvent += LeaveRoom;
            _vm.ClearAnimationEvent += ClearAnimation;
            _vm.BeginAnimationEvent += BeginAnimation;
            // FirstPageLoaded runs only when sAdvName equals the name of EShowType.PreRoll.
            if(_vm.sAdvName == EShowType.PreRoll.ToString())
            {
                _vm.FirstPageLoaded(11);
            }
        }

        /// <summary>
        /// Stopping the timer on leaving the room keeps a pending tick from setting
        /// bBeginPlayingAdv afterwards.
        /// </summary>
        private void LeaveRoom()
        {
            if (_beginTimer != null)
                _beginTimer.Stop();

        }

        /// <summary>
        /// A System.Timers.Timer without a SynchronizingObject raises Elapsed on a thread-pool
        /// thread, so this changes the view model off the UI thread.
        /// </summary>
        private void _beginTimer_Elapsed(object? sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (_vm.bShowAdv)
                {
                    _vm.bBeginPlayingAdv = true;
                }

            }
            catch(Exception ex)
            {
                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
            }

        }

        private void Voice_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                // bClickToMute follows the new mute state. MuteAdv then applies the change.
                _vm.bVolumeMute = !_vm.bVolumeMute;
                if (_vm.bVolumeMute)
                {
                    _vm.bClickToMute = true;//点击后静音
                }
                else
                {
                    _vm.bClickToMute = false;
                }
                _vm.MuteAdv();
                List<Tuple<string, string>> tupleList = new List<Tuple<string, string>>();
                tupleList.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (PlayerVM.Instance.iRoomWndModel == 2)
                {
                    tupleList.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    tupleList.Add(new Tuple<string, string>("mode", "window"));
                }
                tupleList.Add(new Tuple<string, string>("status", $"{_vm.iStatus}"));
                tupleList.Add(new Tuple<string, string>("area", "mute"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", tupleList, "", "");
            }
            catch(Exception ex) 
            {
                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
            }

        }

        private void Link_MouseLeftButtonDown(object sender, MouseButtonEventArgs? e)
        {
            try
            {
                // QR_Scan ads, and ads with no landing URL, return before landing, tracking, award
                // or telemetry.
                if((_vm.iLocalType == MediaAdvLocalType.QR_Scan) || string.IsNullOrEmpty(_vm.sLandingUrl))
                {
                    return;
                }

                if (string.IsNullOrEmpty(_vm.sLandingUrl)) 
                {
                    return;
                }

                _vm.AdvertiseLanding();
                _vm.sPlayAmsJson = "";

                var report = "";
                var clickArea = "";
                List<Tuple<string, string>> tupleList = new List<Tuple<string, string>>();
                tupleList.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (PlayerVM.Instance.iRoomWndModel == 2)
                {
                    tupleList.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    tupleList.Add(new Tuple<string, string>("mode", "window"));
                }
                tupleList.Add(new Tuple<string, string>("status", $"{_vm.iStatus}"));
                // Only an exact Border type is examined. A Border tagged "detail" reports
                // area=detail with sActionTxt as the click area; anything else reports area=video
                // and "body".
                if (sender.GetType().ToString() == "System.Windows.Controls.Border")
                {
                    var border = sender as Border;
                    if (border?.Tag != null && border.Tag.ToString() == "detail")
                    {
                        tupleList.Add(new Tuple<string, string>("area", "detail"));
                        clickArea = _vm.sActionTxt;
                    }
                    else
                    {
                        tupleList.Add(new Tuple<string, string>("area", "video"));
                        clickArea = "body";
                    }
                }
                else
                {
                    tupleList.Add(new Tuple<string, string>("area", "video"));
                    clickArea = "body";
                }
                if(e is not null)
                    e.Handled = true;
                // Every click tracked from this page uses the fixed ad style "qiantie".
                report = "qiantie";
                _vm.ReportTrack(ETrackType.Click, true, new NewHsReportInfo()
                {
                    AdStyle = report,
                    AdClickArea = clickArea,
                    CloseType = ""
                }, true);
                // The award claim runs after the click track and before the telemetry event.
                GetAward();
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", tupleList, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
            }
            
        }

        /// <summary>
        /// The claim is attempted only when vAward has entries. The dictionary goes to the
        /// Zenterix.Advertise.dll bus with GetPreRollAward set to false, and the same key is read
        /// back afterwards. If the value is no longer a bool, the cast throws and the failure is
        /// only logged.
        /// </summary>
        private void GetAward()
        {
            try
            {
                if (_vm.vAward is not null && _vm.vAward.Count > 0)
                {
                    var dic = new Dictionary<string, object> { { "GetPreRollAward", false }, { "Id", _vm.sId },
                        { "AdvName", _vm.sAdvName }};
                    PluginService.Instance.GetBusData("Zenterix.Advertise.dll", dic);
                    if ((bool)dic["GetPreRollAward"])
                    {
                        // Awards and AwardRsp are cleared before the background task builds its
                        // dictionary. As a result, the chat view receives a null
                        // PreRollAwardUpdate.
                        _vm.vAward?.Clear();
                        _vm.AwardRsp = null;
                        System.Threading.Tasks.Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                var dic2 = new Dictionary<string, object> { { "PreRollAwardUpdate", _vm.AwardRsp } };
                                PluginService.Instance.GetBusData("Zenterix.ChatView.dll", dic2);
                            }
                            catch (Exception ex)
                            {
                                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
            }

        }

        private void Link_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            Link_MouseLeftButtonDown(sender, null);

        }


        /// <summary>
        /// Marks the press handled so clicks on this area never reach the link handlers on parent
        /// elements.
        /// </summary>
        private void Prevent_Click(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }


        /// <summary>
        /// Fades BaseImageBack from 1 to 0 over 0.3 s. Each call adds another animation to the
        /// shared storyboard until ClearAnimation empties it.
        /// </summary>
        private void BeginAnimation()
        {
            
            try
            {
                var doubleAnimation2 = new DoubleAnimation
                {
                    From = 1,
                    To = 0,
                    Duration = new Duration(TimeSpan.FromSeconds(0.3)),
                    BeginTime = TimeSpan.FromSeconds(0)
                };
                var opacAnimation = doubleAnimation2;
                storyboard.Children.Add(opacAnimation);
                Storyboard.SetTarget(opacAnimation, BaseImageBack);
                Storyboard.SetTargetProperty(opacAnimation, new PropertyPath("Opacity"));
                storyboard.Begin();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
            }

        }

        /// <summary>
        /// Removes the storyboard's clocks, empties its children, drops any direct opacity
        /// animation, then clears the local value so Opacity returns to its styled or default
        /// value. Finally it forces a layout pass.
        /// </summary>
        private void ClearAnimation()
        {
            storyboard.Remove(BaseImageBack);
            storyboard.Children.Clear();
            BaseImageBack.BeginAnimation(UIElement.OpacityProperty, null);
            BaseImageBack.ClearValue(UIElement.OpacityProperty);
            BaseImageBack.UpdateLayout();
        }
    }
}
