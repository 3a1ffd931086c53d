/*
 * Code-behind for the pre-roll video advertisement, bound to the PreRollAdvInfo held by the
 * AdvertiseVm singleton. Loaded and Unloaded wire a one-shot 1.5-second timer and the model's
 * LeaveRoomEvent, which stops that timer. Clicks on the mute area, the ad body or detail link, and
 * the skip button each act on the model, then send a "click/main_video_ad" report with ad id,
 * window mode, status and clicked area. The skip work runs as a task on TaskService.Current: it
 * reports, resets pre-roll data and restores the player volume. Handlers catch exceptions and log
 * them under the ad's show type.
 */
using Zenterix.WatchPageEx.Advertise.Model;
using Zenterix.WatchPageEx.ViewModel;

using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.Scheduler;

using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchPageEx.Advertise.View
{
    /// <summary>
    /// PreRollAdvView.xaml 的交互逻辑
    /// </summary>
    public partial class PreRollAdvView : UserControl
    {
        private PreRollAdvInfo _vm;
        /// <summary>
        /// Recreated on every Loaded with AutoReset off, so it fires at most once per Start; its
        /// Elapsed runs on a thread-pool thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer _beginTimer;

        public PreRollAdvView()
        {
            InitializeComponent();

            this.DataContext = _vm = AdvertiseVm.Instance.advPreRollInfo;

            this.Loaded += BackGrid_Loaded;
            this.Unloaded += BackGrid_Unloaded;
            SizeChanged += PreRollAdvView_SizeChanged;
            LogHelper.LogInfo($"[PreRoll] PreRollAdvView construct, bShowAdv={_vm.bShowAdv}");
        }

        private void PreRollAdvView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Right margin is fixed at 10 and bottom margin is 3.8% of the height, e.g. a view
                // 600 high gets a bottom margin of 22.8.
                this._vm.tCardMargin = new Thickness(0, 0, 10, ActualHeight * 0.038);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
            }

        }

        private void BackGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches from the model held by the singleton, balancing the subscription made in
            // Loaded so a reload does not subscribe twice.
            _vm.LeaveRoomEvent -= LeaveRoom;
        }

        private void BackGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // A Loaded after an Unloaded builds a fresh timer and subscribes LeaveRoom again;
            // LeaveRoom then stops whichever timer the field holds last.
            _beginTimer = new System.Timers.Timer(1500);
            _beginTimer.Enabled = false;
            _beginTimer.AutoReset = false;
            _beginTimer.Elapsed += _beginTimer_Elapsed;

            _vm.LeaveRoomEvent += LeaveRoom;
            LogHelper.LogInfo($"[PreRoll] PreRollAdvView loaded, bShowAdv={_vm.bShowAdv}");
        }

        private void LeaveRoom()
        {
            // Stops the pending timer so it cannot set bBeginPlayingAdv after the room is left;
            // relies on Loaded having created _beginTimer.
            _beginTimer.Stop();
        }

        private void _beginTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Rechecks bShowAdv when the timer fires, so an ad hidden during the 1.5-second
                // delay does not start playing.
                if (_vm.bShowAdv)
                {
                    _vm.bBeginPlayingAdv = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// 主（视频）广告点击素材区域
        /// </summary>
        private void Voice_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marked handled first so this press on the mute area does not bubble up to
                // enclosing elements' mouse handlers.
                e.Handled = true;

                // The model's mute state changes before the report, which records area "mute".
                _vm.AdvMuteChange();
                List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                props.Add(new Tuple<string, string>("ad_id", _vm.sId));
                props.Add(new Tuple<string, string>("mode", WatchVM.Instance.bFullScreen? "fullscreen":"window"));
                props.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                props.Add(new Tuple<string, string>("area", "mute"));
                WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", props);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
            }
        }

        private void Link_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {

                // QR-scan ads and ads without a landing URL ignore the click entirely: no landing,
                // no tracking and no report.
                if (_vm.iLocalType == PriviZa.MediaAdvLocalType.QR_Scan)
                {
                    return;
                }

                if (string.IsNullOrEmpty(_vm.sLandingUrl))
                {
                    return;
                }

                // The landing happens first; the tracking and event reports below follow it.
                _vm.AdvertiseLanding();

                // Clears the serialized play info that the skip path fills.
                _vm.sPlayAmsJson = "";
                string adPageId = "";
                string sActionType = "";

                List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                props.Add(new Tuple<string, string>("ad_id", _vm.sId));
                props.Add(new Tuple<string, string>("mode", WatchVM.Instance.bFullScreen ? "fullscreen" : "window"));
                props.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));

                // Only a Border whose Tag is "detail" counts as a detail click and reports the
                // model's action text as click area; every other Border or other sender type
                // counts as a body click with area "video".
                if (sender.GetType().ToString() == "System.Windows.Controls.Border")
                {
                    Border tempB = sender as Border;
                    if (tempB.Tag != null && tempB.Tag.ToString() == "detail")
                    {
                        props.Add(new Tuple<string, string>("area", "detail"));
                        sActionType = _vm.sActionTxt;
                    }
                    else
                    {
                        props.Add(new Tuple<string, string>("area", "video"));
                        sActionType = "body";
                    }
                }
                else
                {
                    props.Add(new Tuple<string, string>("area", "video"));
                    sActionType = "body";
                }

                // e is null when reached through a Link_Click overload, which has already marked
                // its own event handled.
                if (e != null)
                {
                    e.Handled = true;
                }

                adPageId = "qiantie";//Wiki上新定义需求,将新前贴的埋点concpage 默认为qiantie
                // Click tracking always uses the "qiantie" style, with an empty CloseType because
                // this is not a close.
                _vm.ReportTrack(PriviZa.ETrackType.Click, true, new PriviZa.Report.NewHsReportInfo() { AdStyle = adPageId, AdClickArea = sActionType,CloseType = "" });
                // The award is claimed only when the award response belongs to this same ad
                // impression (matching trace id) and its business code is 8.
                if (_vm.AwardRsp != null && _vm.AwardRsp.sTraceId == _vm.sTraceId && _vm.AwardRsp.iBusiness == 8)//来兑奖的
                {
                    _vm.GetPreRollAward();
                }
                WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", props);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
            }
        }

        private void gdSkip_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marked handled on the UI thread before the work is queued; exceptions inside the
                // task are caught by the inner try, not the outer one.
                e.Handled = true;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        LogHelper.AdvLogInfo(_vm.eAdvShowType, $"FirstPage Close");
                        // Serializes the current play progress together with fixed values into
                        // sPlayAmsJson.
                        AdvPauseInfo playAmsInfo = new AdvPauseInfo("0", _vm.iPlayProgress.ToString(), "1", "0", "0", "11", "4");
                        _vm.sPlayAmsJson = JsonSerializer.Serialize(playAmsInfo);
                        _vm.iCurrentProgress = 200;

                        _vm.ReportTrack(PriviZa.ETrackType.Close, true, new PriviZa.Report.NewHsReportInfo() { AdStyle = "qiantie", AdClickArea = "", CloseType = "skip" });

                        List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                        props.Add(new Tuple<string, string>("ad_id", _vm.sId));
                        props.Add(new Tuple<string, string>("mode", WatchVM.Instance.bFullScreen ? "fullscreen" : "window"));
                        props.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                        props.Add(new Tuple<string, string>("area", "close"));
                        WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", props);

                        var vm = AdvertiseVm.Instance;
                        LogHelper.LogInfo($"[Preroll] gdSkip_MouseLeftButtonUp ResetPreRollAdData, bShowAdv={_vm.bShowAdv}");
                        // The reset comes after the close tracking and the event report, so both
                        // are built from this ad's sId and iStatus before the data is reset.
                        vm.ResetPreRollAdData();
                  
                        // Sends the watch page's volume back to the player; when exeMgr is null
                        // nothing is sent.
                        WatchVM.Instance.exeMgr?.NoticeVolume(WatchVM.Instance.iVolume);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// Both Link_Click overloads, for the routed Click and for a mouse press, reuse the landing
        /// logic and pass null because they handle their own event.
        /// </summary>
        private void Link_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            Link_MouseLeftButtonDown(sender, null);
        }

        /// <summary>
        /// Swallows the press so it does not bubble further up the tree.
        /// </summary>
        private void Prevent_Click(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void Link_Click(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            Link_MouseLeftButtonDown(sender, null);
        }

        private void Adv_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                _vm.bMouseEnter = true;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
            }
        }

        private void Adv_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                _vm.bMouseEnter = false;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
            }
        }
    }
}
