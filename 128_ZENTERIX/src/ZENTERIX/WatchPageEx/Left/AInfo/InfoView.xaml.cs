/*
 * Code-behind for the live-room anchor info strip: it paints its background from the watch
 * container's background grid, and it turns clicks into browser launches, analytics reports and
 * message-bus posts. Every handler reads the current anchor's id, nick and avatar from the shared
 * WatchVM singleton at the moment of the click. As the grid narrows, a width-driven layout hides
 * secondary elements one by one, and a one-off exposure event is reported through a flag also kept
 * on WatchVM.
 */
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.WatchPageEx.Left.AInfo
{
	/// <summary>
	/// InfoView.xaml 的交互逻辑
	/// </summary>
	public partial class InfoView : UserControl
	{
		/// <summary>
		/// Built on the first Loaded event and reused afterwards, since Loaded can fire again each
		/// time the control re-enters the visual tree.
		/// </summary>
		VisualBrush _mainBackVisualBrush;

		// 短链域名通用
		private readonly string _anchorHomePageUrl = BelvaTra.FXService.Instance.bDevEnv ?
			"https://test-www.streamsite.example/video/" : "https://www.streamsite.example/video/";

		public InfoView()
		{
			this.InitializeComponent();

			this.Loaded += InfoView_Loaded;

		}
		
		void InfoView_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				if (_mainBackVisualBrush == null)
				{
					// The brush mirrors the live content of the shared background grid. Because
					// the viewbox units are absolute, the rectangle's offset of 200,50 is a
					// position in that grid's own coordinates, not a fraction of its size.
					_mainBackVisualBrush = new VisualBrush(ViewModel.WatchVM.Instance.watchContainer.backGroundGrid);
					_mainBackVisualBrush.Stretch = Stretch.None;
					_mainBackVisualBrush.AlignmentX = AlignmentX.Left;
					_mainBackVisualBrush.AlignmentY = AlignmentY.Top;
					_mainBackVisualBrush.ViewboxUnits = BrushMappingMode.Absolute;
					_mainBackVisualBrush.Viewbox = new Rect(200, 50, 0, 1);
				}
				back.Background = _mainBackVisualBrush;
			}
			catch
			{ }
		}

		private void Presenter_Avatar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// 查看主播详细信息
				if (ViewModel.WatchVM.Instance.lCurPid != 0)
				{
					// With lCurPid 12345 the URL is _anchorHomePageUrl followed by "u/12345"; a
					// pid of 0 opens nothing.
					string anchorUrl = $"{_anchorHomePageUrl}u/" + ViewModel.WatchVM.Instance.lCurPid;

					ProcessStartInfo psi = new ProcessStartInfo(anchorUrl);
					// Shell execution hands the URL to the operating system's default browser
					// instead of trying to run it as an executable.
					psi.UseShellExecute = true;
					Process.Start(psi);
				}

				// The click is reported even when lCurPid is 0, in which case anchor_uid is sent
				// as "0".
				List<Tuple<string, string>> properties = new List<Tuple<string, string>>()
				{
					new Tuple<string, string>("anchor_uid", ViewModel.WatchVM.Instance.lCurPid.ToString()),
					new Tuple<string, string>("game_id", ViewModel.WatchVM.Instance.iCurGameid.ToString()),
				};
				BelvaTra.Report.WelriTo.ReportEventWithPropParam(
					"click/liveroom_anchoravatar", "点击/直播间_主播头像 ", properties, "直播间", "主播头像");
			}
			catch (Exception exx)
			{
				LogHelper.LogError(exx.Message);
			}
		}


		private void BackCtrl_Clicked(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// 还原到当前条源
				// 点击返回直播间的时候，要告诉视频窗口
				VelreNex.SolvoVo.EnterWatch msg = new VelreNex.SolvoVo.EnterWatch();
				// Posting EnterWatch with bEnter true for the current pid asks the watch window to
				// go back to this same room; sContext carries a room-entry quality trace tagged
				// with the vod-page step.
				msg.bEnter = true;
				msg.lPid = ViewModel.WatchVM.Instance.lCurPid;
				msg.sNick = ViewModel.WatchVM.Instance.sNick;
				msg.BusinessName = "返回直播间按钮";
				msg.sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(
					BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.MatchVodPageModule, 
					msg.lPid, "", "match vod page to live room");
				BelvaTra.MsgBus.MsgService.PostMsg(msg);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}
		
		// 聊天
		private void PrivateMessage_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				VelreNex.WelriVo.ChatToUser chatToUser = new VelreNex.WelriVo.ChatToUser();
				chatToUser.lUid = ViewModel.WatchVM.Instance.lCurPid;
				chatToUser.sNick = ViewModel.WatchVM.Instance.sNick;
				chatToUser.sAvatar = ViewModel.WatchVM.Instance.sAvatarImage;
				chatToUser.bReOpenImWin = false;
				chatToUser.bSubscribe = Subscribe.ViewModel.SubscribeViewModel.Instance.bSubscribe;

				// The click is reported before the message is posted, so it still counts if
				// posting throws.
				BelvaTra.Report.WelriTo.ReportEventWithPropParam(
					"click/live_private_chat_entrance", "点击直播间私聊入口",
					null, "直播间", "私信入口");

				BelvaTra.MsgBus.MsgService.PostMsg(chatToUser);

			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void GuardBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				BelvaTra.Report.WelriTo.ReportEvent("Click/Audience/LiveRoom/GuardianAnchor", "");
				// A logged-out user only gets the login prompt over the top window, and the
				// recharge view is not opened afterwards, so a second click is needed once logged
				// in.
				if (!BelvaTra.FXService.Instance.bLogined)
				{
					BelvaTra.Login.LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
				}
				else
				{
					BelvaTra.MsgBus.MsgService.PostMsg(new VelreNex.WelriVo.ShowRecharge 
					{ 
						iMode = 3, lPid = ViewModel.WatchVM.Instance.lCurPid 
					});
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}


		private void InfoGrid_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			try
			{
				// Each element has its own width threshold, and Hidden keeps its layout slot so
				// neighbours do not shift. At 420, for example, the group chat, private-chat
				// button, fire grid and start time are hidden, while popularity (over 405) and
				// room id stay visible.
				double gridWidth = e.NewSize.Width;

				// 右上的聊天组件
				groupchatCtrl.Visibility = gridWidth <= 590 ? Visibility.Hidden : Visibility.Visible;
				// 私聊按钮
				IMBtn.Visibility = gridWidth <= 550 ? Visibility.Hidden : Visibility.Visible;
				// This runs on every resize while the button shows; the flag checked inside
				// ReportIMBtnShow limits the exposure event to one report.
				if (IMBtn.Visibility == Visibility.Visible)
				{
					ReportIMBtnShow();
				}					
				// 交友火
				JiaoyouFireGrid.Visibility = gridWidth <= 450 ? Visibility.Hidden : Visibility.Visible;
				// 人气值
				PopularityGrid.Visibility = gridWidth <= 405 ? Visibility.Hidden : Visibility.Visible;
				// 开播时间
				LastStartGrid.Visibility = gridWidth <= 430 ? Visibility.Hidden : Visibility.Visible;
				// 房间号
				RoomIdPanel.Visibility = gridWidth <= 330 ? Visibility.Hidden : Visibility.Visible;
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void ReportIMBtnShow()
		{
			try
			{
				if (ViewModel.WatchVM.Instance.bIMShowReportFlag)
				{
					return;
				}
				// The flag is set before reporting, so a failed report is not retried; because it
				// lives on WatchVM, it is shared with InfoViewInGame's copy of this method.
				ViewModel.WatchVM.Instance.bIMShowReportFlag = true;

				BelvaTra.Report.WelriTo.ReportEventWithPropParam(
					"show/live_private_chat_entrance", "曝光直播间私聊入口",
					null, "直播间", "私信入口");
			}
			catch (Exception ex)
			{
				LogHelper.LogError("ReportIMBtnShow Error " + ex.Message);
			}
		}

		private void DeltaForce_Click(object sender, MouseButtonEventArgs e)
		{
			// Does nothing when no popup opener is registered on WatchVM.
			ViewModel.WatchVM.Instance.OpenRecommendPopup?.Invoke();
		}
	}
}
