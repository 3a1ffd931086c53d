/*
 * Code-behind for the in-game variant of the anchor info strip, with the same avatar, back, chat
 * and guard handlers as InfoView, reading the same WatchVM singleton. On load it paints its
 * background from the watch container's grid. It also pulls a rank view out of the chat plugin,
 * loading the plugin on a worker thread and adding the element on the UI thread. Layout is split
 * across two resize handlers: one hides info items by the info grid's width, and the other hides
 * group chat and private chat by the width left after fixed reserves.
 */
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.WatchPageEx.Left.AInfo
{
	/// <summary>
	/// InfoViewInGame.xaml 的交互逻辑
	/// </summary>
	public partial class InfoViewInGame : UserControl
	{
		VisualBrush _mainBackVisualBrush;

		/// <summary>
		/// Set only after CreateElement succeeds, so a failed attempt is retried on the next Loaded
		/// event.
		/// </summary>
		private bool _rankViewCreated;

		// 短链域名通用
		private readonly string _anchorHomePageUrl = BelvaTra.FXService.Instance.bDevEnv ?
			"https://test-www.streamsite.example/video/" : "https://www.streamsite.example/video/";

		public InfoViewInGame()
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
					_mainBackVisualBrush = new VisualBrush(ViewModel.WatchVM.Instance.watchContainer.backGroundGrid);
					_mainBackVisualBrush.Stretch = Stretch.None;
					_mainBackVisualBrush.AlignmentX = AlignmentX.Left;
					_mainBackVisualBrush.AlignmentY = AlignmentY.Top;
					_mainBackVisualBrush.ViewboxUnits = BrushMappingMode.Absolute;
					_mainBackVisualBrush.Viewbox = new Rect(200, 50, 0, 1);
				}
				InfoViewInGameBorder.Background = _mainBackVisualBrush;

				// The plugin is loaded off the UI thread, but the element must be added back on
				// the UI thread because it goes into a WPF children collection.
				Task.Factory.StartNew(() =>
				{
					try
					{
						IModulePlugin plugin = PluginService.Instance.LoadPlugin("Zenterix.ChatView.dll");
						// A null plugin leaves InfoRankViewGrid empty, with nothing logged.
						if (null != plugin)
						{
							BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
							{
								try
								{
									// The flag is checked here rather than before the task starts.
									// Repeated Loaded events may therefore each load the plugin,
									// but once one callback has added the element, later callbacks
									// return early.
									if (_rankViewCreated)
									{
										return;
									}
									Dictionary<string, object> args = new Dictionary<string, object>();
									// The key alone tells the plugin which element to create; its
									// value is not used here. 140 creates only "NChatView": no
									// part holds a rank view for this key.
									args.Add("LoadInfoRankView", null);
									// This runs on every Loaded event, but the rank view is
									// added to the grid only once.
									plugin.CreateElement(InfoRankViewGrid.Children, args);
									_rankViewCreated = true;
								}
								catch (Exception ex)
								{
									LogHelper.LogError(ex.Message);
								}
							});
						}
					}
					catch (Exception ex)
					{
						LogHelper.LogError(ex.Message);
					}
				});
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void Presenter_Avatar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				ViewModel.WatchVM watchVM = Zenterix.WatchPageEx.ViewModel.WatchVM.Instance;

				// 查看主播详细信息
				if (watchVM.lCurPid != 0)
				{
					// With lCurPid 12345 this is _anchorHomePageUrl plus "u/12345", and shell
					// execution opens it in the default browser. The report below is sent even
					// when the pid is 0.
					string anchorUrl = $"{_anchorHomePageUrl}u/" + watchVM.lCurPid;

					ProcessStartInfo psi = new ProcessStartInfo(anchorUrl);
					psi.UseShellExecute = true;
					Process.Start(psi);
				}

				List<Tuple<string, string>> properties = new List<Tuple<string, string>>()
				{
					new Tuple<string, string>("anchor_uid", watchVM.lCurPid.ToString()),
					new Tuple<string, string>("game_id", watchVM.iCurGameid.ToString()),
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
				ViewModel.WatchVM watchVM = Zenterix.WatchPageEx.ViewModel.WatchVM.Instance;

				// 还原到当前条源
				// 点击返回直播间的时候，要告诉视频窗口
				VelreNex.SolvoVo.EnterWatch msg = new VelreNex.SolvoVo.EnterWatch();
				// EnterWatch for the current pid and nick tells the watch window to return to this
				// live room; sContext records the step in the room-entry quality trace.
				msg.bEnter = true;
				msg.lPid = watchVM.lCurPid;
				msg.sNick = watchVM.sNick;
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
				ViewModel.WatchVM watchVM = Zenterix.WatchPageEx.ViewModel.WatchVM.Instance;

				VelreNex.WelriVo.ChatToUser chatToUser = new VelreNex.WelriVo.ChatToUser();
				chatToUser.lUid = watchVM.lCurPid;
				chatToUser.sNick = watchVM.sNick;
				chatToUser.sAvatar = watchVM.sAvatarImage;
				chatToUser.bReOpenImWin = false;
				chatToUser.bSubscribe = Subscribe.ViewModel.SubscribeViewModel.Instance.bSubscribe;

				// Reported before posting, so the click still counts if PostMsg throws.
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
				// Without a login only the login dialog opens over the top window, and the
				// recharge view needs another click afterwards.
				if (!BelvaTra.FXService.Instance.bLogined)
				{
					BelvaTra.Login.LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
				}
				else
				{
					BelvaTra.MsgBus.MsgService.PostMsg(new VelreNex.WelriVo.ShowRecharge 
					{ 
						iMode = 3, 
						lPid = ViewModel.WatchVM.Instance.lCurPid 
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
				// Group chat and private chat are handled in InfoViewInGameGrid_SizeChanged
				// instead. The remaining items keep InfoView's thresholds: at 420 the fire grid
				// and start time hide, while popularity and room id stay.
				double gridWidth = e.NewSize.Width;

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
				// Setting the shared WatchVM flag first means the exposure is reported at most
				// once across both info views, and is not retried if the report fails.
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

		private void InfoViewInGameGrid_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			try
			{
				double gridWidth = e.NewSize.Width;
				double gridHeight = 170;
				double RecommendedControlWidth = 160;
				// This is the width left after reserving 170 and 160. At 600 it is 270 and both
				// controls show; at 520 it is 190, so group chat hides but private chat stays; at
				// 500 it is 170 and both hide.
				double subGridHeight = gridWidth - gridHeight - RecommendedControlWidth;

				// 右上的聊天组件
				GroupChatCtrl.Visibility = subGridHeight < 250 ? Visibility.Hidden : Visibility.Visible;
				// 私聊按钮
				IMBtn.Visibility = subGridHeight < 180 ? Visibility.Hidden : Visibility.Visible;

				// Writes the three values to the trace listeners on every resize.
				System.Diagnostics.Trace.WriteLine($"gWidth:{gridWidth}, sh:{gridHeight}, subH:{subGridHeight}");
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}
	}
}
