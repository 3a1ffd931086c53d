/*
 * Hosts a native player panel and drives playback through the Communicator pipe. Each public call
 * builds a MultiViewWatch request keyed by the panel's window handle and sends it with its
 * secondary pack type as a string. StartPlay fills the stream with the current user's identity; if
 * the communicator is not connected yet, it keeps the stream in a one-slot cache instead of
 * sending. The ready-event handler replays that cached stream once. Size changes of the host send
 * a ChangeSize request, and every sending method swallows exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AngleLive.Module.Video.View
{
    /// <summary>
    /// PlayerContainerView.xaml 的交互逻辑
    /// </summary>
    public partial class PlayerContainerView : UserControl
    {
        /// <summary>
        /// This field holds only the latest stream requested while disconnected; a second StartPlay
        /// before the connection comes up overwrites the first.
        /// </summary>
        private VelreNex.MultiViewWatch.StreamInfo streamInfoCache_;

        private MsgBusImpl msgBusImpl_ { get; set; } = new MsgBusImpl();

        /// <summary>
        /// The handle is read once in the constructor and copied into the handle field of every
        /// request, tying each request to this panel.
        /// </summary>
        private Int64 windowHwnd_ = 0;

        private VideoVM videoVM_ = null;

        public PlayerContainerView(VideoVM vm)
        {
            InitializeComponent();

            DataContext = videoVM_ = vm;

            // This handler lets a stream requested before the connection exists be sent once the
            // communicator reports ready.
            Communicator.Instance.CommunicatorReadytEvent += OnCommunicatorReadytEvent;

            // The handle is read right after InitializeComponent, when playerPanel exists, and is
            // stored as Int64.
            windowHwnd_ = playerPanel.Handle.ToInt64();
        }

        private void OnCommunicatorReadytEvent(object sender, EventArgs e)
        {
            try
            {
                if (streamInfoCache_ != null)
                {
                    // The field is cleared before the call. If the connection is still down,
                    // StartPlay caches the stream again, so it is not lost; if the send succeeds,
                    // the cache stays empty.
                    var streamInfoCache = streamInfoCache_;
                    streamInfoCache_ = null;
                    StartPlay(streamInfoCache);
                }
            }
            catch { }
        }

        private void OnPlayerWndHostSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ChangeSize();
        }

        public void StartPlay(VelreNex.MultiViewWatch.StreamInfo streamInfo)
        {
            try
            {
                VelreNex.MultiViewWatch.StartPlay req = new VelreNex.MultiViewWatch.StartPlay();
                req.streamInfo = streamInfo;
                req.streamInfo.hwnd = windowHwnd_;
                req.streamInfo.uid = BelvaTra.FXService.Instance.UserId().lUid;
                // sid also takes lUid. Unlike uid, sid is not replaced by the anonymous id when
                // the user is not logged in.
                req.streamInfo.sid = BelvaTra.FXService.Instance.UserId().lUid;
                req.streamInfo.token = BelvaTra.FXService.Instance.UserId().sToken;
                req.streamInfo.tokenType = BelvaTra.FXService.Instance.UserId().iTokenType;
                if(!BelvaTra.FXService.Instance.bLogined)
                {
                    req.streamInfo.uid = BelvaTra.FXService.Instance.lAnonymousUid;
                }

                // The identity fields are set before this check. When a cached stream is replayed,
                // StartPlay runs again and refills them from the login state at that moment.
                if (!Communicator.Instance.connected)
                {
                    streamInfoCache_ = streamInfo;
                    return;
                }

                // The secondary type is sent as the enum member's name, not its numeric value.
                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeMultiViewWatch, req,
                    VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchStartPlay.ToString());
            }
            catch { }
        }

        /// <summary>
        /// StopPlay, ChangeSize and ChangeVolume send immediately. They neither check the
        /// connection nor use the cache, so a call made while disconnected has no replay path here.
        /// </summary>
        public void StopPlay()
        {
            try
            {
                VelreNex.MultiViewWatch.StopPlay req = new VelreNex.MultiViewWatch.StopPlay();
                req.hWnd = windowHwnd_;
                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeMultiViewWatch, req,
                    VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchStopPlay.ToString());
            }
            catch { }
        }

        private void ChangeSize()
        {
            try
            {
                VelreNex.MultiViewWatch.ChangeSize req = new VelreNex.MultiViewWatch.ChangeSize();
                req.hWnd = windowHwnd_;
                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeMultiViewWatch, req,
                    VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchChangeSize.ToString());
            }
            catch { }
        }

        /// <summary>
        /// The volume is passed through unchanged, with no range applied in this method.
        /// </summary>
        public void ChangeVolume(int volume)
        {
            try
            {
                VelreNex.MultiViewWatch.SetVolume req = new VelreNex.MultiViewWatch.SetVolume();
                req.hWnd = windowHwnd_;
                req.volume = volume;
                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeMultiViewWatch, req,
                    VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchSetVolume.ToString());
            }
            catch { }
        }
    }
}
