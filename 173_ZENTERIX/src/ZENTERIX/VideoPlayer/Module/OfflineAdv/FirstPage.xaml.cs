/*
 * Expands an advertisement panel from a fixed card into a fill-the-parent view and reports user
 * actions on it. When the view model raises its show event, the panel is reset to 654×368 and a
 * one-shot 1.5 second timer starts. When the timer fires, if the ad is still shown, the width and
 * height animate to the size of the enclosing Grid. When the height animation ends, the final size
 * is set, the detail button is restyled and an exposure event is reported. A leave-room counter is
 * compared with a snapshot taken at show time, so late animation callbacks return early. Mute,
 * close and landing-link handlers update view-model state and send tracking events.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Tools;
using Zenterix.VideoPlayer.ViewModel;
using BelvaTra.Log;
using System.Collections.Generic;
using VelreNex.TeldaTix;
using System.Text.Json;
using BelvaTra.Report;

namespace Zenterix.VideoPlayer.Module.OfflineAdv
{
    /// <summary>
    /// FirstPage.xaml 的交互逻辑
    /// </summary>
    public partial class FirstPage : UserControl
    {
        /// <summary>
        /// Raises the show, leave-room and video-finish events handled here, and holds the flags
        /// the handlers read and set.
        /// </summary>
        private OfflineAdvViewModel _vm;
        /// <summary>
        /// Nearest Grid above the OfflineAdvView ancestor; its actual size is the target of the
        /// expansion.
        /// </summary>
        FrameworkElement parent;
        /// <summary>
        /// One-shot delay between showing the card and starting the expansion.
        /// </summary>
        private Timer _beginTimer;
        /// <summary>
        /// Increased by LeaveRoom; animation callbacks compare it with iRoomCountOld, the value
        /// captured at show time, and stop if they differ.
        /// </summary>
        int iRoomCount { get; set; }
        int iRoomCountOld { get; set; }
        /// <summary>
        /// Shared between shows, so it is stopped and emptied before each reuse to stop animations
        /// piling up.
        /// </summary>
        private Storyboard storyboard { get; set; }
        /// <summary>
        /// Detail-button brushes applied once expansion ends; cGray is the button background while
        /// the panel is still a card.
        /// </summary>
        LinearGradientBrush btnBG;
        LinearGradientBrush btnBGHover;
        LinearGradientBrush btnBGPush;
        SolidColorBrush cGray;

        /// <summary>
        /// Removes every handler added in BackGrid_Loaded, so a later Loaded does not subscribe
        /// twice.
        /// </summary>
        private void BackGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            _vm.ShowFirstPageAnimationEvent -= ShowFirstPageAnimation;
            _vm.LeaveRoomEvent -= LeaveRoom;
            _vm.VideoFinishEvent -= VideoFinish;

            if (null != parent)
                parent.SizeChanged -= Parent_SizeChanged;
        }

        private void BackGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // A new timer is built on each load; AutoReset false makes it fire once per Start.
            _beginTimer = new System.Timers.Timer(1500);
            _beginTimer.Enabled = false;
            _beginTimer.AutoReset = false;
            _beginTimer.Elapsed += _beginTimer_Elapsed;


            // The parent lookup runs only while parent is unset; with no OfflineAdvView ancestor
            // the method returns before subscribing to view-model events or calling
            // FirstPageLoaded.
            if (null == parent && null != BackGrid)
            {
                var findParent = FindParent<OfflineAdvView>(BackGrid);
                if (null != findParent)
                {
                    parent = FindParent<Grid>(findParent);
                }
                else
                {
                    return;
                }
            }

            if (null != parent)
            {
                this.parent.SizeChanged += Parent_SizeChanged;
            }

            // Subscriptions come before FirstPageLoaded so any event it raises at once reaches
            // this control.
            _vm.ShowFirstPageAnimationEvent += ShowFirstPageAnimation;
            _vm.LeaveRoomEvent += LeaveRoom;
            _vm.VideoFinishEvent += VideoFinish;

            _vm.FirstPageLoaded();

        }

        /// <summary>
        /// Increasing iRoomCount makes pending animation-complete handlers and the delayed QR task
        /// return early; the card size is restored on the UI thread.
        /// </summary>
        private void LeaveRoom()
        {
            _vm.bFinishAnimation = false;
            iRoomCount++;
            _beginTimer.Stop();
            _vm.bShowQRCode = false;
            _vm.bMouseEnter = false;
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    storyboard.Stop();
                    storyboard.Children.Clear();
                    // Passing null removes the animation clock; without it the animated value
                    // would keep overriding the local Width and Height set below.
                    BackGrid.BeginAnimation(FrameworkElement.HeightProperty, null);
                    BackGrid.ClearValue(FrameworkElement.HeightProperty);
                    BackGrid.BeginAnimation(FrameworkElement.WidthProperty, null);
                    BackGrid.ClearValue(FrameworkElement.WidthProperty);
                    BackGrid.UpdateLayout();
                    BackGrid.Width = 654;
                    BackGrid.Height = 368;
                }
                catch (Exception ex)
                {
                    LogUtils.Error("Advertise", "关播商业广告信息：" + ex.ToString(), 2);
                }
            });
        }

        private void ShowFirstPageAnimation()
        {
            // Snapshot for this show; callbacks from this animation run only while iRoomCount
            // still equals it.
            iRoomCountOld = iRoomCount;
            Helper.InvokeOnUIAsync(() =>
            {
                storyboard.Stop();
                storyboard.Children.Clear();

                // Removing before adding keeps exactly one link handler attached when the show
                // event repeats.
                BgImgGrid.MouseLeftButtonDown -= Link_MouseLeftButtonDown;
                BgImgGrid.MouseLeftButtonDown += Link_MouseLeftButtonDown;
                DetailBtn.Background = cGray;
                BgImgGrid.Effect = null;


                BackGrid.Width = 654;
                BackGrid.Height = 368;
                // Stop then Start restarts the full 1.5 s delay if the timer was already counting.
                _beginTimer.Stop();
                _beginTimer.Start();
            });
        }

        /// <summary>
        /// System.Timers.Timer raises this off the UI thread; bShowAdv is checked again because the
        /// ad may have been hidden during the delay.
        /// </summary>
        private void _beginTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (_vm.bShowAdv)
                {
                    _vm.bBeginPlayingAdv = true;
                    BackGrid_Animation();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "关播商业广告信息：" + ex.ToString(), 2);
            }
        }

        /// <summary>
        /// Both axes animate over 0.5 s from the card size to the parent's current ActualWidth and
        /// ActualHeight; nothing runs if BackGrid or parent is null.
        /// </summary>
        private void BackGrid_Animation()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (null != BackGrid && null != parent)
                    {
                        DoubleAnimation widthAnimation = new DoubleAnimation
                        {
                            From = 645,
                            To = parent.ActualWidth,
                            Duration = new Duration(TimeSpan.FromSeconds(0.5))
                        };
                        widthAnimation.Completed += WidthAnimation_Completed;

                        DoubleAnimation heightAnimation = new DoubleAnimation
                        {
                            From = 368,
                            To = parent.ActualHeight,
                            Duration = new Duration(TimeSpan.FromSeconds(0.5))
                        };
                        heightAnimation.Completed += HeightAnimation_Completed;
                        storyboard.Children.Add(widthAnimation);
                        storyboard.Children.Add(heightAnimation);

                        Storyboard.SetTarget(widthAnimation, BackGrid);
                        Storyboard.SetTargetProperty(widthAnimation, new PropertyPath(Grid.WidthProperty));

                        Storyboard.SetTarget(heightAnimation, BackGrid);
                        Storyboard.SetTargetProperty(heightAnimation, new PropertyPath(Grid.HeightProperty));

                        storyboard.Begin();
                    }
                }
                catch (Exception e)
                {
                    LogUtils.Error("Advertise", "关播商业广告信息：" + e.ToString(), 2);
                }
            });
        }

        /// <summary>
        /// Does the end-of-expansion work for the panel as a whole, not only for the height.
        /// </summary>
        private void HeightAnimation_Completed(object sender, EventArgs e)
        {
            try
            {
                
                if (iRoomCount != iRoomCountOld)
                    return;
                _vm.bFinishAnimation = true;
                // One second later the QR code is shown, but only if the room is unchanged and the
                // local type is QR_Scan or QR_ClickScan.
                DelayTaskHelp.Instance.AddTask(1000, (o) =>
                {
                    if (iRoomCount != iRoomCountOld)
                        return;
                    if (_vm.iLocalType == MediaAdvLocalType.QR_Scan || _vm.iLocalType == MediaAdvLocalType.QR_ClickScan)
                    {
                        _vm.bShowQRCode = true;
                    }
                }, null);
                _beginTimer.Stop();
                // Clearing the animation lets Parent_SizeChanged and the assignment below change
                // Height again.
                BackGrid.BeginAnimation(FrameworkElement.HeightProperty, null);
                BackGrid.ClearValue(FrameworkElement.HeightProperty);
                BackGrid.UpdateLayout();
                BackGrid.Height = parent.ActualHeight;

                DetailBtn.Background = btnBG;
                DetailBtn.HoverBackground = btnBGHover;
                DetailBtn.PushBackground = btnBGPush;
                _vm.iCurrentProgress = 200;
                // Reports the card as closed automatically now that it has become the full view.
                _vm.ReportTrack(ETrackType.Close, false, new NewHsReportInfo { AdStyle = "card", AdClickArea = "", CloseType = "autoclose" }, false);

                if (_vm.bShowAdv)
                {
                    _vm.SetOfflineAdv();


                    // Exposure parameters: ad id, mode "fullscreen" when iRoomWndModel is 2 and
                    // "window" otherwise, and the current status.
                    var para = new List<Tuple<string, string>>();
                    para.Add(new Tuple<string, string>("ad_id", _vm.sId));
                    if (PlayerVM.Instance.iRoomWndModel == 2)
                    {
                        para.Add(new Tuple<string, string>("mode", "fullscreen"));
                    }
                    else
                    {
                        para.Add(new Tuple<string, string>("mode", "window"));
                    }
                    para.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));

                    WelriTo.ReportEventWithPropParam("show/main_video_ad", "曝光主（视频）广告", para, "", "");
                }


            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "关播商业广告信息：" + ex.ToString(), 2);
            }
        }

        private void WidthAnimation_Completed(object sender, EventArgs e)
        {
            try
            {
                // Same stale-room guard as the height handler; here only the width is released
                // from the animation and fixed to the parent's width.
                if (iRoomCount != iRoomCountOld)
                    return;
                BackGrid.BeginAnimation(FrameworkElement.WidthProperty, null);
                BackGrid.ClearValue(FrameworkElement.WidthProperty);
                BackGrid.UpdateLayout();
                BackGrid.Width = parent.ActualWidth;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "关播商业广告信息：" + ex.ToString(), 2);
            }
        }

        /// <summary>
        /// Once playing has begun, the panel tracks the parent's size; before that the card keeps
        /// its fixed size.
        /// </summary>
        private void Parent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_vm.bBeginPlayingAdv)
            {
                BackGrid.Width = parent.ActualWidth;
                BackGrid.Height = parent.ActualHeight;
            }
        }

        /// <summary>
        /// Walks up the visual tree one parent at a time and returns the nearest ancestor of type
        /// T, or null at the root; the start element itself is not tested.
        /// </summary>
        private static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            //we've reached the end of the tree
            if (parentObject == null) return null;
            // check if the parent matches the type we are looking for

            if (parentObject is T parent)
                return parent;

            return FindParent<T>(parentObject);
        }

        /// <summary>
        /// After the video ends, clicking the background no longer opens the landing page.
        /// </summary>
        public void VideoFinish()
        {
            BgImgGrid.MouseLeftButtonDown -= Link_MouseLeftButtonDown;
        }

        private void Voice_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled stops the press from reaching handlers on ancestor
                // elements.
                e.Handled = true;


                // bClickToMute is set to match the new mute state after the toggle.
                _vm.bVolumeMute = !_vm.bVolumeMute;
                if (_vm.bVolumeMute)
                {
                    _vm.bClickToMute = true;
                }
                else
                {
                    _vm.bClickToMute = false;
                }

                _vm.MuteOfflineAdv();

                var para = new List<Tuple<string, string>>();
                para.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (PlayerVM.Instance.iRoomWndModel == 2)
                {
                    para.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    para.Add(new Tuple<string, string>("mode", "window"));
                }
                para.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                para.Add(new Tuple<string, string>("area", "mute"));


                WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", para, "", "");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "关播商业广告信息：" + ex.ToString(), 2);
            }
        }

        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;

                LogUtils.Log("Advertise", "关播商业广告信息：OfflineAdv FirstPage Close", 2);
                // Ends the ad video and returns to the live state before the tracking reports
                // below.
                _vm.OfflineAdvVideoFinish(true);
                _vm.ShowLivingState();

                // Serialized into sPlayAmsJson; end_time is the current play progress, and the
                // other fields are fixed strings.
                var info = new
                {
                    ams_id = "0",
                    end_time = _vm.iPlayProgress.ToString(),
                    count = "1",
                    style = "0",
                    type = "0",
                    from_id = "11",
                    event_t = "4"

                };
                _vm.sPlayAmsJson = JsonSerializer.Serialize(info);

                // The reported style is "video" once expansion has finished and "card" before.
                string adStyle = "";
                if (_vm.bFinishAnimation)
                {
                    adStyle = "video";
                }
                else
                {
                    adStyle = "card";
                }
                _vm.iCurrentProgress = 200;
                _vm.ReportTrack(ETrackType.Close, true, new NewHsReportInfo { AdStyle = adStyle, AdClickArea = "", CloseType = "close" }, true);

                var para = new List<Tuple<string, string>>();
                para.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (PlayerVM.Instance.iRoomWndModel == 2)
                {
                    para.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    para.Add(new Tuple<string, string>("mode", "window"));
                }
                para.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                para.Add(new Tuple<string, string>("area", "close"));
                WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", para, "", "");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "关播商业广告信息：" + ex.ToString(), 2);
            }
        }

        private void Link_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Nothing happens for the QR_Scan type or when there is no landing URL.
                if (_vm.iLocalType == MediaAdvLocalType.QR_Scan
                    || string.IsNullOrEmpty(_vm.sLandingUrl))
                {
                    return;
                }
                if (string.IsNullOrEmpty(_vm.sLandingUrl))
                    return;

                _vm.AdvertiseLanding();
                _vm.sPlayAmsJson = "";

                string adStyle = "";
                string adClickArea = "";
                var para = new List<Tuple<string, string>>();
                para.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (PlayerVM.Instance.iRoomWndModel == 2)
                {
                    para.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    para.Add(new Tuple<string, string>("mode", "window"));
                }
                para.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));


                // A Border tagged "detail" reports area "detail" with the action text. Any other
                // sender, including a button coming through Link_Click, reports "video" and
                // "body".
                if (sender.GetType().ToString() == "System.Windows.Controls.Border")
                {
                    Border senderTmp = sender as Border;
                    if (senderTmp.Tag != null && senderTmp.Tag.ToString() == "detail")
                    {
                        para.Add(new Tuple<string, string>("area", "detail"));
                        adClickArea = _vm.sActionTxt;
                    }
                    else
                    {
                        para.Add(new Tuple<string, string>("area", "video"));
                        adClickArea = "body";
                    }
                }
                else
                {
                    para.Add(new Tuple<string, string>("area", "video"));
                    adClickArea = "body";
                }


                // e is null when this is called from Link_Click.
                if (null != e)
                {
                    e.Handled = true;
                }



                if (_vm.bFinishAnimation)
                {
                    adStyle = "video";
                }
                else
                {
                    adStyle = "card";
                }
                _vm.ReportTrack(ETrackType.Click, true, new NewHsReportInfo { AdStyle = adStyle, AdClickArea = adClickArea, CloseType = "" }, true);
                WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", para, "", "");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "关播商业广告信息：" + ex.ToString(), 2);
            }
        }
        
        /// <summary>
        /// The button's Click route reuses the mouse handler, passing null event args.
        /// </summary>
        private void Link_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            Link_MouseLeftButtonDown(sender, null);
        }
    }
}
