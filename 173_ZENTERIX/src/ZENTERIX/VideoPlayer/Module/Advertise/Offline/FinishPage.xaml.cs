/*
 * Runs the end card shown after an offline ad video ends. When the shared AdvertiseViewModel
 * raises VideoFinishEvent, it sends an exposure report and plays a scale "pulse" animation on the
 * border that matches the ad's local type. A click on the close area ends the offline ad, returns
 * to the living state and reports close tracking. A click on a link opens the landing page and
 * reports which area was hit. Every handler reads and writes the same singleton view model, so
 * fields such as sId, iStatus and sPlayAmsJson are shared with other ad pages.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using Zenterix.VideoPlayer.ViewModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using BelvaTra.UI;
using VelreNex.TeldaTix;

namespace Zenterix.VideoPlayer.Module.Advertise.Offline
{
    /// <summary>
    /// FinishPage.xaml 的交互逻辑
    /// </summary>
    public partial class FinishPage
    {
        /// <summary>
        /// The view model is a singleton, so this page binds to, and changes, the same instance
        /// that other ad pages use.
        /// </summary>
        private AdvertiseViewModel _vm = AdvertiseViewModel.Instance;
        public FinishPage()
        {
            InitializeComponent();
            DataContext = _vm;
            // Subscribed in the constructor so the handler is attached before the page is in the
            // tree; detached on Unloaded and attached again on Loaded.
            _vm.VideoFinishEvent += FinishPageAnimationEvent;
            Loaded += FinishPage_Loaded;
            Unloaded += FinishPage_Unloaded;
        }

        /// <summary>
        /// Detaching here stops the long-lived singleton from calling into this page while it is
        /// out of the visual tree.
        /// </summary>
        private void FinishPage_Unloaded(object sender, RoutedEventArgs e)
        {
            _vm.VideoFinishEvent -= FinishPageAnimationEvent;
        }

        private void FinishPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The storyboard animates RenderTransform.ScaleX and ScaleY, so a ScaleTransform must
            // exist before PlayAnimation runs. Fresh transforms also drop any scale left over from
            // an earlier showing.
            BaseBorder.RenderTransform = new ScaleTransform();
            QRBaseBorder.RenderTransform = new ScaleTransform();
            // The handler is removed before it is added, so the subscriptions from the constructor
            // and from each Loaded never stack into duplicates. Removing a handler that is not
            // attached does nothing.
            _vm.VideoFinishEvent -= FinishPageAnimationEvent;
            _vm.VideoFinishEvent += FinishPageAnimationEvent;
        }

        /// <summary>
        /// The report is sent on the calling thread. The animation is posted through
        /// Helper.InvokeOnUIAsync so the storyboard starts on the UI thread, whichever thread
        /// raised the event.
        /// </summary>
        private void FinishPageAnimationEvent()
        {
            try
            {
                List<Tuple<string, string>> tupleList = new List<Tuple<string, string>>();
                tupleList.Add(new Tuple<string, string>("ad_id", _vm.sId));
                // Only iRoomWndModel == 2 is reported as "fullscreen"; every other value, for
                // example 1, becomes mode=window.
                if (PlayerVM.Instance.iRoomWndModel == 2)
                {
                    tupleList.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    tupleList.Add(new Tuple<string, string>("mode", "window"));
                }
                tupleList.Add(new Tuple<string, string>("status", $"{_vm.iStatus}"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/banner_ad", "曝光视频banner广告", tupleList, "", "");
                Helper.InvokeOnUIAsync(() =>
                {

                    PlayAnimation();
                });



            }
            catch (Exception ex)
            {
                // Any failure in building the report, sending it or scheduling the animation is
                // only logged, and the page is left unchanged.
                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
            }
        }


        /// <summary>
        /// Steps run in order: finish the offline ad, show the living state, clear sPlayAmsJson,
        /// set the progress, send the Close track, then send the click telemetry.
        /// </summary>
        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                LogHelper.AdvLogInfo(_vm.sAdvName, "FinishPage Close");
                _vm.OfflineAdvVideoFinish(true);
                _vm.ShowLivingState();
                _vm.sPlayAmsJson = "";
                _vm.iCurrentProgress = 200;
                // The close is tracked with ad style "endcard", close type "close" and an empty
                // click area.
                _vm.ReportTrack(ETrackType.Close, false, new NewHsReportInfo
                {
                    AdStyle = "endcard",
                    AdClickArea = "",
                    CloseType = "close"
                }, true);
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
                // The extra area=close property separates this report from link clicks, which
                // share the same event name.
                tupleList.Add(new Tuple<string, string>("area", "close"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/banner_ad", "点击视频banner广告", tupleList, "", "");
            }
            catch(Exception ex)
            {
                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
            }

        }

        /// <summary>
        /// e is nullable because Link_Click forwards its clicks here with null.
        /// </summary>
        private void Link_MouseLeftButtonDown(object sender, MouseButtonEventArgs? e)
        {
            try
            {
                // QR_Scan ads, and ads with no landing URL, return before any landing, tracking or
                // reporting happens.
                if ((_vm.iLocalType == MediaAdvLocalType.QR_Scan) || string.IsNullOrEmpty(_vm.sLandingUrl))
                {
                    return;
                }
                if(string.IsNullOrEmpty(_vm.sLandingUrl))
                {
                    return;
                }

                _vm.AdvertiseLanding();

                var report = "";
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
                // The runtime type name is compared exactly, so only a plain Border takes this
                // branch. A subclass of Border, or any other sender, is reported as "body"/"info".
                if (sender.GetType().ToString() == "System.Windows.Controls.Border")
                {
                    var border = sender as Border;
                    // A Border tagged "detail" uses the ad's sActionTxt as the tracked click area
                    // and sends area=detail. Any other Border sends "body" and area=info.
                    if (border?.Tag != null && border.Tag.ToString() == "detail")
                    {
                        report = _vm.sActionTxt;
                        tupleList.Add(new Tuple<string, string>("area", "detail"));
                    }
                    else
                    {
                        report = "body";
                        tupleList.Add(new Tuple<string, string>("area", "info"));
                    }
                }
                else
                {
                    report = "body";
                    tupleList.Add(new Tuple<string, string>("area", "info"));
                }
                // Marking the press handled keeps parent elements from acting on the same mouse
                // press.
                if (e is not null)
                    e.Handled = true;
                _vm.sPlayAmsJson = "";

                _vm.ReportTrack(ETrackType.Click, true, new NewHsReportInfo
                {
                    AdStyle = "endcard",
                    AdClickArea = report,
                    CloseType = ""
                }, true);
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/banner_ad", "点击视频banner广告", tupleList, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
            }
        }

        /// <summary>
        /// Timeline: from 0 to 0.1 s the border grows to 1.05. From 0.2 to 0.4 s it returns to 1.
        /// From 1.4 s it plays three auto-reversed pulses of 1 → 1.05 → 1, each 0.8 s long, ending
        /// at 1.4 + 3 × 0.8 = 3.8 s.
        /// </summary>
        private void PlayAnimation()
        {
            try
            {

                BeginStoryboard beginStoryboard = new BeginStoryboard();
                Storyboard sb = new Storyboard();
                var scaleX0 = new DoubleAnimation
                {
                    To = 1.05,
                    Duration = TimeSpan.FromSeconds(0.1)
                };
                var scaleXAnimation0 = scaleX0;
                // No target element is set, so the property paths resolve against the element
                // whose BeginStoryboard is called below.
                Storyboard.SetTargetProperty(scaleXAnimation0, new PropertyPath("RenderTransform.ScaleX"));

                var scaleY0 = new DoubleAnimation
                {
                    To = 1.05,
                    Duration = TimeSpan.FromSeconds(0.1)
                };
                var scaleYAnimation0 = scaleY0;
                Storyboard.SetTargetProperty(scaleYAnimation0, new PropertyPath("RenderTransform.ScaleY"));

                var scaleX1 = new DoubleAnimation
                {
                    To = 1f,
                    BeginTime = TimeSpan.FromSeconds(0.2),
                    Duration = TimeSpan.FromSeconds(0.2)
                };
                var scaleXAnimation1 = scaleX1;
                Storyboard.SetTargetProperty(scaleXAnimation1, new PropertyPath("RenderTransform.ScaleX"));
                var scaleY1 = new DoubleAnimation
                {
                    To = 1f,
                    BeginTime = TimeSpan.FromSeconds(0.2),
                    Duration = TimeSpan.FromSeconds(0.2)
                };
                var scaleYAnimation1 = scaleY1;
                Storyboard.SetTargetProperty(scaleYAnimation1, new PropertyPath("RenderTransform.ScaleY"));

                var scaleX2 = new DoubleAnimation
                {
                    From = 1.0f,
                    To = 1.05,
                    AutoReverse = true,
                    Duration = TimeSpan.FromSeconds(0.4),
                    BeginTime = TimeSpan.FromSeconds(1.4),
                    RepeatBehavior = new RepeatBehavior(3)
                };
                var scaleXAnimation2 = scaleX2;
                Storyboard.SetTargetProperty(scaleXAnimation2, new PropertyPath("RenderTransform.ScaleX"));
                var scaleY2 = new DoubleAnimation
                {
                    From = 1.0f,
                    To = 1.05,
                    AutoReverse = true,
                    Duration = TimeSpan.FromSeconds(0.4),
                    BeginTime = TimeSpan.FromSeconds(1.4),
                    RepeatBehavior = new RepeatBehavior(3)
                };
                var scaleYAnimation2 = scaleY2;
                Storyboard.SetTargetProperty(scaleYAnimation2, new PropertyPath("RenderTransform.ScaleY"));
                sb.Children.Add(scaleXAnimation0);
                sb.Children.Add(scaleYAnimation0);
                sb.Children.Add(scaleXAnimation1);
                sb.Children.Add(scaleYAnimation1);
                sb.Children.Add(scaleXAnimation2);
                sb.Children.Add(scaleYAnimation2);
                beginStoryboard.Storyboard = sb;
                // Normal animates BaseBorder, and QR_Scan or QR_ClickScan animate QRBaseBorder.
                // Any other local type plays no animation.
                if (_vm.iLocalType == MediaAdvLocalType.Normal)
                {
                    BaseBorder.BeginStoryboard(sb);
                }
                else if (_vm.iLocalType == MediaAdvLocalType.QR_Scan || _vm.iLocalType == MediaAdvLocalType.QR_ClickScan)
                {
                    QRBaseBorder.BeginStoryboard(sb);
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.sAdvName, $"{ex}");
            }

        }


        /// <summary>
        /// The routed event is marked handled, then passed on with null mouse args. This is why
        /// Link_MouseLeftButtonDown checks e for null.
        /// </summary>
        private void Link_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            Link_MouseLeftButtonDown(sender, null);
        }
    }
}
