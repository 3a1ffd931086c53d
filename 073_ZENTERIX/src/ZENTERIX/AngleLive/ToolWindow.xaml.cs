/*
 * Overlay window of playback controls that sits over a VideoWindow. The two windows follow each
 * other: SetParentWnd subscribes to the video window's move and resize events, and this window's
 * own move and resize push position and size back. Control handlers change state on the shared
 * VideoVM (play state, volume, stream choice, hover flags). A render-mode change is also sent to
 * the player process through Communicator. Screen positions from PointToScreen are divided by a
 * cached DPI scale to get WPF units. The volume popup closes only after both the button and the
 * popup lose hover, checked by a 300 ms timer, and volume changes are coalesced into one
 * ChangeVolume call per 200 ms.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using Zenterix.AngleLive.Module.Video;
using Zenterix.AngleLive.Module.Video.Model;
using Zenterix.AngleLive.Module.Video.View;
using Zenterix.AngleLive.Protocal.Business;
using Zenterix.AngleLive.ViewModel;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using VelreNex.NORRORIA;
using VelreNex.MultiViewWatch;
using Application = System.Windows.Application;
using Console = System.Console;
using UserControl = System.Windows.Controls.UserControl;

namespace Zenterix.AngleLive
{
    public partial class ToolWindow : Window
    {
        /// <summary>
        /// Null until SetParentWnd gets a non-null window; every position and size handler returns
        /// early while it is null.
        /// </summary>
        private VideoWindow videoWindow_;
        private VideoVM videoVM_;

        /// <summary>
        /// Physical pixels per WPF unit, starting at 1 until Loaded reads the real value. At 150%
        /// scaling, for example, a screen X of 300 becomes a Left of 300 / 1.5 = 200.
        /// </summary>
        private double _dpiScale = 1;

        private MsgBusImpl _msgBus = new MsgBusImpl();

        public ToolWindow(VideoVM vm)
        {
            InitializeComponent();
            this.DataContext = videoVM_ = vm;

            SizeChanged += ToolWindow_SizeChanged;
            LocationChanged += ToolWindow_LocationChanged;
            DpiChanged += ToolWindow_DpiChanged;
            Loaded += ToolWindow_Loaded;
        }

        private void ToolWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Read once the window is loaded; DPI changes update it later.
            _dpiScale = DPIHelper.GetDpiFromVisual(this);
        }

        /// <summary>
        /// Making the video window the Owner keeps this window above it. The tool window is shown
        /// and aligned now only if the video window is already visible.
        /// </summary>
        public void SetParentWnd(VideoWindow videoWindow)
        {
            if (videoWindow == null)
            {
                return;
            }

            videoWindow_ = videoWindow;
            this.Owner = videoWindow;

            videoWindow.LocationChanged += VideoWindow_LocationChanged;
            videoWindow.SizeChanged += VideoWindow_SizeChanged;

            if (videoWindow.IsVisible)
            {
                Point position = new Point(0, 0);
                // Uses the video window's DPI rather than _dpiScale, because this window has not
                // been shown yet, so its Loaded handler has not filled in the scale.
                var dpi = DPIHelper.GetDpiFromVisual(videoWindow_);
                // PointToScreen gives the video window's client origin in physical pixels. For
                // example, (480, 270) at scale 1.5 gives Left 320 and Top 180.
                position = videoWindow_.PointToScreen(position);
                this.Left = position.X / dpi;
                this.Top = position.Y / dpi;
                // ActualHeight and ActualWidth are already in WPF units, so they are copied
                // without scaling.
                this.Height = videoWindow_.ActualHeight;
                this.Width = videoWindow_.ActualWidth;
                this.Show();
            }
        }

        /// <summary>
        /// Returns early when the event reports the same PixelsPerDip, or when the re-read scale is
        /// within 0.00001 of the cached one. Otherwise it caches the new scale and re-aligns over
        /// the video window.
        /// </summary>
        void ToolWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
            {
                return;
            }

            var currScale = DPIHelper.GetDpiFromVisual(this);

            if (Math.Abs(currScale - this._dpiScale) < 0.00001)
                return;

            this._dpiScale = currScale;

            if (videoWindow_ == null)
            {
                return;
            }

            Point position = new Point(0, 0);
            position = videoWindow_.PointToScreen(position);
            this.Left = position.X / _dpiScale;
            this.Top = position.Y / _dpiScale;
            this.Height = videoWindow_.ActualHeight;
            this.Width = videoWindow_.ActualWidth;
        }

        /// <summary>
        /// Dragging this window moves the video window to the same Left and Top; the video window's
        /// LocationChanged handler then recomputes this window's position from it.
        /// </summary>
        private void ToolWindow_LocationChanged(object sender, EventArgs e)
        {
            if (videoWindow_ == null)
            {
                return;
            }

            videoWindow_.Left = this.Left;
            videoWindow_.Top = this.Top;
        }

        /// <summary>
        /// Mirrors this window's size onto the video window, and the video window's SizeChanged
        /// handler mirrors it back.
        /// </summary>
        private void ToolWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (videoWindow_ == null)
            {
                return;
            }

            videoWindow_.Height = this.Height;
            videoWindow_.Width = this.Width;
        }

        private void VideoWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (videoWindow_ == null)
                {
                    return;
                }

                Point position = new Point(0, 0);
                position = videoWindow_.PointToScreen(position);
                this.Left = position.X / _dpiScale;
                this.Top = position.Y / _dpiScale;
                // Takes the size from the event's NewSize and repositions with the cached scale.
                this.Height = e.NewSize.Height;
                this.Width = e.NewSize.Width;
            }
            catch (Exception ex)
            {
                // Exceptions here are only written to the console.
                Console.WriteLine(ex);
            }
        }

        private void VideoWindow_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (videoWindow_ == null)
                {
                    return;
                }

                Point position = new Point(0, 0);
                position = videoWindow_.PointToScreen(position);
                this.Left = position.X / _dpiScale;
                this.Top = position.Y / _dpiScale;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Play sets the playing flag before asking the view model to refresh the stream, just as
        /// the refresh button does.
        /// </summary>
        private void OnClickPlay(object sender, RoutedEventArgs e)
        {
            try
            {
                videoVM_.bIsPlaying = true;
                videoVM_.RefreshStream();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void OnClickPause(object sender, RoutedEventArgs e)
        {
            try
            {
                videoVM_.bIsPlaying = false;
                videoVM_.StopPlay();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void OnClickFresh(object sender, RoutedEventArgs e)
        {
            try
            {
                videoVM_.bIsPlaying = true;
                videoVM_.RefreshStream();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Syncs the three render buttons' checked states with the current mode before opening the
        /// popup, so only the active mode shows as checked.
        /// </summary>
        private void OnClickDecoder(object sender, RoutedEventArgs e)
        {
            try
            {
                renderDX11.IsChecked = AngleLiveVM.Instance.eVideoRenderMode == RenderStrategy.D3D11;
                renderDX9.IsChecked = AngleLiveVM.Instance.eVideoRenderMode == RenderStrategy.D3D9;

                renderGDI.IsChecked = AngleLiveVM.Instance.eVideoRenderMode == RenderStrategy.GDI;
                decoderPopup.IsOpen = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        
        /// <summary>
        /// The button's Name picks the strategy, and a name that matches no case keeps the default
        /// D3D9. Only a real change updates the view model and sends ChangeRenderMode over the
        /// pipe; if the pipe is not connected, the message is dropped but the view model still
        /// changes. A sender that is not an FXLIconButton returns before the popup is closed.
        /// </summary>
        private void render_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var strategy = RenderStrategy.D3D9;
                var btn = sender as BelvaTra.UI.Controls.Buttons.FXLIconButton;
                if (btn == null)
                    return;
                switch (btn.Name)
                {
                    case "renderDX11":
                        strategy = RenderStrategy.D3D11;
                        break;
                    case "renderDX9":
                        strategy = RenderStrategy.D3D9;
                        break;
                    case "renderGDI":
                        strategy = RenderStrategy.GDI;
                        break;
                }

                if (strategy != AngleLiveVM.Instance.eVideoRenderMode)
                {
                    AngleLiveVM.Instance.eVideoRenderMode = strategy;
                    var rsp = new ChangeRenderMode
                    {
                        RenderMode =(int) strategy
                    };
                    Communicator.Instance.SendPipe(PrimaryPackType.kSecPackTypeMultiViewWatch, rsp, SecPackType.kSecMultiViewWatchChangeRenderMode.ToString());
                }
                decoderPopup.IsOpen = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void gdVolume_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The new visibility flag is parsed from its string form: visible moves the toast
                // popup to offset -8, hidden to 28.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    volumeToastPopup.VerticalOffset = -8;
                }
                else
                {
                    volumeToastPopup.VerticalOffset = 28;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unmuting restores the last saved nonzero volume, or 50 if none has been saved.
        /// </summary>
        private void OnClickVolumeOpen(object sender, RoutedEventArgs e)
        {
            try
            {
                if (videoVM_.iOldVolume > 0)
                {
                    videoVM_.iVolume = videoVM_.iOldVolume;
                }
                else
                {
                    videoVM_.iVolume = 50;
                }
            }
            catch
            {

            }
        }

        private void OnClickVolumeClose(object sender, RoutedEventArgs e)
        {
            try
            {
                // Saves the volume only when it is above zero, so muting twice does not overwrite
                // the saved value with 0.
                if (videoVM_.iVolume > 0)
                {
                    videoVM_.iOldVolume = videoVM_.iVolume;
                }

                videoVM_.iVolume = 0;
            }
            catch
            {

            }
        }

        /// <summary>
        /// True while a delayed volume send is pending; later changes during the wait are skipped.
        /// </summary>
        bool bVolumeRun;
        private async void OnVolumeChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                await NotifyVolumeChanged();
            }
            catch
            {

            }
        }

        /// <summary>
        /// The first change sets the flag and waits 200 ms, and changes made during the wait return
        /// at once. Because the volume is read only after the delay, the latest value is still
        /// sent. For example, a slider moved 10 → 40 → 70 within the window produces one
        /// ChangeVolume(70).
        /// </summary>
        private async System.Threading.Tasks.Task NotifyVolumeChanged()
        {
            try
            {
                //200 ms内变化仅发送一次
                if (bVolumeRun)
                {
                    return;
                }

                bVolumeRun = true;
                await System.Threading.Tasks.Task.Delay(200);

                // The await resumes on the WPF dispatcher context, so the view model is touched on
                // the UI thread.
                videoVM_.ChangeVolume(videoVM_.iVolume);
                // Saves the nonzero volume so a later unmute restores it.
                if (videoVM_.iVolume > 0)
                {
                    //非静音状态 记录音量
                    videoVM_.iOldVolume = videoVM_.iVolume;
                }

                bVolumeRun = false;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Created on the first hover and reused after that. System.Timers.Timer raises Elapsed on
        /// a thread-pool thread, which is why the popup is closed through InvokeOnUIAsync.
        /// </summary>
        Timer volHideTimer;

        private void openVolume_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                HandleVolBtnEnter();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Both the open-volume and mute buttons come here. It marks the button as hovered, starts
        /// the 300 ms hide timer if it is not running, and opens the volume popup.
        /// </summary>
        private void HandleVolBtnEnter()
        {
            try
            {
                videoVM_.bVolBtnHover = true;

                if (volHideTimer == null)
                {
                    volHideTimer = new Timer();
                    volHideTimer.Interval = 300;
                    volHideTimer.Elapsed += VolHideTimer_Elapsed;
                }

                if (!volHideTimer.Enabled)
                {
                    volHideTimer.Start();
                }

                if (!volumePopup.IsOpen)
                {
                    volumePopup.IsOpen = true;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Checks the hover flags on the timer thread and again on the UI thread, because the mouse
        /// may have re-entered in between. Only then does it stop the timer and close the popup;
        /// while either flag is set, the timer keeps ticking every 300 ms.
        /// </summary>
        private void VolHideTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (videoVM_.bVolBtnHover || videoVM_.bVolPopupHover)
                {
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (videoVM_.bVolBtnHover || videoVM_.bVolPopupHover)
                        {
                            return;
                        }

                        volHideTimer.Stop();

                        volumePopup.IsOpen = false;
                    }
                    catch
                    {

                    }
                });
            }
            catch
            {

            }
        }

        private void openVolume_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Clearing only the button flag leaves the popup open while its own hover flag is
                // set.
                videoVM_.bVolBtnHover = false;
            }
            catch
            {

            }
        }

        private void muteVolume_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                HandleVolBtnEnter();
            }
            catch
            {

            }
        }

        private void muteVolume_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                videoVM_.bVolBtnHover = false;
            }
            catch
            {

            }
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Hovering this grid counts as popup hover, which keeps the hide timer from
                // closing the popup.
                videoVM_.bVolPopupHover = true;
            }
            catch
            {

            }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                videoVM_.bVolPopupHover = false;
            }
            catch
            {

            }
        }

        private void LineStream_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                streamPopup.IsOpen = true;
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Picks a stream within the clicked line. It takes the first stream whose bitrate equals
        /// the current one (when both have MultiStreamInfo) or whose display name matches, and
        /// otherwise the line's last stream. The choice is recorded as the user's bitrate. A user
        /// who is not logged in and picks a rate at or above iMaxRateWithoutLogin is sent to login,
        /// with that rate stored for an automatic switch, instead of playing.
        /// </summary>
        private void LineRadioButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var radio = sender as BelvaTra.UI.Controls.Buttons.FXLIconButton;
                if (radio != null)
                {
                    if (radio.Tag is LineItem lineItem)
                    {
                        StreamItem target = null;
                        var playNow = videoVM_.PlayNowStreamItem;
                        foreach (var s in lineItem.vStreamItems)
                        {
                            if (playNow != null && ((playNow.MultiStreamInfo != null && s.MultiStreamInfo != null &&
                                playNow.MultiStreamInfo.iBitRate == s.MultiStreamInfo.iBitRate) || playNow.sDisplayName==s.sDisplayName))
                            {
                                target = s;
                                break;
                            }
                        }

                        if (target == null)
                        {
                            if (lineItem.vStreamItems?.Count > 0)
                            {
                                // The loop starts at the last index and breaks at once, so target
                                // becomes the list's last item.
                                for (int i = lineItem.vStreamItems.Count - 1; i >= 0; i--)
                                {
                                    target = lineItem.vStreamItems[i];
                                    break;
                                }
                            }
                            
                        }

                        if (target != null)
                        {
                            // Uses MultiStreamInfo.iBitRate when it is above 0, and otherwise
                            // LiveRate. A null MultiStreamInfo makes the comparison false, so
                            // LiveRate is used; for example, iBitRate 0 with LiveRate 2000 gives
                            // 2000.
                            videoVM_.iLastUserSelectBitRate = target.MultiStreamInfo?.iBitRate > 0
                                ? target.MultiStreamInfo.iBitRate
                                : target.LiveRate;

                            //登录相关
                            if (!FXService.Instance.bLogined)
                            {
                                var targetBitRate = target.MultiStreamInfo?.iBitRate > 0
                                    ? target.MultiStreamInfo.iBitRate
                                    : target.LiveRate;
                                // For example, with iMaxRateWithoutLogin at 2000, a 4000 target
                                // opens login and returns, while 1200 plays at once.
                                if (targetBitRate >= AngleLiveVM.Instance.iMaxRateWithoutLogin)
                                {
                                    videoVM_.iAutoSwitchStreamAfterLogin = targetBitRate;

                                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                                    return;
                                }
                            }

                            videoVM_.PlayStreamItem(target, false);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same bitrate recording and login rule as the line buttons, applied directly to the
        /// clicked stream with no fallback search.
        /// </summary>
        private void StreamRadioButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var radio = sender as BelvaTra.UI.Controls.Buttons.FXLIconButton;
                if (radio != null)
                {
                    if (radio.Tag is StreamItem streamItem)
                    {
                        videoVM_.iLastUserSelectBitRate = streamItem.MultiStreamInfo?.iBitRate > 0
                            ? streamItem.MultiStreamInfo.iBitRate
                            : streamItem.LiveRate;

                        //登录相关
                        if (!FXService.Instance.bLogined)
                        {
                            var targetBitRate = streamItem.MultiStreamInfo?.iBitRate > 0
                                ? streamItem.MultiStreamInfo.iBitRate
                                : streamItem.LiveRate;
                            if (targetBitRate >= AngleLiveVM.Instance.iMaxRateWithoutLogin)
                            {
                                videoVM_.iAutoSwitchStreamAfterLogin = targetBitRate;
                                LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                                return;
                            }
                        }

                        videoVM_.PlayStreamItem(streamItem, false);
                    }
                }
            }
            catch
            {

            }
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Hovering the window sets the flag that shows the overlay widgets, and leaving
                // clears it.
                videoVM_.bShowToolWindowWidgets = true;
            }
            catch
            {

            }
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                videoVM_.bShowToolWindowWidgets = false;
            }
            catch
            {

            }
        }

        private void OnClickChangeMainView(object sender, MouseButtonEventArgs e)
        {
            try
            {
                videoVM_.ChangeMainView();
                // Reports the click under a fixed event path after switching the main view.
                BelvaTra.Report.WelriTo.ReportEvent("usr/click/moreroom_switchtomain", "");
            }
            catch
            {

            }
        }

        private void OnClickGoToLiveRoom(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the live room for the anchorId on this window's view model, then reports
                // the click.
                videoVM_.GoToLiveRoom(videoVM_.anchorId);

                BelvaTra.Report.WelriTo.ReportEvent("usr/click/moreroom_enterliveroom", "");

            }
            catch
            {

            }
        }

        private void TopControls_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Width left after the left-hand stack. For example, 300 - 180 = 120, minus the
                // fixed 85 gives 35, which is above 25, so the button shows; with 200 on the left
                // it drops to 15 and the button is hidden.
                var bigbtn_space = (this.TopControls.ActualWidth - this.TopLeftStackPanel.ActualWidth);
                var fixwidth = 2 * 40 + 5;//最小化按钮宽度 预估订阅按钮宽度的一半
                var subscribe_space = bigbtn_space - fixwidth;
                // Hidden rather than Collapsed, so the button keeps its layout space in WPF.
                this.btnSubscribe.Visibility = subscribe_space > 25 ? Visibility.Visible : Visibility.Hidden;
            }
            catch
            {

            }
        }
    }
}
