/*
 * Drives the first-page card of an offline ad. When the view model signals media preload, the card
 * is reset to 654x368 and a one-shot 1.5 s timer starts. When the timer fires, a 0.5 s storyboard
 * grows the card to the parent view's size. On first load the view model's callback fields are
 * pointed at LeaveRoom, ShowFirstPageAnimation and VideoFinish, so the view model drives this
 * sequence. A room counter is bumped on leave and snapshotted when an animation is scheduled, so
 * late timer, animation and delayed-task callbacks can see the room changed and do nothing. The
 * mouse handlers for mute, close and landing clicks forward to the view model and send track and
 * event reports.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Zenterix.WatchPageEx.Advertise.Model;
using Zenterix.WatchPageEx.ViewModel;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;

namespace Zenterix.WatchPageEx.Advertise.View.Offline
{
    /// <summary>
    /// 离线弹窗领取广告
    /// </summary>
    public partial class FirstPage : UserControl
    {
        private OfflineAdvInfo _vm;
        /// <summary>
        /// One-shot timer created on first load. Its Elapsed event runs off the UI thread, which is
        /// why the animation it starts is dispatched to the UI.
        /// </summary>
        System.Timers.Timer _beginTimer = null;
        private bool _bInit = false;

        // 自增不会归0，用于过滤秒切后的回调
        private int iRoomCount { get; set; }
        /// <summary>
        /// Snapshot of iRoomCount taken when a card animation is scheduled. Callbacks compare the
        /// two and quit when they differ: for example, a leave bumps the counter from 3 to 4 while
        /// the snapshot is still 3.
        /// </summary>
        private int iRoomCountOld { get; set; }

        /// <summary>
        /// Target size for the card's grow animation. It is refreshed from the offline ad view's
        /// actual size on load and again just before animating.
        /// </summary>
        private double dParentHeight;
        private double dParentWidth;

        /// <summary>
        /// Holds the width and height animations. An empty Children collection means no grow
        /// animation has been started since the last reset.
        /// </summary>
        Storyboard storyboard { get; set; }

        /// <summary>
        /// Active button brushes, applied only after the grow animation finishes; until then the
        /// detail button uses cGray.
        /// </summary>
        private LinearGradientBrush btnBG;
        private LinearGradientBrush btnBGHover;
        private LinearGradientBrush btnBGPush;
        private SolidColorBrush cGray;

        private void BackGrid_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void BackGrid_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can run more than once, so creating the timer and hooking the view model
                // callbacks happen only on the first call.
                if (!_bInit)
                {
                    _bInit = true;
                    if (_beginTimer == null)
                    {
                        _beginTimer = new Timer(1500);
                        _beginTimer.Enabled = false;
                        _beginTimer.AutoReset = false;
                        _beginTimer.Elapsed += _beginTimer_Elapsed;
                    }

                    _vm.ShowFirstPageAnimationEvent = ShowFirstPageAnimation;
                    _vm.LeaveRoomEvent = LeaveRoom;
                    _vm.VideoFinishEvent = VideoFinish;
                }

                SetParentSize(AdvertiseVm.Instance.offlineAdvView.ActualWidth, AdvertiseVm.Instance.offlineAdvView.ActualHeight);

                // 播放界面初始化时会触发BackGrid_Loaded， 此时视频还未准备完成
                if (AdvertiseVm.Instance.eAdvViewType == PriviZa.EAdvertiseType.OfflineReq
                    && AdvertiseVm.Instance.IsPlayingOfflineAdv())
                {
                    // The preload state is reported to the view model only when the current ad
                    // type is an offline request and an offline ad is playing.
                    _vm.FirstPageLoaded((int)PriviZa.EAdvOfflineFirstPageType.MediaPreLoad);
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
            }
        }

        public void SetParentSize(double width, double height)
        {
            dParentWidth = width;
            dParentHeight = height;
        }

        // 退出房间
        private void LeaveRoom()
        {
            // Bumping the counter invalidates any pending timer, animation-completed or
            // delayed-task callback scheduled for the previous room, because each of them compares
            // it with iRoomCountOld.
            iRoomCount += 1;
            // Stops a timer that has not yet fired, so the grow animation does not start after
            // leaving.
            _beginTimer.Stop();

            // 停止动画，还原点击热区
            Helper.InvokeOnUIAsync(()=>
            {
                try
                {
                    if (storyboard.Children.Count > 0)
                    {
                        storyboard.Stop();
                        storyboard.Children.Clear();
                        // Passing null removes the animation clock and ClearValue drops the held
                        // value, so the plain size assignment below actually takes effect.
                        BackGrid.BeginAnimation(Grid.HeightProperty, null);
                        BackGrid.ClearValue(FrameworkElement.HeightProperty);
                        BackGrid.BeginAnimation(Grid.WidthProperty, null);
                        BackGrid.ClearValue(FrameworkElement.WidthProperty);
                    }
                    // 654x368 is the card size the grow animation starts from.
                    BackGrid.Width = 654;
                    BackGrid.Height = 368;
                }
                catch (Exception ex)
                {
                    LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
                }
            });
        }

        // 展示按钮
        private void ShowFirstPageAnimation(int type)
        {
            // 检查类型，过滤无需处理的
            if (type != (int)PriviZa.EAdvOfflineFirstPageType.MediaPreLoad)
            {
                return;
            }
            // 记录本次记房展示动画
            iRoomCountOld = iRoomCount;
            // 防止转场定时器未进入
            _beginTimer.Stop();
            // Stop then Start restarts the full 1.5 s countdown, so a repeated preload signal
            // delays the animation rather than leaving an older countdown running.
            _beginTimer.Start();

            Helper.InvokeOnUIAsync(()=>
            {
                try
                {
                    storyboard.Stop();
                    storyboard.Children.Clear();
                    // Removing the handler before adding it keeps a single subscription even when
                    // this runs for several rooms. VideoFinish removes it again.
                    this.BgImgGrid.MouseLeftButtonDown -= Link_MouseLeftButtonDown;
                    this.BgImgGrid.MouseLeftButtonDown += Link_MouseLeftButtonDown;

                    // The detail button stays gray until HeightAnimation_Completed swaps in the
                    // active brushes.
                    DetailBtn.Background = cGray;
                    this.BgImgGrid.Effect = null;

                    BackGrid.Width = 654;
                    BackGrid.Height = 368;
                }
                catch (Exception ex)
                {
                    LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
                }
            });
        }

        // 1.5s后开始展示动画
        private void _beginTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The animation starts only if the view model still wants the ad shown when the
                // timer fires.
                if (_vm.bShowAdv)
                {
                    _vm.bBeginPlayingAdv = true;
                    BackGrid_Animation();
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
            }
        }

        // 展示按钮动画
        private void BackGrid_Animation()
        {

            Helper.InvokeOnUIAsync(()=>
            {
                try
                {
                    // 重新获取尺寸
                    SetParentSize(AdvertiseVm.Instance.offlineAdvView.ActualWidth, AdvertiseVm.Instance.offlineAdvView.ActualHeight);
                    if (this.BackGrid != null)
                    {
                        // Example: with a 1280x720 parent, the card grows from 654x368 to 1280x720
                        // in 0.5 s. Each completion handler then pins its property to the final
                        // value.
                        DoubleAnimation WidthAnimation = new DoubleAnimation() { From = 654, To = dParentWidth, Duration = new Duration(TimeSpan.FromSeconds(0.5)) };
                        WidthAnimation.Completed += WidthAnimation_Completed;
                        DoubleAnimation HeightAnimation = new DoubleAnimation() { From = 368, To = dParentHeight, Duration = new Duration(TimeSpan.FromSeconds(0.5)) };
                        HeightAnimation.Completed += HeightAnimation_Completed;

                        // Children are added to the shared storyboard without clearing it here.
                        // ShowFirstPageAnimation and LeaveRoom are where it gets cleared.
                        storyboard.Children.Add(WidthAnimation);
                        storyboard.Children.Add(HeightAnimation);
                        Storyboard.SetTarget(WidthAnimation, this.BackGrid);
                        Storyboard.SetTargetProperty(WidthAnimation, new PropertyPath("Width"));
                        Storyboard.SetTarget(HeightAnimation, this.BackGrid);
                        Storyboard.SetTargetProperty(HeightAnimation, new PropertyPath("Height"));

                        storyboard.Begin();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
                }
            });
        }

        private void HeightAnimation_Completed(object sender, EventArgs e)
        {
            try
            {
                // 房间信息有变动
                if (iRoomCount != iRoomCountOld)
                {
                    // After a room change the card is left alone, since LeaveRoom resets it.
                    return;
                }
                // 这里先锁住暂停
                _vm.bFinishAnimation = true;

                // 卡片置位后一秒，未暂停则开始转场
                DelayTaskHelp.Instance.AddTask(1000, (o) =>
                {
                    // The counter is checked again because a room can be left during the
                    // one-second delay.
                    if (iRoomCount != iRoomCountOld)
                    {
                        return;
                    }
                    // Only the two QR-code ad types switch to showing the QR code.
                    if (_vm.iLocalType == PriviZa.MediaAdvLocalType.QR_Scan || _vm.iLocalType == PriviZa.MediaAdvLocalType.QR_ClickScan)
                    {                        
                        _vm.bShowQRCode = true;                        
                    }
                });

                _beginTimer.Stop();
                // The height is freed from the animation and pinned to the parent height captured
                // before animating.
                BackGrid.BeginAnimation(Grid.HeightProperty, null);
                BackGrid.ClearValue(FrameworkElement.HeightProperty);
                BackGrid.Height = dParentHeight;
                // The button gets its active brushes only now, ending the gray state set in
                // ShowFirstPageAnimation.
                DetailBtn.Background = btnBG;
                DetailBtn.HoverBackground = btnBGHover;
                DetailBtn.PushBackground = btnBGPush;
                _vm.iCurrentProgress = (int)PriviZa.MediaAdvPlayProgress.PlayStart;
                // Finishing the grow is reported as an automatic close of the card style, not as a
                // user close.
                _vm.ReportTrack(PriviZa.ETrackType.Close, false,
                    new PriviZa.Report.NewHsReportInfo() { AdStyle = "card", AdClickArea = "", CloseType = "autoclose" }, false);
                //暂停非当前广告或者本身触发的暂停命令
                if (_vm.bShowAdv)
                {
                    // The view model switches to the offline ad and exposure is reported only
                    // while the ad is still meant to be shown. The mode value follows the player's
                    // full-screen flag.
                    _vm.SetOfflineAdv();
                    List<Tuple<string, string>> eventParam = new List<Tuple<string, string>>();
                    eventParam.Add(new Tuple<string, string>("ad_id", _vm.sId));
                    if (WatchVM.Instance.bFullScreen)
                    {
                        eventParam.Add(new Tuple<string, string>("mode", "fullscreen"));
                    }
                    else
                    {
                        eventParam.Add(new Tuple<string, string>("mode", "window"));
                    }
                    eventParam.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                    WelriTo.ReportEventWithPropParam("show/main_video_ad", "曝光主（视频）广告", eventParam);
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
            }
        }

        private void WidthAnimation_Completed(object sender, EventArgs e)
        {
            try
            {
                // Uses the same room guard as the height handler but does no reporting; it only
                // pins the final width.
                if (iRoomCount != iRoomCountOld)
                {
                    return;
                }
                BackGrid.BeginAnimation(Grid.WidthProperty, null);
                BackGrid.ClearValue(FrameworkElement.WidthProperty);
                BackGrid.Width = dParentWidth;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
            }
        }

        // 播放完成
        public void VideoFinish()
        {
            // Detaching the handler makes clicks on the background image do nothing once the video
            // has finished. ShowFirstPageAnimation attaches it again.
            this.BgImgGrid.MouseLeftButtonDown -= Link_MouseLeftButtonDown;
        }

        // 静音
        private void Voice_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled stops it from bubbling to ancestor handlers.
                e.Handled = true;
                _vm.AdvMuteChange();
                List<Tuple<string, string>> eventParam = new List<Tuple<string, string>>();
                eventParam.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (WatchVM.Instance.bFullScreen)
                {
                    eventParam.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    eventParam.Add(new Tuple<string, string>("mode", "window"));
                }
                eventParam.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                eventParam.Add(new Tuple<string, string>("area", "mute"));
                WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", eventParam);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
            }
        }

        // 关闭
        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                _vm.bWaitingBuffer = false;
                LogHelper.AdvLogInfo(_vm.eAdvShowType, $"FirstPage Close, bWaitingBuffer = {_vm.bWaitingBuffer}");
                // 未播放则直接结束播放
                if (!_vm.bPlayingAdvMedia)
                {
                    // The offline ad is finished through the shared ad view model using this ad's
                    // trace id.
                    AdvertiseVm.Instance.OnOfflineAdvPlayFinish(_vm.sTraceId);
                }

                // broken is 1 because closing interrupts playback. extraData carries the view
                // model's play progress at the moment of closing.
                var obj = new
                {
                    bizResult = "0", // 业务返回码
                    extraData = _vm.iPlayProgress.ToString(), // 进度
                    broken = "1", // 是否中断播放 0 没有中断 1 有中断
                    playType = "0", // 播放类型. 0 顺序播放 1 随机播放
                    speed = "0", // 播放速度 是1.0 的多少倍 
                    orderType = "11", // 下单类型 (这个字段告诉播放器。是普通下单还是预约下单。播放器在上报广告中带回给服务器。) 
                    playPosType = "4", //DA_LIVING_PLAY_AD
                };
                _vm.sPlayAmsJson = System.Text.Json.JsonSerializer.Serialize(obj);

                string strStlyle = "";
                // The style is video once the grow animation has finished and card before that.
                // Link_MouseLeftButtonDown uses the same rule.
                if (_vm.bFinishAnimation)
                {
                    strStlyle = "video";
                }
                else
                {
                    strStlyle = "card";
                }
                // bPause置位，防止触发OnPlayerPauseOrPlay触发
                _vm.iCurrentProgress = (int)PriviZa.MediaAdvPlayProgress.PlayStart;
                _vm.ReportTrack(PriviZa.ETrackType.Close, true,
                    new PriviZa.Report.NewHsReportInfo() { AdStyle = strStlyle, AdClickArea = "", CloseType = "close" }, true);
                List<Tuple<string, string>> eventParam = new List<Tuple<string, string>>();
                eventParam.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (WatchVM.Instance.bFullScreen)
                {
                    eventParam.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    eventParam.Add(new Tuple<string, string>("mode", "window"));
                }
                eventParam.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                eventParam.Add(new Tuple<string, string>("area", "close"));
                WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", eventParam);
                // Only after all reports are sent does the view model finish the ad video and then
                // restore the live-room state, in that order.
                _vm.OfflineAdvVideoFinish(true);
                _vm.ShowLivingState();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
            }
        }

        // 跳转链接
        private void Link_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Plain QR scan ads, and ads without a landing URL, ignore the click.
                if (_vm.iLocalType == PriviZa.MediaAdvLocalType.QR_Scan || string.IsNullOrEmpty(_vm.sLandingUrl))
                {
                    return;
                }
                if (string.IsNullOrEmpty(_vm.sLandingUrl)) return;
                _vm.AdvertiseLanding();
                // sPlayAmsJson is cleared on a landing click, while Close_MouseLeftButtonDown
                // fills it.
                _vm.sPlayAmsJson = "";
                string strStlyle = "";
                string strAdClickArea = "";
                List<Tuple<string, string>> eventParam = new List<Tuple<string, string>>();
                eventParam.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (WatchVM.Instance.bFullScreen)
                {
                    eventParam.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    eventParam.Add(new Tuple<string, string>("mode", "window"));
                }
                eventParam.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                // Only a Border tagged "detail" counts as the detail area, reported with the
                // action text as the click area. Any other sender, including a control routed
                // through Link_Click, counts as the video body.
                if (sender.GetType().ToString() == "System.Windows.Controls.Border")
                {
                    Border senderObj = sender as Border;
                    if (senderObj.Tag != null && senderObj.Tag.ToString() == "detail")
                    {
                        eventParam.Add(new Tuple<string, string>("area", "detail"));
                        strAdClickArea = _vm.sActionTxt;
                    }
                else
                    {
                        eventParam.Add(new Tuple<string, string>("area", "video"));
                        strAdClickArea = "body";
                    }
                }
                else
                {
                    eventParam.Add(new Tuple<string, string>("area", "video"));
                    strAdClickArea = "body";
                }
                // e is null when reached from Link_Click, which has already marked its own event
                // handled.
                if (e != null) e.Handled = true;
                if (_vm.bFinishAnimation)
                {
                    strStlyle = "video";
                }
                else
                {
                    strStlyle = "card";
                }
                _vm.ReportTrack(PriviZa.ETrackType.Click, true,
                    new PriviZa.Report.NewHsReportInfo() { AdStyle = strStlyle, AdClickArea = strAdClickArea, CloseType = "" }, true);
                WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", eventParam);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
            }
        }

        private void Link_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                e.Handled = true;
                // Passing null for the mouse arguments reuses the landing logic for a routed
                // click.
                Link_MouseLeftButtonDown(sender, null);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString());
            }
        }
    }
}
