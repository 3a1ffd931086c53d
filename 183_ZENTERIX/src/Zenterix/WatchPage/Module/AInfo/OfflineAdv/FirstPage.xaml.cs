/*
 * Expands and reports a video ad card inside an OfflineAdvView. On load it finds the Grid
 * enclosing that view and subscribes to the shared OfflineAdvViewModel's show, leave-room and
 * video-finish events. A show event arms a 1.5-second one-shot timer; if the ad is still wanted
 * when it fires, a storyboard grows BackGrid to the Grid's size, and the height completion fixes
 * the size, activates the ad and reports an exposure. Leaving the room bumps a counter that voids
 * pending completions and snaps the card back. Mute, close and landing-page clicks update the view
 * model and send reports.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Zenterix;
using Zenterix.Base;
using Zenterix.Base.Interface;
using Zenterix.Base.Service;
using Zenterix.Base.Utils;
using Zenterix.General;
using Zenterix.WatchPage.Module.Dialog;
using Zenterix.WatchPage.Module.Global.AVTransition;
using Zenterix.WatchPage.ViewModel;
using Newtonsoft.Json;
using ZenterixMedia;
using System.Timers;
using Zenterix.WatchPage.Module.LRoom;

namespace Zenterix.WatchPage.Module.AInfo.OfflineAdv
{
    /// <summary>
    /// FirstPage.xaml 的交互逻辑
    /// </summary>
    public partial class FirstPage : UserControl
    {
        /// <summary>
        /// Shared singleton; OfflineAdvView binds to the same instance, so flags and ids set on it
        /// (bShowAdv, sId, progress values) are common to both views.
        /// </summary>
        private OfflineAdvViewModel _vm = OfflineAdvViewModel.Instance;
        private FrameworkElement parent = null;
        /// <summary>
        /// Detail button background once the card has finished expanding; cGray, a semi-transparent
        /// black, is used while it is collapsed or still animating.
        /// </summary>
        private SolidColorBrush cOragne = new SolidColorBrush(Color.FromRgb(255, 169, 0));
        private SolidColorBrush cGray = new SolidColorBrush(Color.FromArgb(180, 0, 0, 0));
        /// <summary>
        /// One storyboard is reused across shows: each show or leave-room stops it and clears its
        /// children before new animations are added, so earlier animations don't accumulate.
        /// </summary>
        private Storyboard storyboard = new Storyboard();
        /// <summary>
        /// One-shot delay between a show event and the start of the expansion; a new instance is
        /// created on every Loaded.
        /// </summary>
        private System.Timers.Timer _beginTimer;
        /// <summary>
        /// Generation counter: LeaveRoom increments it and ShowFirstPageAnimation copies it into
        /// iRoomCountOld, so animation completions arriving after a leave-room see different values
        /// and do nothing. Example: a show sets both to 3, leaving makes iRoomCount 4, and the late
        /// Completed sees 4 != 3 and returns.
        /// </summary>
        private int iRoomCount = 0;
        private int iRoomCountOld = 0;

        public FirstPage()
        {
            this.InitializeComponent();
            // Event subscriptions wait for Loaded, because the visual ancestors searched for there
            // are not in the tree yet.
            this.DataContext = _vm;
            this.BackGrid.Loaded += BackGrid_Loaded;
            this.BackGrid.Unloaded += BackGrid_Unloaded;
        }

        private void BackGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching happens only when a parent Grid was found; the handlers removed below
            // mirror those attached in Loaded.
            if(this.parent == null)
            {
                return;
            }
            parent.SizeChanged -= new SizeChangedEventHandler(Parent_SizeChanged);
            _vm.ShowFirstPageAnimationEvent -= this.ShowFirstPageAnimation;
            _vm.LeaveRoomEvent -= this.LeaveRoom;
            _vm.VideoFinishEvent -= VideoFinish;
        }

        private void BackGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the elapsed
            // work is pushed to the UI thread in BackGrid_Animation. It starts disabled;
            // ShowFirstPageAnimation starts it.
            this._beginTimer = new System.Timers.Timer(1.5 * 1000);
            this._beginTimer.Enabled = false;
            this._beginTimer.AutoReset = false;
            this._beginTimer.Elapsed += new ElapsedEventHandler(_beginTimer_Elapsed);
            // While parent is unset, the lookup finds the nearest OfflineAdvView ancestor and then
            // the nearest Grid above it, whose size is the expansion target. Without an
            // OfflineAdvView ancestor the method stops before subscribing to anything.
            if (this.parent == null && this.BackGrid != null)
            {
                FrameworkElement tempOfflineAdvView = FindParent<OfflineAdvView>(this.BackGrid);
                if (tempOfflineAdvView != null)
                {
                    this.parent = FindParent<Grid>(tempOfflineAdvView);
                }
                else
                {
                    return;
                }
            }
            if (parent != null)
            {
                parent.SizeChanged += new SizeChangedEventHandler(Parent_SizeChanged);
            }
            this._vm.ShowFirstPageAnimationEvent += this.ShowFirstPageAnimation;
            this._vm.LeaveRoomEvent += this.LeaveRoom;
            this._vm.VideoFinishEvent += VideoFinish;
            _vm.FirstPageLoaded();
        }

        private void LeaveRoom()
        {
            // Invalidates the current show generation first, so completions racing with this reset
            // are ignored.
            iRoomCount++;
            // Cancels an expansion whose delay has not yet elapsed.
            this._beginTimer.Stop();
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (storyboard != null)
                    {
                        storyboard.Stop();
                        storyboard.Children.Clear();
                    }
                    // BeginAnimation with null removes the animation from the property; otherwise
                    // the held end value of a finished animation would keep overriding the local
                    // Width and Height set below.
                    this.BackGrid.BeginAnimation(Grid.HeightProperty, null);
                    this.BackGrid.ClearValue(Grid.HeightProperty);

                    this.BackGrid.BeginAnimation(Grid.WidthProperty, null);
                    this.BackGrid.ClearValue(Grid.WidthProperty);

                    this.BackGrid.UpdateLayout();
                    // Restores the fixed collapsed size of 654 by 368 once the animated values are
                    // gone.
                    this.BackGrid.Width = 654;
                    this.BackGrid.Height = 368;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.ToString());
                }
            });
            
        }

        private void ShowFirstPageAnimation()
        {
            // Records which generation this show belongs to; both Completed handlers compare
            // against it.
            this.iRoomCountOld = this.iRoomCount;
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                if (storyboard != null)
                {
                    storyboard.Stop();
                    storyboard.Children.Clear();
                }
                // Removing before adding keeps exactly one click handler attached even if several
                // show events arrive; VideoFinish detaches it again.
                this.BgImgGrid.MouseLeftButtonDown -= this.Link_MouseLeftButtonDown;
                this.BgImgGrid.MouseLeftButtonDown += this.Link_MouseLeftButtonDown;
                // Resets visual state left from a previous run: gray detail button and no blur
                // from VideoFinish.
                this.DetailBtn.Background = this.cGray;
                this.BgImgGrid.Effect = null;
                // Stop then Start restarts the 1.5-second delay, so repeated show events postpone
                // the expansion rather than stacking several.
                this._beginTimer.Stop();
                this._beginTimer.Start();
            });
        }

        void _beginTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // bShowAdv is checked when the timer fires, so an ad withdrawn during the delay
                // never expands; bBeginPlayingAdv is set on the timer thread before the UI work is
                // queued.
                if (_vm.bShowAdv)
                {
                    _vm.bBeginPlayingAdv = true;
                    BackGrid_Animation();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }


        private void BackGrid_Animation()
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Nothing animates when no parent Grid was found.
                    if (this.BackGrid != null && this.parent != null)
                    {
                        // Both animations run 0.5 seconds from the collapsed size to the parent
                        // Grid's current ActualWidth and ActualHeight, e.g. 645 to 1280 and 368 to
                        // 720 for a 1280 by 720 parent; each Completed handler then swaps the
                        // animated value for a plain local value.
                        DoubleAnimation widthAnimation = new DoubleAnimation() { From = 645, To = parent.ActualWidth, Duration = TimeSpan.FromSeconds(0.5) };
                        widthAnimation.Completed += new EventHandler(WidthAnimation_Completed);

                        DoubleAnimation heightAnimation = new DoubleAnimation() { From = 368, To = parent.ActualHeight, Duration = TimeSpan.FromSeconds(0.5) };
                        heightAnimation.Completed += new EventHandler(HeightAnimation_Completed);

                        storyboard.Children.Add(widthAnimation);
                        storyboard.Children.Add(heightAnimation);

                        Storyboard.SetTarget(widthAnimation, this.BackGrid);
                        Storyboard.SetTargetProperty(widthAnimation, new PropertyPath("Width"));

                        Storyboard.SetTarget(heightAnimation, this.BackGrid);
                        Storyboard.SetTargetProperty(heightAnimation, new PropertyPath("Height"));
                        storyboard.Begin();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.ToString());
                }
            });
        }
        private void HeightAnimation_Completed(object sender, EventArgs e)
        {
            try
            {
                // A leave-room since this show started makes the counts differ; the finished
                // animation is then ignored and LeaveRoom's collapsed size stays.
                if (iRoomCount != this.iRoomCountOld)
                {
                    return;
                }
                // Removing the animation and setting Height as a local value lets
                // Parent_SizeChanged keep resizing the card; while an animation holds the
                // property, those assignments have no visible effect.
                this._beginTimer.Stop();
                this.BackGrid.BeginAnimation(Grid.HeightProperty, null);
                this.BackGrid.ClearValue(Grid.HeightProperty);
                this.BackGrid.UpdateLayout();
                this.BackGrid.Height = this.parent.ActualHeight;
                // Orange detail button marks the fully expanded state.
                this.DetailBtn.Background = this.cOragne;
                // Ad activation and the exposure report happen only at the end of the height
                // animation and only if bShowAdv is still true; the width handler has no such side
                // effects.
                if (_vm.bShowAdv)
                {
                    this._vm.SetOfflineAdv();

                    List<Tuple<string, string>> paramList = new List<Tuple<string, string>>();
                    paramList.Add(new Tuple<string, string>("ad_id", _vm.sId));
                    // iWndMode 2 is reported as "fullscreen", any other value as "window"; every
                    // click report below repeats this mapping.
                    if (ViewModel.WatchVM.Instance.iWndMode == 2)
                    {
                        paramList.Add(new Tuple<string, string>("mode", "fullscreen"));
                    }
                    else
                    {
                        paramList.Add(new Tuple<string, string>("mode", "window"));
                    }
                    paramList.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/main_video_ad", "曝光主（视频）广告", paramList, "", "");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        private void WidthAnimation_Completed(object sender, EventArgs e)
        {
            try
            {
                // Same stale-generation guard as the height handler.
                if (iRoomCount != this.iRoomCountOld)
                {
                    return;
                }
                // Width counterpart of the height finishing steps, without the ad activation or
                // report.
                this.BackGrid.BeginAnimation(Grid.WidthProperty, null);
                this.BackGrid.ClearValue(Grid.WidthProperty);
                this.BackGrid.UpdateLayout();
                this.BackGrid.Width = this.parent.ActualWidth;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        void Parent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Runs on every resize of the parent Grid whatever the animation state; a running or
            // still-held animation takes precedence over these local values.
            this.BackGrid.Width = parent.ActualWidth;
            this.BackGrid.Height = parent.ActualHeight;
        }

        /// <summary>
        /// Walks up the visual tree recursively and returns the nearest ancestor of type T, never
        /// child itself; returns null when the root is reached with no match.
        /// </summary>
        private static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            T parent = null;
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            if (parentObject == null)
                return null;

            parent = parentObject as T;
            if (parent != null)
                return parent;
            else
                return FindParent<T>(parentObject);
        }

        public void VideoFinish()
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                // A radius-20 blur dims the finished ad, and removing the click handler stops the
                // background from opening the landing page; ShowFirstPageAnimation undoes both.
                BlurEffect blur = new BlurEffect();
                blur.Radius = 20;
                this.BgImgGrid.Effect = blur;
                this.BgImgGrid.MouseLeftButtonDown -= this.Link_MouseLeftButtonDown;
            });
        }

        private void Voice_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Each click toggles the flag before MuteOfflineAdv is called; the report that
                // follows carries area "mute" but not whether the ad is now muted or unmuted.
                _vm.bVolumeMute = !_vm.bVolumeMute;
                _vm.MuteOfflineAdv();

                List<Tuple<string, string>> paramList = new List<Tuple<string, string>>();
                paramList.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (ViewModel.WatchVM.Instance.iWndMode == 2)
                {
                    paramList.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    paramList.Add(new Tuple<string, string>("mode", "window"));
                }
                paramList.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                paramList.Add(new Tuple<string, string>("area", "mute"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", paramList, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                LogHelper.LogInfo("OfflineAdv FirstPage Close");
                // Ends the ad on both view models before the tracking report is built.
                _vm.OfflineAdvVideoFinish(true);
                LivingVM.Instance.OfflineAdvVideoFinish();
                // Tracking payload serialized to JSON: expose carries the current play progress,
                // and close_reason is "4" here while the landing-page click uses "2".
                var playAmsCommon = new
                {
                    ad_req_type = "0",
                    expose = _vm.iPlayProgress.ToString(),
                    req_count = "1",
                    skip = "0",
                    mute = "0",
                    page_type = "11",
                    close_reason = "4"
                };
                _vm.sPlayAmsJson = JsonConvert.SerializeObject(playAmsCommon);
                _vm.iCurrentProgress = 200;
                _vm.ReportTrack(VelreNex.TeldaTix.ETrackType.Close);

                List<Tuple<string, string>> paramList = new List<Tuple<string, string>>();
                paramList.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (ViewModel.WatchVM.Instance.iWndMode == 2)
                {
                    paramList.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    paramList.Add(new Tuple<string, string>("mode", "window"));
                }
                paramList.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
                paramList.Add(new Tuple<string, string>("area", "close"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", paramList, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }


        private void Link_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var sLandingUrl = _vm.sLandingUrl;
                // With no URL, nothing opens and nothing is reported.
                if (string.IsNullOrEmpty(sLandingUrl))
                {
                    return;
                }
                if (!Uri.TryCreate(sLandingUrl.Trim(), UriKind.Absolute, out Uri landingUri)
                    || (landingUri.Scheme != Uri.UriSchemeHttp && landingUri.Scheme != Uri.UriSchemeHttps))
                {
                    LogHelper.LogError("OfflineAdv landing url rejected: " + sLandingUrl);
                    return;
                }
                // The parsed AbsoluteUri, not the raw string, is passed to the shell.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = landingUri.AbsoluteUri,
                    UseShellExecute = true  // Required to open URLs in the default browser
                });

                // Same payload as the close handler but with close_reason "2", reported as a Click
                // track.
                var playAmsCommon = new
                {
                    ad_req_type = "0",
                    expose = _vm.iPlayProgress.ToString(),
                    req_count = "1",
                    skip = "0",
                    mute = "0",
                    page_type = "11",
                    close_reason = "2"
                };
                _vm.sPlayAmsJson = JsonConvert.SerializeObject(playAmsCommon);
                _vm.ReportTrack(VelreNex.TeldaTix.ETrackType.Click);

                List<Tuple<string, string>> paramList = new List<Tuple<string, string>>();
                paramList.Add(new Tuple<string, string>("ad_id", _vm.sId));
                if (ViewModel.WatchVM.Instance.iWndMode == 2)
                {
                    paramList.Add(new Tuple<string, string>("mode", "fullscreen"));
                }
                else
                {
                    paramList.Add(new Tuple<string, string>("mode", "window"));
                }
                paramList.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));

                // Area is "detail" only when the sender's type is exactly Border and its Tag is
                // "detail"; any other sender, including a subclass of Border, reports "video".
                if (sender.GetType().ToString() == "System.Windows.Controls.Border")
                {
                    var border = sender as Border;
                    if (border.Tag != null && border.Tag.ToString() == "detail")
                    {
                        paramList.Add(new Tuple<string, string>("area", "detail"));
                    }
                    else
                    {
                        paramList.Add(new Tuple<string, string>("area", "video"));
                    }
                }
                else
                {
                    paramList.Add(new Tuple<string, string>("area", "video"));
                }
                // Marks the routed click handled so elements further up the route don't also
                // process it.
                e.Handled = true;
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/main_video_ad", "点击主（视频）广告", paramList, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }
    }
}
