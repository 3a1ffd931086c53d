/*
 * Static front end for a video player. It lazily creates one shared instance each of the video
 * control, the two tool bars, the VOD list window, the play button and the line-change tip. The
 * Create* methods move each of these into a caller's Grid, and the play, stop and other calls are
 * forwarded to VideoVM.Instance() and the video control. Calls that go through _videoView do
 * nothing until VideoInstance() has built the control, for example through CreateVideoView, so
 * that call should come before playback. Most methods catch and discard every exception.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Threading;
using Zenterix.PlayerModel.ViewModel;
using QuaneRex;

namespace Zenterix.PlayerModel
{
	public class VideoImpl
	{
		public enum VideoTypeEnum : byte
		{
			Live,
			Vod,
			LiveRoomReplay,
			MatchRoomReplay,
			// The TV replays VideoTypeToVisible hides the tool bar for.
			TvReplayVod,
			TvReplayVod1080p
		}

		/// <summary>
		/// Holds the current video type. As a static enum field it starts at Live, the zero member,
		/// until VideoType is set.
		/// </summary>
		private static VideoTypeEnum _VideoTypeEnum;

		private static VideoControl _videoView = null;
		private static VideoToolBar _toolBar = null;
		private static VodToolBar _VodToolbar = null;
		private static VodListToolWnd _VodListToolWnd = null;
		private static PlayButton _playbtn = null;
		private static VideoChangeLineTip _videoLineStreamTip = null;

		public static VideoTypeEnum VideoType
		{
			get
			{
				return _VideoTypeEnum;
			}
			set
			{
				_VideoTypeEnum = value;
				// Keeps the view model's copy in step. Writing the field directly would leave
				// VideoVM with the old type.
				VideoVM.Instance().eVideoType = value;
			}
		}

		public static VideoControl VideoInstance()
		{
			// The control is built on the first call and then reused, so later calls move this
			// same instance between grids instead of creating new ones.
			return (_videoView == null) ? (_videoView = new VideoControl()) : _videoView;
		}

		public static VideoToolBar ToolBarInstance()
		{
			return (_toolBar == null) ? (_toolBar = new VideoToolBar()) : _toolBar;
		}

		public static VodToolBar VodToolbar
		{
			get
			{
				return (_VodToolbar == null) ? (_VodToolbar = new VodToolBar()) : _VodToolbar;
			}
		}

		public static void ResetVodToolBar()
		{
            try
            {
                // Checks the field and not the VodToolbar getter, because the getter would build a
                // tool bar only to reset it.
                if (_VodToolbar == null)
                {
                    return;
                }
                VodToolbar?.Reset();
            }
            catch
            {
            }
		}

		public static VodListToolWnd VodListToolWnd
		{
			get
			{
				return (_VodListToolWnd == null) ? (_VodListToolWnd = new VodListToolWnd()) : _VodListToolWnd;
			}
		}

		public static PlayButton PlayBtnInstance()
		{
			return (_playbtn == null) ? (_playbtn = new PlayButton()) : _playbtn;
		}

		public static VideoChangeLineTip VideoLineStreamTipInstance()
		{
			return (_videoLineStreamTip == null) ? (_videoLineStreamTip = new VideoChangeLineTip()) : _videoLineStreamTip;
		}

        public static Grid ParentGrid { get; set; }

		public static void CreateVideoView(Grid gr)
		{
            try
            {
                // A WPF element can have only one parent. It is added directly when it has none,
                // and detached from its old Grid first when it has a different one. If the old
                // parent is not a Grid, the 'as' cast gives null, the exception is swallowed and
                // the element stays where it was.
                if (VideoInstance().Parent == null)
                {
                    gr.Children.Add(VideoInstance());
                }
                else if (VideoInstance().Parent != gr)
                {
                    (VideoInstance().Parent as Grid).Children.Remove(VideoInstance());
                    gr.Children.Add(VideoInstance());
                }

                // This is set only after the control has been placed, so it is skipped whenever
                // placement throws.
                ParentGrid = gr;
            }
            catch
            {
            }
		}

		public static void CreateBarViewMatch(Grid gr)
		{
            try
            {
                if (VodToolbar.Parent == null)
                {
                    gr.Children.Add(VodToolbar);
                }
                else if (VodToolbar.Parent != gr)
                {
                    (VodToolbar.Parent as Grid).Children.Remove(VodToolbar);
                    gr.Children.Add(VodToolbar);
                }
            }
            catch
            {
            }

            // This is a separate try block, so a failure while attaching the tool bar above does
            // not stop the list window setup.
            try
            {
                // The window is taken to be the grandparent of gr: gr's parent Grid's parent. If
                // gr's parent is not a Grid, this throws and the whole block is skipped.
                Window win = (gr.Parent as Grid).Parent as Window;
                if (VodListToolWnd.Owner == null || VodListToolWnd.Owner != win)
                {
                    VodListToolWnd.Owner = win;
                }

                // The list window is shown only for plain VOD. It is still resized for the other
                // types.
                if (VideoType == VideoTypeEnum.Vod)
                {
                    VodListToolWnd.Show();
                }

                ResizeVodListToolWnd(VodListToolWnd.Owner);
            }
            catch
            {
            }
		}

		public static void CreateBarView(Grid gr)
		{
            try
            {
                if (ToolBarInstance().Parent == null)
                {
                    gr.Children.Add(ToolBarInstance());
                }
                else if (ToolBarInstance().Parent != gr)
                {
                    (ToolBarInstance().Parent as Grid).Children.Remove(ToolBarInstance());
                    gr.Children.Add(ToolBarInstance());
                }
            }
            catch
            {
            }
		}

		public static void CreateLinestreamChangeView(Grid gr)
		{
            try
            {
                if (VideoLineStreamTipInstance().Parent == null)
                {
                    gr.Children.Add(VideoLineStreamTipInstance());
                }
                else if (VideoLineStreamTipInstance().Parent != gr)
                {
                    (VideoLineStreamTipInstance().Parent as Grid).Children.Remove(VideoLineStreamTipInstance());
                    gr.Children.Add(VideoLineStreamTipInstance());
                }
            }
            catch
            {
            }
		}

		public static void CreatePlayButton(Grid gr)
		{
            try
            {
                if (PlayBtnInstance().Parent == null)
                {
                    gr.Children.Add(PlayBtnInstance());
                }
                else if (PlayBtnInstance().Parent != gr)
                {
                    (PlayBtnInstance().Parent as Grid).Children.Remove(PlayBtnInstance());
                    gr.Children.Add(PlayBtnInstance());
                }
            }
            catch
            {
            }
		}

        public static void DoLivingStream(ZENTERIX.BeginLiveNotice tNotice, ZENTERIX.StreamSettingNotice tStreamSetting)
		{
            try
            {
                // A null notice is ignored. A null tStreamSetting is passed on unchecked.
                if (tNotice == null)
                {
                    return;
                }

                VideoVM.Instance().HandleLivingStream(tNotice, tStreamSetting);
            }
            catch
            {
            }
		}

		public static void StopVideo()
		{
            try
            {
                // The view model is stopped first, then the control, then the VOD tool bar. An
                // exception at any step skips the steps after it.
                VideoVM.Instance().OnStop();
                _videoView?.Stop();
                ResetVodToolBar();
            }
            catch
            {
            }
		}

		public static void SetInRoom(bool isInRoom)
		{
			try
			{
				_videoView?.SetInRoom(isInRoom);
			}
			catch
			{
			}
		}

		public static void PauseVideo()
		{
            try
            {
                _videoView?.Pause();
            }
            catch
            {
            }
		}

		public static void ReplayVideo()
		{
            try
            {
                // Live restarts through the view model, and the replay types resume on the
                // control. TvReplayVod and TvReplayVod1080p match no case, so for them this does
                // nothing.
                switch (VideoType)
                {
                    case VideoTypeEnum.Live:
                        VideoVM.Instance().RePlayVideo();
                        break;

                    case VideoTypeEnum.Vod:
                        _videoView?.ResumeVod();
                        break;

                    case VideoTypeEnum.LiveRoomReplay:
                        _videoView?.ResumeLiveRoomReplay();
                        break;

                    case VideoTypeEnum.MatchRoomReplay:
                        _videoView?.ResumeMatchRoomReplay();
                        break;
                }
            }
            catch
            {
            }
		}

		public static void PlayVodList(string title, List<string> video_url_list)
		{
			// The type is set first so the view model already sees Vod when the list loads. There
			// is no try block here: an empty list makes video_url_list[0] throw to the caller
			// after LoadList has run.
			VideoType = VideoTypeEnum.Vod;
			VodListToolWnd.LoadList(title, video_url_list);
			// Playback starts with the first URL in the list.
			PlayVod(title, video_url_list[0]);
			VideoVM.Instance().DoRePlay();
		}

        public static void PlayLiveRoomReplayVideo(QuaneRex.StreamInfo streamInfo)
        {
            try
            {
                VideoType = VideoTypeEnum.LiveRoomReplay;
                // bPlaying is marked before the control starts the replay.
                VideoVM.Instance().bPlaying = true;
                _videoView?.PlayLiveRoomReplay(streamInfo);
                VideoVM.Instance().DoRePlay();
            }
            catch
            {
            }
        }

		public static void PlayVod(string title, string video_url)
		{
			// CheckBeginInvokeOnUI runs the delegate at once on the UI thread and queues it
			// otherwise. Off the UI thread, the PlayVod call below can therefore run before the
			// window becomes visible.
			DispatcherHelper.CheckBeginInvokeOnUI(delegate
			{
				VodListToolWnd.Visibility = Visibility.Visible;
				VideoVM.Instance().bPlaying = true;
			});
			_videoView?.PlayVod(title, video_url);
		}

		public static void ResumeVod()
		{
			_videoView?.ResumeVod();
		}

		public static void DoBarrageCtrl()
		{
			DispatcherHelper.CheckBeginInvokeOnUI(delegate
			{
				VideoVM.Instance().BarrageCmd?.Execute(null);
			});
		}

		public static void DoPush(long lUri, List<byte> vData)
		{
            // Push data goes straight to the control on the caller's thread. It is dropped if the
            // control has not been created.
            _videoView?.DoPush(lUri, vData);
		}

		/// <summary>
		/// Each call builds a new map from push URI to handler, and all five URIs route to DoPush.
		/// Dictionary.Add throws on a duplicate key, and that exception is swallowed, so the map
		/// would then hold only the entries added before it.
		/// </summary>
		public static Dictionary<long, Action<long, List<byte>>> GetRegisterList()
		{
			Dictionary<long, Action<long, List<byte>>> list_push = new Dictionary<long, Action<long, List<byte>>>();
			try
			{
				list_push.Add(1400L, DoPush);
				list_push.Add(6298L, DoPush);
				list_push.Add(1100003L, DoPush);
				list_push.Add(1025307L, DoPush);
				list_push.Add(1025308L, DoPush);
			}
			catch
			{
			}
			return list_push;
		}

		public static void ParentKeyEvent(object parent, object child, KeyEventArgs e)
		{
			// Only a VideoToolBar child receives the key event. Any other child is ignored.
			if (child is VideoToolBar)
			{
				(child as VideoToolBar).ParentKeyEvent(parent, e);
			}
		}

		public static void ParentMouseLeftButtonDownEvent(object parent, object child)
		{
			if (child is VideoToolBar)
			{
				(child as VideoToolBar).ParentMouseLeftButtonDownEvent(parent);
			}
		}

		public static void OnVideoToolVisibleChanged(bool bVisible)
		{
			// Only one tool bar follows bVisible, and the other is forced hidden. Vod drives the
			// VOD tool bar, while every other type, including the TV replays through default,
			// drives the main tool bar. The fields are used instead of the getters, so no tool bar
			// is created here.
			switch (VideoType)
			{
                case VideoTypeEnum.Live:
                case VideoTypeEnum.LiveRoomReplay:
                case VideoTypeEnum.MatchRoomReplay:
                    _toolBar?.OnVideoToolVisibleChanged(bVisible);
                    _VodToolbar?.OnVideoToolVisibleChanged(false);
					break;

                case VideoTypeEnum.Vod:
                    _toolBar?.OnVideoToolVisibleChanged(false);
                    _VodToolbar?.OnVideoToolVisibleChanged(bVisible);
					break;

				default:
                    _toolBar?.OnVideoToolVisibleChanged(bVisible);
                    _VodToolbar?.OnVideoToolVisibleChanged(false);
					break;
			}
		}

		public static void CheckBarrageForMiniWin()
		{
            try
            {
                VideoVM.Instance().CheckBarrageForMinWinModel();
            }
            catch
            {
            }
		}

		public static void ResizeVodListToolWnd(Window owner_wnd)
		{
			try
			{
				// This returns early while the VOD tool bar has not been placed in a grid.
				if (VodListToolWnd == null || VodToolbar == null || VodToolbar.Parent == null)
                {
                    return;
                }

                VodListToolWnd.Width = 220.0;
                // The bar's grid height is counted as at least 40. For example, an owner 720 high
                // with a 60-high grid gives a list height of 660, and with a 30-high grid it gives
                // 720 - 40 = 680.
                double height = System.Math.Max((VodToolbar.Parent as Grid).ActualHeight, 40.0);
                // Abs keeps the height positive when the bar is taller than the owner. For
                // example, an owner 30 high with height 40 gives 10.
                VodListToolWnd.Height = System.Math.Abs(owner_wnd.ActualHeight - height);

                var TopLeft = new Point(owner_wnd.Left, owner_wnd.Top);
                owner_wnd.PointFromScreen(TopLeft);

                // The fixed 220-wide window lines up with the owner's right edge. For example, an
                // owner with Left 100 and width 1280 places it at Left 1160, at the owner's Top.
                VodListToolWnd.Left = TopLeft.X + owner_wnd.ActualWidth - 220.0;
                VodListToolWnd.Top = TopLeft.Y;

			}
			catch (Exception)
			{
			}
		}

        public static void DoOnGroupRegist(bool bReg, int iRet, List<string> vGroupId, List<string> vP2PSupportGroupId)
        {
            try
            {
                // The group registration result is forwarded unchanged to the control. It is
                // ignored if the control does not exist.
                _videoView?.HandleGroupRegistFinish(bReg, iRet, vGroupId, vP2PSupportGroupId);
            }
            catch
            {
            }
        }

        public static void WsExitAllP2PGroup(long lPid)
        {
            try
            {
                // This is forwarded to the control for the given lPid, with any exception
                // discarded.
                _videoView?.ExitAllP2PGroup(lPid);
            }
            catch
            {
            }
        }
	}
}
