/*
 * One numbered video tile. It creates its own VideoVM and a VideoWindow built on that view model,
 * and forwards StartPlay, StopPlay and ChangeVolume to the window. The constructor forces the
 * window's handle into existence and sets its size to zero; the window is attached to PlayerView
 * only when the tile first loads. The pay-live unlock button sends users who are not logged in to
 * login; otherwise it opens the anchor's room and, for paid rooms, reports a click event. The
 * grid's visibility handler reports a show event when the grid becomes visible in a paid room.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Report;
using BelvaTra.UI;

namespace Zenterix.AngleLive.Module.Video.View
{
    /// <summary>
    /// VideoView.xaml 的交互逻辑
    /// </summary>
    public partial class VideoView : System.Windows.Controls.UserControl
    {
        private VideoVM videoVM_ = null;

        private VideoWindow videoWindow_ = null;

        public VideoView(int videoIndex)
        {
            InitializeComponent();

            // The VideoVM receives this view and the index, which VideoLayout passes as 1, 2 or 3.
            DataContext = videoVM_ = new VideoVM(this, videoIndex);
            this.Loaded += OnLoaded;

            videoWindow_ = new VideoWindow(videoVM_);

            // EnsureHandle creates the native window handle without calling Show on the window.
            new System.Windows.Interop.WindowInteropHelper(videoWindow_).EnsureHandle();
            videoWindow_.Width = 0;
            videoWindow_.Height = 0;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handler unhooks itself first, so SetEntry runs only on the first Loaded
                // event, even if the tile is unloaded and loaded again.
                this.Loaded -= OnLoaded;
                videoWindow_.SetEntry(PlayerView);
            }
            catch { }
        }

        public void StartPlay(VelreNex.MultiViewWatch.StreamInfo streamInfo)
        {
            try
            {
                // Exceptions from the window are swallowed, so the caller gets no signal when a
                // start fails.
                videoWindow_.StartPlay(streamInfo);
            }
            catch { }
        }

        public void StopPlay()
        {
            try
            {
                videoWindow_.StopPlay();
            }
            catch { }
        }
        public void ChangeVolume(int volume)
        {
            try
            {
                videoWindow_.ChangeVolume(volume);
            }
            catch { }
        }

        //付费直播间解锁
        private void PayLiveUnlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Login is checked first; a click while not logged in only opens the login flow
                // and skips both the room jump and the report.
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
                    return;
                }
                if (videoVM_ != null)
                {
                    // The room jump comes before the paid-room check, so every logged-in click
                    // navigates, and only paid rooms also report.
                    videoVM_?.GoToLiveRoom(videoVM_.anchorId);

                    //抽出公共参数，为了复用
                    if (videoVM_._bPayLiveRoom)
                    {
                        var dicReportParam = videoVM_.GetReportParams();
                        // The dictionary of report parameters is flattened into key/value tuples,
                        // the form ReportEventWithPropParam takes.
                        var listReportParam = new List<Tuple<string, string>>();
                        foreach (var keyValue in dicReportParam)
                        {
                            listReportParam?.Add(new Tuple<string, string>(keyValue.Key, keyValue.Value));
                        }

                        WelriTo.ReportEventWithPropParam("click/unlock_paylive", "", listReportParam, "直播间多屏", "");
                    }
                }
            }
            catch { }
        }

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue of IsVisible is a boxed bool; its text form is parsed back, so "True"
                // becomes true.
                var bShow = bool.Parse(e.NewValue.ToString());
                if(bShow)
                {
                    if(videoVM_ != null)
                    {
                        if(videoVM_._bPayLiveRoom)
                        {
                            var dicReportParam = videoVM_.GetReportParams();
                            var listReportParam = new List<Tuple<string, string>>();
                            foreach (var keyValue in dicReportParam)
                            {
                                listReportParam?.Add(new Tuple<string, string>(keyValue.Key, keyValue.Value));
                            }

                            // This report uses the same parameters as the click report; it differs
                            // in the event name and in filling the last argument.
                            WelriTo.ReportEventWithPropParam("show/unlock_paylive", "", listReportParam, "直播间多屏", "播放器");
                        }
                    }
                }
            }
            catch { }
        }
    }
}
