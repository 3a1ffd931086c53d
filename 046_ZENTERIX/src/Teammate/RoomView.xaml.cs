/*
 * Code-behind for a WPF room view that binds to the shared TeammateViewModel singleton and gives
 * it UI callbacks for chat scrolling, layout changes and video playback through an embedded VLC
 * player. The constructor builds one shared member/seat context menu and two hover timers. The
 * Loaded handler registers the scroll and resize callbacks, then InitializeVLC installs the Play,
 * Stop, Seek, volume and pause delegates that the view model calls later. Most of these delegates
 * marshal to the UI thread before touching controls. _bIsMovied records whether the video area is
 * shown, and AdjustSize sets the grid rows from it.
 */
using Zenterix.MessageBus;
using Zenterix.Teammate.LocalTaf;
using Zenterix.Teammate.Ui;
using Zenterix.Teammate.ViewModel;
using Zenterix.Teammate.ViewModel.Model;
using System;
using System.IO;
using System.Reflection;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeamExtern;
using Vlc.DotNet.Core;
using Vlc.DotNet.Forms;
using Vlc.DotNet.Wpf;

namespace Zenterix.Teammate
{
	public partial class RoomView : UserControl
	{
		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so its handler marshals to
		/// the UI. The handler stops the timer after one tick, so a burst of TalkScrollToEnd calls
		/// collapses into a single scroll 300 ms after the first call.
		/// </summary>
		private Timer _scrollTimer = new Timer();

		/// <summary>
		/// _bVoiceCtrl is true while the mouse is over the voice button, and _bVoicePopup is true
		/// while it is over the popup. voiceTimer closes the popup only when both are false.
		/// </summary>
		private bool _bVoiceCtrl = false;

		private bool _bVoicePopup = false;

		private System.Windows.Threading.DispatcherTimer voiceTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Background);

		private bool _bMaiCtrl = false;

		private bool _bMaiPopup = false;

		private System.Windows.Threading.DispatcherTimer maiTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Background);

		/// <summary>
		/// True while the video area is shown. The play and stop delegates flip it and call
		/// AdjustSize only when its value changes.
		/// </summary>
		private bool _bIsMovied = false;

		private MemberMenu memListMenu;

		private TeammateViewModel viewModel;

		/// <summary>
		/// Pending seek offset in seconds. SeekMedia writes it on the caller's thread and the UI
		/// thread reads it, where 0 means no seek is pending.
		/// </summary>
		private long iOffset = 0L;

		public RoomView()
		{
			this.viewModel = TeammateViewModel.Instance();
			// DataContext is set before InitializeComponent, so the XAML bindings resolve against
			// the singleton while the XAML is built.
			this.DataContext = this.viewModel;
			this.InitializeComponent();
			try
			{
				// Creates memListMenu here, because the Loaded handler later assigns its Style and
				// would fail on a null menu.
				this.initMaixuMenuAction();
				// The timer polls every 0.6 s. For example, if the mouse leaves the button and
				// does not enter the popup, the next tick (at most 0.6 s later) sees both flags
				// false, stops the timer and closes the popup.
				this.voiceTimer.Interval = TimeSpan.FromSeconds(0.6);
				this.voiceTimer.Tick += delegate(object s, EventArgs e)
				{
					try
					{
						if (!this._bVoiceCtrl && !this._bVoicePopup)
						{
							this.voiceTimer.Stop();
							this.voicePopup.IsOpen = false;
						}
					}
					catch
					{
					}
				};
				this.maiTimer.Interval = TimeSpan.FromSeconds(0.6);
				this.maiTimer.Tick += delegate(object s, EventArgs e)
				{
					try
					{
						if (!this._bMaiCtrl && !this._bMaiPopup)
						{
							this.maiTimer.Stop();
							this.maiPopup.IsOpen = false;
						}
					}
					catch
					{
					}
				};
			}
			catch
			{
			}
			base.Loaded += delegate(object s, RoutedEventArgs e)
			{
				try
				{
					// Hands the view model callbacks so it can ask this view to scroll the chat
					// and re-lay out the grid.
					TeammateViewModel.Instance().ScrollAction = new Action(this.TalkScrollToEnd);
					TeammateViewModel.Instance().AdjustsizeAction = new Action(this.AdjustSize);
					this.memListMenu.Style = (Style)base.FindResource("DefaultContextMenu");
					this._scrollTimer.Interval = 300.0;
					this._scrollTimer.Elapsed += delegate(object s1, ElapsedEventArgs e2)
					{
						try
						{
							GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(delegate
							{
								try
								{
									// Scrolls only when the list holds more than 5 items. It
									// selects the last item so that ScrollIntoView has a target.
									if (this.talkList.Items.Count > 5)
									{
										this.talkList.SelectedIndex = this.talkList.Items.Count - 1;
										this.talkList.ScrollIntoView(this.talkList.SelectedItem);
									}
								}
								catch
								{
								}
							});
							// Stopping here makes the timer one-shot; the next TalkScrollToEnd
							// call starts it again.
							this._scrollTimer.Stop();
						}
						catch
						{
						}
					};
					// Mode 0 checks radioFree and any other value checks radioF2, which matches
					// the values that FreeSpeak_Click and F2Speak_Click write.
					if (TeammateViewModel.Instance().iSpeakMode == 0)
					{
						this.radioFree.IsChecked = true;
					}
					else
					{
						this.radioF2.IsChecked = true;
					}
				}
				catch
				{
				}
				// Runs outside the try block above, so VLC setup still happens if the earlier
				// steps throw.
				this.InitializeVLC();
			};
		}

		/// <summary>
		/// One MemberMenu instance serves both the member list and the seat buttons. Each seat
		/// action resends the user's current index, forbid flag and jurisdiction with a new
		/// SEAT_STATE, so only the seat state changes.
		/// </summary>
		private void initMaixuMenuAction()
		{
			this.memListMenu = new MemberMenu();
			this.memListMenu.LockSeatAction = delegate(OnMaixuUser user)
			{
				try
				{
					TeammateViewModel.Instance().modifyUserSync(user.lUid, user.iIndex, user.bForbid, user.iJurisdiction, SEAT_STATE.LOCK);
				}
				catch
				{
				}
			};
			this.memListMenu.unLockSeatAction = delegate(OnMaixuUser user)
			{
				try
				{
					TeammateViewModel.Instance().modifyUserSync(user.lUid, user.iIndex, user.bForbid, user.iJurisdiction, SEAT_STATE.EMPTY);
				}
				catch
				{
				}
			};
			this.memListMenu.MuteAction = delegate(OnMaixuUser user)
			{
				try
				{
					TeammateViewModel.Instance().modifyUserSync(user.lUid, user.iIndex, user.bForbid, user.iJurisdiction, SEAT_STATE.MUTE);
				}
				catch
				{
				}
			};
			this.memListMenu.UnMuteAction = delegate(OnMaixuUser user)
			{
				try
				{
					TeammateViewModel.Instance().modifyUserSync(user.lUid, user.iIndex, user.bForbid, user.iJurisdiction, SEAT_STATE.FREE);
				}
				catch
				{
				}
			};
			// Room admins remove the user from the seat directly. Other users send a TafLeaveMaixu
			// request to the joined room, with lUid set to their own login id and lTUid set to the
			// target user.
			this.memListMenu.KickMaixuAction = delegate(OnMaixuUser user)
			{
				try
				{
					if (TeammateViewModel.Instance().IsRoomAdmin())
					{
						TeammateViewModel.Instance().removeUserFromMaixuSync(user.lUid);
					}
					else
					{
						TafLeaveMaixu tafLeaveMaixu = new TafLeaveMaixu();
						tafLeaveMaixu.lUid = NetImpl.Impl.loginProxy.LoginArgs.lUid;
						tafLeaveMaixu.lTUid = user.lUid;
						TeammateViewModel.Instance().reqRoomMessageTransmit<TafLeaveMaixu>(tafLeaveMaixu, TransmitUri_const.LeaveMaixu_URI, TeammateViewModel.Instance().lJoinRoomId, null);
					}
				}
				catch
				{
				}
			};
			this.memListMenu.KickRoomAction = delegate(long lUid, long lRoomId)
			{
				try
				{
					TeammateViewModel.Instance().ReqKickRoomUserKickRoomUser(lUid, lRoomId);
				}
				catch
				{
				}
			};
			// Only the uid is forwarded; lRoomId is not used.
			this.memListMenu.AddMaixuAction = delegate(long lUid, long lRoomId)
			{
				try
				{
					TeammateViewModel.Instance().addUserToFreeMaixu(lUid);
				}
				catch
				{
				}
			};
			// Unlike KickRoomAction, the parameters come in the order (lRoomId, lUid), and only
			// lUid reaches ReqChangeAdmin.
			this.memListMenu.ChangeAdminAction = delegate(long lRoomId, long lUid)
			{
				try
				{
					TeammateViewModel.Instance();
					TeammateViewModel.Instance().ReqChangeAdmin(lUid);
				}
				catch
				{
				}
			};
			// The "2" variants receive only a uid and look up the seated user first. When the
			// lookup returns null they do nothing.
			this.memListMenu.MuteAction2 = delegate(long lUid)
			{
				try
				{
					OnMaixuUser onMaixuUser = TeammateViewModel.Instance().getOnMaixuUser(lUid);
					if (onMaixuUser != null)
					{
						TeammateViewModel.Instance().modifyUserSync(onMaixuUser.lUid, onMaixuUser.iIndex, onMaixuUser.bForbid, onMaixuUser.iJurisdiction, SEAT_STATE.MUTE);
					}
				}
				catch
				{
				}
			};
			this.memListMenu.UnMuteAction2 = delegate(long lUid)
			{
				try
				{
					OnMaixuUser onMaixuUser = TeammateViewModel.Instance().getOnMaixuUser(lUid);
					if (onMaixuUser != null)
					{
						TeammateViewModel.Instance().modifyUserSync(onMaixuUser.lUid, onMaixuUser.iIndex, onMaixuUser.bForbid, onMaixuUser.iJurisdiction, SEAT_STATE.FREE);
					}
				}
				catch
				{
				}
			};
			this.memListMenu.KickMaixuAction2 = delegate(long lUid)
			{
				try
				{
					OnMaixuUser onMaixuUser = TeammateViewModel.Instance().getOnMaixuUser(lUid);
					if (onMaixuUser != null)
					{
						if (TeammateViewModel.Instance().IsRoomAdmin())
						{
							TeammateViewModel.Instance().removeUserFromMaixuSync(lUid);
						}
						else
						{
							TafLeaveMaixu tafLeaveMaixu = new TafLeaveMaixu();
							tafLeaveMaixu.lUid = NetImpl.Impl.loginProxy.LoginArgs.lUid;
							tafLeaveMaixu.lTUid = onMaixuUser.lUid;
							TeammateViewModel.Instance().reqRoomMessageTransmit<TafLeaveMaixu>(tafLeaveMaixu, TransmitUri_const.LeaveMaixu_URI, TeammateViewModel.Instance().lJoinRoomId, null);
						}
					}
				}
				catch
				{
				}
			};
		}

		/// <summary>
		/// Sizes the VLC render surface in device pixels. For example, a 800×450 layout with a
		/// 40-pixel control bar at scale 1.25 gives 1000 × (410×1.25 = 512.5, truncated to 512).
		/// </summary>
		private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			try
			{
				this.vlcPlay.MediaPlayer.Width = (int)(this.vlclayout.ActualWidth * TeammateWindow.dDpiScale);
				this.vlcPlay.MediaPlayer.Height = (int)((this.vlclayout.ActualHeight - this.GridVideoControl.Height) * TeammateWindow.dDpiScale);
			}
			catch
			{
			}
		}

		private void InitializeVLC()
		{
			try
			{
				// The handler must be attached before EndInit so VLC can find its native
				// libraries.
				this.vlcPlay.MediaPlayer.VlcLibDirectoryNeeded += delegate(object s, VlcLibDirectoryNeededEventArgs e)
				{
					Assembly entryAssembly = Assembly.GetEntryAssembly();
					int lastSlashIndex = entryAssembly.Location.LastIndexOf('\\');
					if (lastSlashIndex > 0)
					{
						// Cuts the entry assembly path at its last backslash, drops 5 more
						// characters and appends x86. For example, C:\Prog\Debug\app.exe gives an
						// index of 13, a substring of C:\Prog\ and a result of C:\Prog\x86. If the
						// index is 0 or less, no directory is set.
						string path = Path.Combine(entryAssembly.Location.Substring(0, lastSlashIndex - 5), "x86");
						e.VlcLibDirectory = new DirectoryInfo(path);
					}
				};
				this.vlcPlay.MediaPlayer.EndInit();
				this.vlcPlay.MediaPlayer.EndReached += delegate(object s, VlcMediaPlayerEndReachedEventArgs e)
				{
					try
					{
						TeammateViewModel.Instance().NoticeEndReach();
					}
					catch
					{
					}
				};
				// Plays the given URL with the hardware-decoding option. On the first play it
				// shows the video area, and it hides the play button each time. PlayMediaAction
				// below has the same body.
				TeammateViewModel.Instance().PlayMedia = delegate(string obj)
				{
					try
					{
						GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(delegate
						{
							try
							{
								if (!this._bIsMovied)
								{
									this._bIsMovied = true;
									this.AdjustSize();
								}
								this.vlcPlay.MediaPlayer.Play(obj.ToString(), "avcodec-hw=any");
								if (this.viewModel != null)
								{
									this.viewModel.bPlayVideoBtnVisible = false;
								}
							}
							catch
							{
							}
						});
					}
					catch
					{
					}
				};
				// Stops playback and collapses the video area if it was shown. StopMediaAction
				// below has the same body.
				TeammateViewModel.Instance().StopMedia = delegate
				{
					try
					{
						GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(delegate
						{
							try
							{
								this.vlcPlay.MediaPlayer.Stop();
								if (this._bIsMovied)
								{
									this._bIsMovied = false;
									this.AdjustSize();
								}
							}
							catch
							{
							}
						});
					}
					catch
					{
					}
				};
				TeammateViewModel.Instance().SeekMedia = delegate(long offset)
				{
					try
					{
						// The offset is stored before the UI dispatch. If a second call arrives
						// before the first runs, the first queued run applies the latest value and
						// resets it to 0, and the later queued run then sees 0 and does nothing.
						this.iOffset = offset;
						GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(delegate
						{
							if (this.iOffset > 0L)
							{
								this.vlcPlay.MediaPlayer.Pause();
								// Seconds are converted to milliseconds, so 90 becomes 90000.
								// Offsets of 0 or less are ignored.
								this.vlcPlay.MediaPlayer.Time = this.iOffset * 1000L;
								this.iOffset = 0L;
								this.vlcPlay.MediaPlayer.Play();
							}
						});
					}
					catch
					{
					}
				};
				TeammateViewModel.Instance().PlayMediaAction = delegate(string obj)
				{
					try
					{
						GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(delegate
						{
							try
							{
								if (!this._bIsMovied)
								{
									this._bIsMovied = true;
									this.AdjustSize();
								}
								this.vlcPlay.MediaPlayer.Play(obj.ToString(), "avcodec-hw=any");
								if (this.viewModel != null)
								{
									this.viewModel.bPlayVideoBtnVisible = false;
								}
							}
							catch
							{
							}
						});
					}
					catch
					{
					}
				};
				TeammateViewModel.Instance().StopMediaAction = delegate
				{
					try
					{
						GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(delegate
						{
							try
							{
								this.vlcPlay.MediaPlayer.Stop();
								if (this._bIsMovied)
								{
									this._bIsMovied = false;
									this.AdjustSize();
								}
							}
							catch
							{
							}
						});
					}
					catch
					{
					}
				};
				// A refresh is reported to the view model the same way as the end of playback,
				// through NoticeEndReach on the UI thread.
				TeammateViewModel.Instance().ReflashMediaAction = delegate
				{
					try
					{
						GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(delegate
						{
							try
							{
								TeammateViewModel.Instance().NoticeEndReach();
							}
							catch
							{
							}
						});
					}
					catch
					{
					}
				};
				// Dispatcher.Invoke is synchronous, so the caller blocks until the UI thread has
				// applied the volume. The callbacks above only queue their work.
				this.viewModel.VideoVolumeMediaAction = delegate(int iValue)
				{
					base.Dispatcher.Invoke(new Action(delegate
					{
						try
						{
							this.vlcPlay.MediaPlayer.Audio.Volume = iValue;
						}
						catch
						{
						}
					}), new object[0]);
				};
				this.viewModel.PauseVideoMediaAction = delegate
				{
					base.Dispatcher.Invoke(new Action(delegate
					{
						try
						{
							this.vlcPlay.MediaPlayer.Pause();
						}
						catch
						{
						}
					}), new object[0]);
				};
				// The video controls become visible only once VLC reports that playback has
				// started.
				this.vlcPlay.MediaPlayer.Playing += delegate(object s, VlcMediaPlayerPlayingEventArgs e)
				{
					base.Dispatcher.Invoke(new Action(delegate
					{
						try
						{
							this.VideoControlLayout.Visibility = Visibility.Visible;
						}
						catch
						{
						}
					}), new object[0]);
				};
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens the sender's own ContextMenu on a click instead of waiting for a right-click.
		/// </summary>
		private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
		{
			UserControl userControl = sender as UserControl;
			if (userControl != null)
			{
				userControl.ContextMenu.IsOpen = true;
			}
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			Button button = sender as Button;
			if (button != null)
			{
				button.ContextMenu.IsOpen = true;
			}
		}

		private void Send_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The length test uses the text with spaces removed, so input made only of spaces
				// sends nothing. When it passes, the unmodified text is sent. The click report
				// fires either way.
				string text = this.txContext.Text.Replace(" ", "");
				text.Trim();
				if (text.Length > 0)
				{
					TeammateViewModel.Instance().ReqRoomChat(this.txContext.Text);
					this.txContext.Text = "";
				}
				TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceRoom/SendMessage", "");
			}
			catch
			{
			}
		}

		private void TalkScrollToEnd()
		{
			try
			{
				if (!this._scrollTimer.Enabled)
				{
					this._scrollTimer.Start();
				}
			}
			catch (Exception)
			{
			}
		}

		private void TxContext_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Unlike Send_Click, Enter sends any non-empty text, including text made only of
				// spaces.
				if (e.Key == Key.Return && this.txContext.Text.Length > 0)
				{
					TeammateViewModel.Instance().ReqRoomChat(this.txContext.Text);
					this.txContext.Text = "";
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Rebuilds the shared menu for the member in Tag and assigns it during the right-button
		/// press, before WPF opens the context menu.
		/// </summary>
		private void UserControl_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				UserControl userControl = sender as UserControl;
				if (userControl != null && userControl.Tag is RoomMember)
				{
					RoomMember roomMember = userControl.Tag as RoomMember;
					TeammateViewModel teammateViewModel = TeammateViewModel.Instance();
					this.memListMenu.InitMenu(roomMember.lUid, teammateViewModel.lJoinRoomId, roomMember.bMute, teammateViewModel.IsRoomAdmin(), roomMember.bForbid);
					userControl.ContextMenu = this.memListMenu;
				}
			}
			catch (Exception)
			{
			}
		}

		private void MaixuUser_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				MaixuItemBtnUi maixuItemBtnUi = sender as MaixuItemBtnUi;
				if (maixuItemBtnUi != null && maixuItemBtnUi.Tag is OnMaixuUser)
				{
					OnMaixuUser onMaixuUser = maixuItemBtnUi.Tag as OnMaixuUser;
					if (onMaixuUser != null)
					{
						TeammateViewModel teammateViewModel = TeammateViewModel.Instance();
						// The menu is attached only when InitMenu accepts this seated user.
						// Otherwise the button keeps whatever ContextMenu it had.
						if (this.memListMenu.InitMenu(onMaixuUser))
						{
							maixuItemBtnUi.ContextMenu = this.memListMenu;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void VoiceButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Toggles mute. For example, volume 70 becomes 0 with 70 saved, and the next click
				// restores 70 and clears the saved value. With both at 0 the volume stays 0.
				if (TeammateViewModel.Instance().iVoiceVolume > 0)
				{
					TeammateViewModel.Instance().iOldVoice = TeammateViewModel.Instance().iVoiceVolume;
					TeammateViewModel.Instance().iVoiceVolume = 0;
				}
				else
				{
					TeammateViewModel.Instance().iVoiceVolume = TeammateViewModel.Instance().iOldVoice;
					TeammateViewModel.Instance().iOldVoice = 0;
				}
			}
			catch
			{
			}
		}

		private void SetButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.setPopup.IsOpen = true;
			}
			catch
			{
			}
		}

		private void Volume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			try
			{
				// Every slider movement resends the audio settings.
				TeammateViewModel.Instance().ReqAudioOp();
			}
			catch
			{
			}
		}

		private void AudioOp_Click(object sender, RoutedEventArgs e)
		{
			TeammateViewModel.Instance().ReqAudioOp();
		}

		private void F2Speak_Click(object sender, RoutedEventArgs e)
		{
			// Updates the radio button and iSpeakMode first, then calls ReqSpeakMode.
			this.radioF2.IsChecked = true;
			TeammateViewModel.Instance().iSpeakMode = 1;
			TeammateViewModel.Instance().ReqSpeakMode();
		}

		private void FreeSpeak_Click(object sender, RoutedEventArgs e)
		{
			this.radioFree.IsChecked = true;
			TeammateViewModel.Instance().iSpeakMode = 0;
			TeammateViewModel.Instance().ReqSpeakMode();
		}

		private void Voice_MouseEnter(object sender, MouseEventArgs e)
		{
			try
			{
				// Opens the popup and starts polling only when no poll is running. It resets
				// _bVoicePopup so an old true value cannot keep the popup open.
				if (!this.voiceTimer.IsEnabled)
				{
					this.voiceTimer.Start();
					this.voicePopup.IsOpen = true;
					this._bVoicePopup = false;
				}
				this._bVoiceCtrl = true;
			}
			catch
			{
			}
		}

		private void Voice_MouseLeave(object sender, MouseEventArgs e)
		{
			this._bVoiceCtrl = false;
		}

		private void voicePopup_MouseEnter(object sender, MouseEventArgs e)
		{
			try
			{
				this._bVoicePopup = true;
			}
			catch
			{
			}
		}

		private void voicePopup_MouseLeave(object sender, MouseEventArgs e)
		{
			this._bVoicePopup = false;
		}

		private void MaiButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Mic mute toggle with the same save-and-restore rule as VoiceButton_Click, using
				// iOldMai.
				if (TeammateViewModel.Instance().iMaiVolume > 0)
				{
					TeammateViewModel.Instance().iOldMai = TeammateViewModel.Instance().iMaiVolume;
					TeammateViewModel.Instance().iMaiVolume = 0;
				}
				else
				{
					TeammateViewModel.Instance().iMaiVolume = TeammateViewModel.Instance().iOldMai;
					TeammateViewModel.Instance().iOldMai = 0;
				}
			}
			catch
			{
			}
		}

		private void Mai_MouseEnter(object sender, MouseEventArgs e)
		{
			try
			{
				// Mirrors Voice_MouseEnter for the mic popup and maiTimer.
				if (!this.maiTimer.IsEnabled)
				{
					this.maiTimer.Start();
					this.maiPopup.IsOpen = true;
					this._bMaiPopup = false;
				}
				this._bMaiCtrl = true;
			}
			catch
			{
			}
		}

		private void Mai_MouseLeave(object sender, MouseEventArgs e)
		{
			this._bMaiCtrl = false;
		}

		private void maiPopup_MouseEnter(object sender, MouseEventArgs e)
		{
			this._bMaiPopup = true;
		}

		private void maiPopup_MouseLeave(object sender, MouseEventArgs e)
		{
			this._bMaiPopup = false;
		}

		private void AdjustSize()
		{
			try
			{
				GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(delegate
				{
					try
					{
						// With video the rows split 6:4 (60%/40%) and the video area and splitter
						// are visible. Without video the first row gets 0 star and both are
						// collapsed.
						if (this._bIsMovied)
						{
							this.grrow1.Height = new GridLength(6.0, GridUnitType.Star);
							this.grrow2.Height = new GridLength(4.0, GridUnitType.Star);
							this.vlclayout.Visibility = Visibility.Visible;
							this.grspliter.Visibility = Visibility.Visible;
						}
						else
						{
							this.grrow1.Height = new GridLength(0.0, GridUnitType.Star);
							this.grrow2.Height = new GridLength(1.0, GridUnitType.Star);
							this.vlclayout.Visibility = Visibility.Collapsed;
							this.grspliter.Visibility = Visibility.Collapsed;
						}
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

		private void Extern_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				TeammateViewModel.Instance().ReqMovieList();
				// Sets 7:3 without touching _bIsMovied or visibility, so the next AdjustSize call
				// returns the rows to 6:4 or 0:1.
				this.grrow1.Height = new GridLength(7.0, GridUnitType.Star);
				this.grrow2.Height = new GridLength(3.0, GridUnitType.Star);
			}
			catch
			{
			}
		}

		private void VideoVolume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (this.viewModel != null)
			{
				// The slider value is truncated toward zero, so 42.7 becomes 42.
				this.viewModel.iVideoVolumeValue = (int)double.Parse(e.NewValue.ToString());
			}
		}
	}
}
