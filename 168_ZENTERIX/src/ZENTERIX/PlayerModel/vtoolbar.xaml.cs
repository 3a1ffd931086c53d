/*
 * A WPF toolbar control for the video player that forwards play, pause, refresh, full-screen,
 * mini-player, volume, barrage, stream-quality, report and chat-send clicks to the shared
 * PlayerVM.Vm object. Window-mode changes go out as MiniVideo and SwitchTitletab messages through
 * UIDispatcher. The control subscribes to the view model's PopupLineStream callback to open the
 * stream popup: it re-subscribes on Loaded, unsubscribes on Unloaded, and records its hosting
 * window in CenterInfo. Its visibility is driven by the OnToolWnd* methods and ChangeVisible,
 * which take a mode integer. The _shouldAutoHide flag ties ChangeVisible to auto-hide in mode 1.
 * Many handlers catch and discard exceptions, so a failure part-way through leaves the earlier
 * steps applied.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary.UI;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Message;
using Zenterix.MsgBus.Model.WatchRoom;
using Zenterix.MsgBus.UPWork;
using LoginService = BelvaTra.Login.LoginService;
using Zenterix.PlayerModel.ViewModel;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenterix.PlayerModel
{
	public partial class VToolBar : UserControl
	{
		/// <summary>
		/// Created in OnApplyTemplate, so this and the two volume managers stay null until the
		/// template is applied.
		/// </summary>
		private BelvaTra.UILibrary.Helper.PopupShowMgr barragePopMgr;

		private BelvaTra.UILibrary.Helper.PopupShowMgr volumeOpenPopMgr;

		/// <summary>
		/// Both volume managers drive the same volumePopup, one anchored on the open button and one
		/// on the mute button.
		/// </summary>
		private BelvaTra.UILibrary.Helper.PopupShowMgr volumeMutePopMgr;

		/// <summary>
		/// Volume saved by OnClickVolumeClose for OnClickVolumeOpen to restore; it starts at 0, so
		/// a restore before any mute gives 100.
		/// </summary>
		private int iOldVolume;

		/// <summary>
		/// True while NotifyVolumeChanged is waiting out its delay; calls arriving in that window
		/// send nothing themselves.
		/// </summary>
		private bool bVolumeRun;

		/// <summary>
		/// Cleared when ChangeVisible(1) shows the bar and set again when it hides it;
		/// OnToolWndAutoHide in mode 1 hides only while this is true.
		/// </summary>
		private bool _shouldAutoHide = true;

		public VToolBar()
		{
			// Set before InitializeComponent so the XAML bindings resolve against the view model
			// as they are created.
			base.DataContext = PlayerVM.Vm;
			InitializeComponent();
			try
			{
				PlayerVM vm = PlayerVM.Vm;
				vm.PopupLineStream = (Action)Delegate.Combine(vm.PopupLineStream, new Action(_onPopupLineStream));
				base.Loaded += VToolBar_Loaded;
				base.Unloaded += VToolBar_UnLoaded;
				// Stores DoExitMiniWindow on the shared watch-room info, where it can be invoked
				// without a reference to this control.
				CenterInfo.Instance.WatchRoomInfo.actExitMiniWindow = DoExitMiniWindow;
				RoomLayoutSetting instance = RoomLayoutSetting.Instance;
				// The stream-quality panel is shown only when the room layout setting enables it.
				panelStreamQualitySelect.Visibility = (instance.bShowStreamQualityCfgLayout ? Visibility.Visible : Visibility.Collapsed);
			}
			catch
			{
			}
		}

		private void _onPopupLineStream()
		{
			try
            {
				// Unlike LineStream_OnClick, this path opens the popup without syncing the quality
				// radio buttons.
				this.streamPopup.IsOpen = true;
			}
			catch (Exception ex)
			{
				Logging.Impl.Exception(ex.Message);
			}

        }

		private void VToolBar_Loaded(object sender, RoutedEventArgs e)
		{
			CenterInfo.Instance.toolWindow = Window.GetWindow(this);
			PlayerVM vm = PlayerVM.Vm;
			// Removing before adding keeps exactly one subscription: the constructor already added
			// one, and Loaded can fire again after an Unloaded. Delegate.Remove matches by target
			// and method, so a fresh Action still removes the earlier one.
			vm.PopupLineStream = (Action)Delegate.Remove(vm.PopupLineStream, new Action(_onPopupLineStream));
			vm.PopupLineStream = (Action)Delegate.Combine(vm.PopupLineStream, new Action(_onPopupLineStream));
		}

		private void VToolBar_UnLoaded(object sender, RoutedEventArgs e)
		{
			// Clears the window reference so CenterInfo does not keep pointing at a window this
			// control has left.
			CenterInfo.Instance.toolWindow = null;
			PlayerVM vm = PlayerVM.Vm;
			vm.PopupLineStream = (Action)Delegate.Remove(vm.PopupLineStream, new Action(_onPopupLineStream));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                barragePopMgr = new BelvaTra.UILibrary.Helper.PopupShowMgr();
                volumeOpenPopMgr = new BelvaTra.UILibrary.Helper.PopupShowMgr();
                volumeMutePopMgr = new BelvaTra.UILibrary.Helper.PopupShowMgr();
                barragePopMgr.Init(barrageCtrl, barragePopup, 300, 300);
                volumeOpenPopMgr.Init(openVolume, volumePopup, 300, 300);
                volumeMutePopMgr.Init(muteVolume, volumePopup, 300, 300);
            }
            catch
            {
            }
        }

		private void OnClickPause(object sender, RoutedEventArgs e)
		{
			// The pause notice is sent only if playerExeMgr exists, but bVideoPlay is cleared
			// either way.
			PlayerVM.Vm.playerExeMgr?.NoticePause();
			PlayerVM.Vm.bVideoPlay = false;
		}

		private void OnClickPlay(object sender, RoutedEventArgs e)
		{
			// Play resumes by refreshing the stream, the same steps as OnClickFresh.
			PlayerVM.Vm.NoticeRefreshStream();
            PlayerVM.Vm.bVideoPlay = true;
		}

		private void OnClickFresh(object sender, RoutedEventArgs e)
		{
			PlayerVM.Vm.NoticeRefreshStream();
			PlayerVM.Vm.bVideoPlay = true;
		}

		internal void OnClickFull(object sender, RoutedEventArgs e)
		{
			// Toggles full screen. Entering is refused while the mini player is on. In MiniVideo
			// messages iMode 1 means full screen and iMode 2 the mini player.
			if (PlayerVM.Vm.bFullVideo)
			{
				PlayerVM.Vm.bFullVideo = false;
				UIDispatcher.Instance.PostMessage(new Zenterix.MsgBus.UPWork.MiniVideo
				{
					iMode = 1,
					bEnter = false
				});
				return;
			}
			if (!PlayerVM.Vm.bMiniPlayer)
			{
				PlayerVM.Vm.bFullVideo = true;
				UIDispatcher.Instance.PostMessage(new Zenterix.MsgBus.UPWork.MiniVideo
				{
					bEnter = true,
					iMode = 1
				});
				// Focusing the input lets the user type chat text as soon as full screen starts.
				tbInput.Focus();
			}
		}

		private void OnClickMiniPlayer(object sender, RoutedEventArgs e)
		{
			// Toggles the mini player; leaving goes through DoExitMiniWindow so the room
			// navigation runs too.
			if (PlayerVM.Vm.bMiniPlayer)
			{
				DoExitMiniWindow();
				return;
			}
			PlayerVM.Vm.bMiniPlayer = true;
			UIDispatcher.Instance.PostMessage(new Zenterix.MsgBus.UPWork.MiniVideo
			{
				bEnter = true,
				iMode = 2
			});
		}

		private void DoExitMiniWindow()
		{
			try
			{
				// The flag is cleared and the exit message posted before navigating back to the
				// room activity and switching the title tab to the room.
				PlayerVM.Vm.bMiniPlayer = false;
				UIDispatcher.Instance.PostMessage(new Zenterix.MsgBus.UPWork.MiniVideo
				{
					bEnter = false,
					iMode = 2
				});
				DispatcherProxy.GoToRoomActivity(ActivityRoom.g_roomActivity, true);
				UIDispatcher.Instance.PostMessage(new SwitchTitletab
				{
					eSwitchToRoomtab = TitleTab.TitleTab_Room
				});
			}
			catch
			{
			}
		}

		private void OnClickVolumeOpen(object sender, RoutedEventArgs e)
		{
			// Example: muting at 35 saves 35, so reopening restores 35; if the saved value is 0 or
			// less, the volume goes to 100.
			PlayerVM.Vm.iVolume = ((iOldVolume <= 0) ? 100 : iOldVolume);
			PlayerVM.Vm.playerExeMgr?.NoticeVolume(PlayerVM.Vm.iVolume);
		}

		private void OnClickVolumeClose(object sender, RoutedEventArgs e)
		{
			// Saves the current level before zeroing it, so a later open can restore it.
			iOldVolume = PlayerVM.Vm.iVolume;
			PlayerVM.Vm.iVolume = 0;
			PlayerVM.Vm.playerExeMgr?.NoticeVolume(0);
		}

		private async void OnVolumeChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			await NotifyVolumeChanged();
		}

		public async void ChangeVolume(int volumeOffset)
		{
			// Clamps to 0..100. For example, 95 with an offset of 10 gives 100, and 3 with an
			// offset of -5 gives 0. An offset of 0 takes the Max branch and leaves the volume
			// unchanged.
			if (volumeOffset > 0)
            {
				PlayerVM.Vm.iVolume = Math.Min(PlayerVM.Vm.iVolume + volumeOffset, 100);
			}
			else
            {
				PlayerVM.Vm.iVolume = Math.Max(PlayerVM.Vm.iVolume + volumeOffset, 0);
			}
			await NotifyVolumeChanged();
		}

		/// <summary>
		/// Throttles notices to the player. The first call waits 200 ms and then sends whatever
		/// iVolume holds at that moment, so several slider moves inside the window produce one
		/// notice with the latest value. The awaits resume on the WPF UI thread, so the flag is not
		/// touched concurrently.
		/// </summary>
		private async Task NotifyVolumeChanged()
		{
			if (!bVolumeRun)
			{
				bVolumeRun = true;
				await Task.Delay(200);
				PlayerVM.Vm.playerExeMgr?.NoticeVolume(PlayerVM.Vm.iVolume);
				bVolumeRun = false;
			}
		}

		private void OnClickReport(object sender, RoutedEventArgs e)
		{
			try
			{
				// When the user is not logged in, this opens the login with the main window as
				// owner; the report window is not shown in this call.
				if (!CenterInfo.Instance.UserInfo.bLogined)
				{
					LoginService.Instance.Login(Application.Current.MainWindow);
				}
				else
				{
					PlayerVM.ShowReportWindow();
				}
			}
			catch
			{
			}
		}

		private void OnClickShowBarrage(object sender, RoutedEventArgs e)
		{
			// The flag is set before BarrageCmd runs, so the command executes after the new value
			// is in place.
			PlayerVM.Vm.bShowBarrage = true;
			PlayerVM.Vm?.BarrageCmd?.Execute(null);
		}

		private void OnClickHideBarrage(object sender, RoutedEventArgs e)
		{
			PlayerVM.Vm.bShowBarrage = false;
			PlayerVM.Vm?.BarrageCmd?.Execute(null);
		}

		private void OnClickHardDecode(object sender, RoutedEventArgs e)
		{
			try
			{
				// Flips the hardware-decode setting, then refreshes the stream.
				bool bIsUseHardDecode = PlayerVM.Vm.bIsUseHardDecode;
				bIsUseHardDecode = !bIsUseHardDecode;
				PlayerVM.Vm.bIsUseHardDecode = bIsUseHardDecode;
				PlayerVM.Vm.NoticeRefreshStream();
			}
			catch
			{
			}
		}

		private void _updateVideoQualityConfig()
		{
			// Maps config 0, 1 and 2 to the three radio buttons; any other value leaves them as
			// they are.
			switch (PlayerVM.Vm.iVideoQualityConfig)
			{
				case 0:
					this.DefaultQualityBtn.IsChecked = new bool?(true);
					break;
				case 1:
					this.FluencyPriorityBtn.IsChecked = new bool?(true);
					break;
				case 2:
					this.ClarityPriorityBtn.IsChecked = new bool?(true);
					break;
			}
		}

		private void QualityBtn_Click(object sender, RoutedEventArgs e)
		{
			try
            {
				// An unrecognised button name leaves value at -1, and that value is still passed
				// to ChangeVideoQuality.
				int value = -1;
				TextRadio textRadio = sender as TextRadio;
				if (textRadio == null)
					return;
				string name = textRadio.Name;
				if (name != null)
				{
					if (name == "DefaultQualityBtn")
					{
						value = 0;
						BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/VideoQuality/Default","");
					}
					else if (name == "FluencyPriorityBtn")
					{
						value = 1;
						BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/VideoQuality/Fluency", "");
					}
					else if (name == "ClarityPriorityBtn")
                    {
						value = 2;
						BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/VideoQuality/Sharpness", "");
					}
				}
				PlayerVM.Vm.ChangeVideoQuality(value);
			}
			catch
            {
            }
		}


		private void modeBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				IconButton iconButton = sender as IconButton;
				if (iconButton == null)
					return;
				string modeName = iconButton.Name;
				// Underscores are stripped so the icon buttons reach the same names as the image
				// radios, e.g. "mode_Full" becomes "modeFull".
				modeName = modeName.Replace("_", "");
				setMode(modeName);
			}
			catch
			{
			}
		}
		private void mode_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				ImageRadio imageRadio = sender as ImageRadio;
				if (imageRadio == null)
					return;
				setMode(imageRadio.Name);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Barrage position codes run from 3 for massive full screen down to 0 for top. An
		/// unmatched name leaves iBarrageMode unchanged but still executes BarrageCmd.
		/// </summary>
		private void setMode(string name)
        {
			switch (name)
			{
				case "modeGreatFull":       //海量全屏
					PlayerVM.Vm.iBarrageMode = 3;
					BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/Position/MassiveFullscreen", "点击/观众端/直播间/弹幕设置/弹幕位置/海量全屏");
					break;
				case "modeFull":    //全屏
					PlayerVM.Vm.iBarrageMode = 2;
					BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/Position/Fullscreen", "点击/观众端/直播间/弹幕设置/弹幕位置/全屏");
					break;
				case "modeHalf":    //半屏
					PlayerVM.Vm.iBarrageMode = 1;
					BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/Position/Half-screen", "点击/观众端/直播间/弹幕设置/弹幕位置/半屏");
					break;
				case "modeTop":     //顶部
					PlayerVM.Vm.iBarrageMode = 0;
					BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/Position/Up", "点击/观众端/直播间/弹幕设置/弹幕位置/上");
					break;
			}
			PlayerVM.Vm?.BarrageCmd?.Execute(null);
		}

		private void trans_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				ImageRadio imageRadio = sender as ImageRadio;
				if (imageRadio == null)
					return;
				// Opacity codes are 0 for low, 1 for middle and 2 for high; other names change
				// nothing before the command runs.
				switch (imageRadio.Name)
				{
					case "transLow":
						PlayerVM.Vm.iBarrageOpacity = 0;
						BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/Transparency/Low", "点击/观众端/直播间/弹幕设置/透明度/低");
						break;
					case "transMid":
						PlayerVM.Vm.iBarrageOpacity = 1;
						BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/Transparency/Middle", "点击/观众端/直播间/弹幕设置/透明度/中");
						break;
					case "transHig":
						PlayerVM.Vm.iBarrageOpacity = 2;
						BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/Transparency/High", "点击/观众端/直播间/弹幕设置/透明度/高");
						break;
				}
				PlayerVM.Vm?.BarrageCmd?.Execute(null);
			}
			catch
			{
			}
		}

		private void fontsize_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				ImageRadio imageRadio = sender as ImageRadio;
				if (imageRadio == null)
					return;
				// Font codes are not in size order: small is 1, medium is 0 and large is 2.
				switch (imageRadio.Name)
				{
					case "fontSizeLow":
						PlayerVM.Vm.iBarrageFont = 1;
						BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/FontSize/Low", "点击/观众端/直播间/弹幕设置/字体/小");
						break;
					case "fontSizeMid":
						PlayerVM.Vm.iBarrageFont = 0;
						BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/FontSize/Middle", "点击/观众端/直播间/弹幕设置/字体/中");
						break;
					case "fontSizeHig":
						PlayerVM.Vm.iBarrageFont = 2;
						BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/BarrageSet/FontSize/High", "点击/观众端/直播间/弹幕设置/字体/大");
						break;
				}
				PlayerVM.Vm?.BarrageCmd?.Execute(null);
			}
			catch
			{
			}
		}

		private void LineStream_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// Toggles the popup and syncs the quality buttons only when it opens.
				this.streamPopup.IsOpen = !this.streamPopup.IsOpen;
				if (this.streamPopup.IsOpen)
				{
					_updateVideoQualityConfig();
				}
			}
			catch
			{
			}
		}

		private void btnPropertyCollapse_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				CenterInfo.Instance.WatchRoomInfo.bShowPropertyBar = false;
			}
			catch
			{
			}
		}

		private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			try
			{
				// The collapse bar is shown only when the width exceeds 705; exactly 705 hides it.
				if (ActualWidth > 705)
				{
					PropertyCollapseBarRoot.Visibility = Visibility.Visible;
				}
				else
				{
					PropertyCollapseBarRoot.Visibility = Visibility.Collapsed;
				}
			}
			catch
			{
			}
		}

		private void TbInput_TextChanged(object sender, TextChangedEventArgs e)
		{
			try
			{
				// Send is enabled only while there is text to send.
				sendBtn.IsEnabled = (tbInput.Text.Length > 0);

			}
			catch (Exception ex)
			{
				Logging.Impl.Exception("Exception : " + ex.Message);
			}
		}

		private void SendBtn_Click(object sender, RoutedEventArgs e)
		{
			Speak();
		}

		/// <summary>
		/// Returns true only when the view model accepts the message. The input is cleared and the
		/// event reported only then; a rejection or an exception leaves the text in place and
		/// returns false.
		/// </summary>
		private bool Speak()
		{
			bool result = false;
			try
			{
				if (PlayerVM.Vm.DoFullScreenSendMsg(tbInput.Text))
				{
					tbInput.Text = "";
					BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/Fullscreen/Send","点击/观众端/直播间/全屏/发送");
					result = true;

				}
			}
			catch (Exception ex)
			{
				Logging.Impl.Exception("Exception : " + ex.Message);
			}
			return result;
		}

		private void ForbidTipCloseBtn_Click(object sender, RoutedEventArgs e)
		{
			// Hides the speak-forbidden tip, passing an empty message.
			PlayerVM.Vm.ShowFullScreenSpeakForbidTips(false, "");
		}

		/// <summary>
		/// Called by the host window; the mode argument is ignored on enter and leave.
		/// </summary>
		public void OnToolWndMouseEnter(int mode)
		{
			try
			{
				Show(show: true);
			}
			catch (Exception ex)
			{
				Logging.Impl.Exception("Exception : " + ex.Message);
			}
		}

		public void OnToolWndMouseLeave(int mode)
		{
			try
			{
				Show(show: false);
			}
			catch (Exception ex)
			{
				Logging.Impl.Exception("Exception : " + ex.Message);
			}
		}
		/// <summary>
		/// Always shows the bar. Returns false in mode 0; in any other mode it returns true only
		/// when the mouse is not over this control.
		/// </summary>
		public bool OnToolWndMouseMove(int mode)
		{
			bool result = false;
			try
			{
				Show(show: true);
				if (mode == 0)
				{
					result = false;
					return result;
				}
				return !base.IsMouseOver;
			}
			catch (Exception ex)
			{
				Logging.Impl.Exception("Exception : " + ex.Message);
			}
			return result;
		}
		/// <summary>
		/// Mode 0 never hides, mode 1 hides only while _shouldAutoHide is set, and other modes are
		/// always eligible. In every case the bar hides only if none of the three popups is open.
		/// Returns true only when it actually hid the bar.
		/// </summary>
		public bool OnToolWndAutoHide(int mode)
		{
			bool result = false;
			try
			{
				if (mode != 0 && (mode != 1 || _shouldAutoHide))
				{
					if (!volumePopup.IsOpen && !streamPopup.IsOpen && !barragePopup.IsOpen)
					{
						Show(show: false);
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				Logging.Impl.Exception("Exception : " + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Acts only in mode 1. When the bar is visible, pending text is sent and the bar hides,
		/// unless the forbid tip is showing; a failed send still hides it. When the bar is hidden,
		/// it is shown, the input is focused and auto-hide is disabled.
		/// </summary>
		public void ChangeVisible(int mode)
		{
			try
			{
				if (mode == 1)
				{
					if (base.Visibility == Visibility.Visible)
					{
						if (this.tbInput.Text.Length > 0)
						{
							Speak();
						}
						if (FullScreenUserForbidTip.Visibility != Visibility.Visible)
						{
							Show(show: false);
							_shouldAutoHide = true;
						}
						return;
					}
					Show(show: true);
					tbInput.Focus();
					_shouldAutoHide = false;
				}
			}
			catch (Exception ex)
			{
				Logging.Impl.Exception("Exception : " + ex.Message);
			}
		}

		/// <summary>
		/// Writes Visibility only when it differs; Collapsed also frees the layout space.
		/// </summary>
		private void Show(bool show)
		{
			if (show)
			{
				if (base.Visibility != Visibility.Visible)
				{
					base.Visibility = Visibility.Visible;
				}
			}
			else if (base.Visibility != Visibility.Collapsed)
			{
				base.Visibility = Visibility.Collapsed;
			}
		}
	}
}
