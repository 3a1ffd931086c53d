/*
 * A pop-up WPF window shows a user's info card, with a noble-level card or a normal card, and a
 * pet or mount animation. InitCardUI picks the card images from the singleton view model and may
 * start a download of custom mount resources. ShowCardUi sizes the window and centers it over the
 * chat view, and the visibility handler then moves the shared pet elements into the active card
 * and starts the animation. The manage buttons open their popup only after a badge request and a
 * guild VIP request finish in turn. Images are cached per noble level in static dictionaries that
 * every instance shares.
 */
#region
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Zenterix.ChatView.Model;
using Zenterix.ChatView.ViewModel;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;
using BelvaTra.UI.Wnd;
using ZENTERIX;
using VelreNex.WelriVo;
using VelreNex.NORRORIA.SecPack;
using Wup;
using Wup.Jce;

#endregion

namespace Zenterix.ChatView.Module.UserInfo
{
	/// <summary>
	///     UserInfoTips.xaml 的交互逻辑
	/// </summary>
	public partial class UserInfoTips : Window
	{
		/// <summary>
		/// Holds the UserInfoViewModel singleton, so every card window reads and writes the same
		/// user state.
		/// </summary>
		private UserInfoViewModel vm;
		/// <summary>
		/// Both normal-card backgrounds are loaded once by the static constructor and stay null if
		/// that load fails.
		/// </summary>
		private static readonly BitmapImage _imgBkNormalCard;
		private static readonly BitmapImage _imgBkNormalCardBig;

		/// <summary>
		/// Win32 SetWindowPos is used here only to move the window by handle; with SWP_NOSIZE the
		/// cx and cy arguments are ignored.
		/// </summary>
		[DllImport("user32", EntryPoint = nameof(SetWindowPos))]
		public static extern int SetWindowPos(
			IntPtr hwnd,
			IntPtr hwndInsertAfter,
			int x,
			int y,
			int cx,
			int cy,
			int wFlags);

		/// <summary>
		/// Win32 flag that keeps the current size, so only the x and y position is changed.
		/// </summary>
		public const int SWP_NOSIZE = 0x0001;

		/// <summary>
		/// Text copied into each UserInfoMenuInfo when a manage menu opens; it starts empty and
		/// callers set it.
		/// </summary>
		public string sUserSpeak = "";

		/// <summary>
		/// The view model is taken before InitializeComponent so it can be set as DataContext right
		/// after the XAML elements exist.
		/// </summary>
		public UserInfoTips()
		{
			vm = UserInfoViewModel.Instance;

			InitializeComponent();
			DataContext = vm;

			// These two paths replace the empty field initializers, and every later resource
			// lookup builds its folder names from them.
			string cacheDir = FXService.Instance.AppResCache;
			sDiyMountsCacheDir = Path.Combine(cacheDir, "DiyMounts");
			sCommonMountsCacheDir = Path.Combine(cacheDir, "CommonMounts");
		}

		/// <summary>
		/// Runs once per process, so both normal-card images are decoded a single time and shared
		/// by all instances.
		/// </summary>
		static UserInfoTips()
		{
			try
			{
				_imgBkNormalCard = ImageFunc.GetImageCacheFromApplication(
					"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/normal_card_bg.png");
				_imgBkNormalCardBig =
					ImageFunc.GetImageCacheFromApplication(
						"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/normal_card_bg_big.png");
			}
			catch (Exception ex)
			{
				// A failed load is only logged, and GetNormalCardBgImg then returns null.
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Static caches keyed by noble level (1 to 6, or 66), each filled on first use by its Get
		/// method and never cleared.
		/// </summary>
		private static readonly Dictionary<int, BitmapImage> dictNobleBkImgs = new Dictionary<int, BitmapImage>();
		private static readonly Dictionary<int, BitmapImage> dictNobleBorderImgs = new Dictionary<int, BitmapImage>();
		private static readonly Dictionary<int, BitmapImage> dictNoblePetNameImgs = new Dictionary<int, BitmapImage>();
		private static readonly Dictionary<int, BitmapImage> dictNobleIconImgs = new Dictionary<int, BitmapImage>();

		/// <summary>
		/// Per-window cache of built noble animations, keyed by level; GetNoblePetAnimationFrames
		/// clears it once it holds more than two entries.
		/// </summary>
		private Dictionary<int, ObjectAnimationUsingKeyFrames> dicNobleAnimationFrames =
			new Dictionary<int, ObjectAnimationUsingKeyFrames>();

		/// <summary>
		/// Keys read from tMountsInfo.mPetDetail: level and score drive InitPetLevelUI, and id is
		/// the skin id used in the custom mount folder name and download URL.
		/// </summary>
		private readonly string kDiyMountLevelKey = "level";
		private readonly string kDiyMountScoreKey = "score";
		private readonly string kDiyMountResIdKey = "id";

		/// <summary>
		/// The single storyboard that plays the pet animation; StartNoblePetAnimation keeps at most
		/// one of its own animations in it.
		/// </summary>
		private Storyboard ImageStoryBord = new Storyboard();
		/// <summary>
		/// The animation last added to ImageStoryBord, kept so it can be removed before the next
		/// one is added.
		/// </summary>
		private ObjectAnimationUsingKeyFrames _lastAnimationFrame = null;

		private string sDiyMountsCacheDir = "";
		private string sCommonMountsCacheDir = "";

		/// <summary>
		/// Download URLs already requested by this window, so the same zip is not posted twice;
		/// only the keys are used.
		/// </summary>
		private Dictionary<string, string> _dictDownloadingTask = new Dictionary<string, string>();

		/// <summary>
		/// Call this after the view model has been filled for the user, because every image choice
		/// and the download check read vm.
		/// </summary>
		public void InitCardUI()
		{
			try
			{
				// A noble level above zero selects the noble card; any other value, including zero
				// or a negative number, falls back to the normal card.
				if (vm.iNobleLevel > 0)
				{
					//#贵族等级(1～6)
					ImgNobleBk.Source = GetNobleCardBgImg();
					imgNobleBorder.Source = GetNobleCardBorderImg();

					ImgNobleIcon.Source = GetNobleIconImg();
				}
				else
				{
					// The normal card's height comes from the view model, so the grid and its
					// background image stretch together.
					gdNormalCard.Height = vm.iCardShowHeight;
					ImgBgNormalCard.Height = vm.iCardShowHeight;
					ImgBgNormalCard.Source = GetNormalCardBgImg();
				}

				// Runs on both paths, so a missing custom mount folder is requested whether or not
				// the user is noble.
				CheckDownloadDiyMountsRes();
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Sets the size and position before Show, so the window first appears at its final place.
		/// </summary>
		public void ShowCardUi(int iCardShowWidth, int iCardShowHeight)
		{
			try
			{
				//主播端位置需要调整
				Width = iCardShowWidth;
				Height = iCardShowHeight;
				// The DPI factor is read from the top window, not from this window, because this
				// window may not be shown yet.
				var dpi = DPIHelper.GetDpiFromVisual(FXService.Instance.GetTopWnd());
				var iLeft = 0.0;
				var iTop = 0.0;
				if (ChatEntry.ViewInstance != null)
				{
					var location = ChatEntry.ViewInstance.PointToScreen(new Point(0, 0));
					// Centers the card over the chat view: for example, with a view 400 wide, a
					// card 300 wide and a factor of 1.5, the left edge is placed (400 - 300) / 2 *
					// 1.5 = 75 pixels right of the view's screen origin.
					iLeft = location.X + (ChatEntry.ViewInstance.ActualWidth - iCardShowWidth) / 2 * dpi;
					iTop = location.Y + (ChatEntry.ViewInstance.ActualHeight - iCardShowHeight) / 2 * dpi;
				}

				// EnsureHandle creates the native window before Show, so SetWindowPos has a valid
				// handle to move.
				_hoverPtr = new WindowInteropHelper(this).EnsureHandle();
				// IntPtr.Zero as the insert-after handle is HWND_TOP, so the call also raises the
				// window to the top of the z-order.
				SetWindowPos(_hoverPtr, IntPtr.Zero, (int)iLeft, (int)iTop, 0, 0,
					SWP_NOSIZE);

				// Topmost keeps the card above the owner window while it is shown.
				Topmost = true;
				Show();
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		#region 用户卡片事件、切换

		/// <summary>
		/// When the window becomes visible, the shared pet elements are moved into the active
		/// card's grid and the animation and pet visuals are refreshed; when it is hidden, the
		/// animation is stopped.
		/// </summary>
		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// NewValue is a boxed bool, so the string is "True" or "False"; if the parse
				// fails, isVisible stays false and the hide branch runs.
				var visible = e.NewValue + "";
				bool.TryParse(visible, out var isVisible);
				if (isVisible)
				{
					if (vm != null)
					{
						if (vm.iNobleLevel > 0)
						{
							// PetAnimationArea, ImgPetName and gdDiyPetLevel exist only once, so
							// they are moved between the noble and normal grids and not
							// duplicated.
							AddImageToGrid(gdNobleAnim, PetAnimationArea);
							AddImageToGrid(gdNobleAnim, ImgPetName);

							AddGridToGrid(gdNobleAnim, gdDiyPetLevel);
						}
						else
						{
							AddImageToGrid(gdNormalUserAnim, PetAnimationArea);
							AddImageToGrid(gdNormalUserAnim, ImgPetName);
							// 自定义坐骑级别和成长值
							AddGridToGrid(gdNormalUserAnim, gdDiyPetLevel);
						}

						// Order matters: the animation and name image are set only after the
						// elements sit in their new parent grid.
						StartNoblePetAnimation();
						ImgPetName.Source = GetDiyPetNameImg();
						InitPetLevelUI();
					}
				}
				else
				{
					// Begin is called even on an empty storyboard, so the Children check avoids
					// stopping one that holds no animation.
					if (ImageStoryBord != null && ImageStoryBord.Children.Count > 0)
					{
						ImageStoryBord.Stop();
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// A WPF element can have only one parent, so the image is detached from any Grid first and
		/// then added to parentGr; it ends up as the last child even if it was already inside
		/// parentGr.
		/// </summary>
		private void AddImageToGrid(Grid parentGr, Image img)
		{
			try
			{
				// After this removal, Parent is null for any image that had a Grid parent, so the
				// first branch below adds it.
				if (img.Parent is Grid imgP)
				{
					imgP.Children.Remove(img);
				}

				if (img.Parent == null)
				{
					parentGr.Children.Add(img);
				}
				else if (img.Parent != parentGr)
				{
					if (img.Parent is Grid imgGrid)
					{
						imgGrid.Children.Remove(img);
					}

					parentGr.Children.Add(img);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void AddGridToGrid(Grid parentGr, Grid gd)
		{
			try
			{
				if (gd.Parent is Grid imgP)
				{
					imgP.Children.Remove(gd);
				}

				if (gd.Parent == null)
				{
					parentGr.Children.Add(gd);
				}
				else if (gd.Parent != parentGr)
				{
					if (gd.Parent is Grid imgGrid)
					{
						imgGrid.Children.Remove(gd);
					}

					parentGr.Children.Add(gd);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Clicking anywhere outside the card deactivates it, and that hides it the same way as the
		/// close button.
		/// </summary>
		private void Window_Deactivated(object sender, EventArgs e)
		{
			WndHide();
		}

		/// <summary>
		/// Hides the window without closing it, so the same instance can be shown again with
		/// ShowCardUi.
		/// </summary>
		public void WndHide()
		{
			try
			{
				Hide();

				// Setting Owner.Topmost to true and then back to its saved value raises the owner
				// to the front while leaving its setting unchanged; if Owner is null, the
				// exception is caught after the window is already hidden.
				var bTopflag = Owner.Topmost;
				Owner.Topmost = true;
				Owner.Topmost = bTopflag;
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			WndHide();
		}

		private void OpenNobleButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// This local shadows the vm field and refers to the ChatViewVM singleton, not the
				// user view model.
				var vm = ChatViewVM.Instance;
				vm.ShowRecharge(new ShowRecharge
				{
					iMode = (int)RechargeMode.MODE_NOBLE4MEMBER,
					iType = (int)RechargeType.CHANNEL_QQPAY,
					lPid = ChatViewVM.Instance.lRoomPId,
					iGameId = ChatViewVM.Instance.iRoomGameId
				});
				
				var s = sender as FXLIconButton;
				var content = sender is FXLIconButton ? ((Button)sender).Content.ToString() : null;
				// The reported button name is the clicked button's text when it is one of the two
				// known labels, and the first label in every other case, including a null content.
				if (content != "开通贵族" && content != "续费贵族") content = "开通贵族";
				var eventProps = new List<Tuple<string, string>>();
				eventProps?.Add(new Tuple<string, string>(WelritoEventProp.anchor_uid,
					Module.ToolBar.ToolBarVM.Instance._lRoomPid.ToString()));
				eventProps?.Add(new Tuple<string, string>("button_name", content));
				WelriTo.ReportEventWithPropParam(WelritoEventCode.click_user_popup, WelritoEventName.click_user_popup,
					eventProps, WelritoEventPages.LivingRoom, WelritoEventPages.LivingRoom_8);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Clicking the card body closes its manage popup if it is open, so the popup does not stay
		/// over the card.
		/// </summary>
		private void gdNormalCard_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (NormalUserMgrBtnPopUp.IsOpen) NormalUserMgrBtnPopUp.IsOpen = false;
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void gdNobelCard_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (NobleUserMgrBtnPopUp.IsOpen) NobleUserMgrBtnPopUp.IsOpen = false;
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Works as a toggle: an open popup is closed, and a closed popup is opened only through
		/// the asynchronous request chain in ShowManageMenu.
		/// </summary>
		private void NormalUserMgrBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (NormalUserMgrBtnPopUp.IsOpen)
				{
					NormalUserMgrBtnPopUp.IsOpen = false;
				}
				else
				{
					//上报
					if (vm != null)
					{
						// This request's callback only logs the result code (0 is logged as info,
						// anything else as an error); the menu does not wait for it.
						var tafReq = new TafReq();
						tafReq.OnCallRsp = obj =>
						{
							try
							{
								if (obj.iSuccess == 0)
								{
									LogHelper.LogInfo($"OnCallRsp obj.iSuccess={obj.iSuccess}");
								}
								else
								{
									LogHelper.LogError($"OnCallRsp obj.iSuccess={obj.iSuccess}");
								}
							}
							catch (Exception ex)
							{
								LogHelper.LogError($"OnCallRsp msg={ex.Message}");
							}
						};
						NetService.Instance.Req(tafReq);

						// A snapshot of the current user is built here; the request chain later
						// fills its bVFans and bGuildVip fields before the menu is shown.
						var menuInfo = new UserInfoMenuInfo
						{
							lUid = vm.lUserId,
							sZenterixNum = vm.sZenterixNum,
							sNick = vm.sUserNick,
							sSpeak = sUserSpeak
						};

						ShowManageMenu(NormalUserMgrBtnPopUp, menuInfo);
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Switches the view model's arrow icon to match the popup: pull-up while open, drop-down
		/// while closed.
		/// </summary>
		private void NormalUserMgrBtnPopUp_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				if (vm == null)
					return;

				var visible = e.NewValue + "";
				bool.TryParse(visible, out var isVisible);

				vm.sNormalMgrBtnIcon = isVisible
					? "/Zenterix.ChatView;Component/Resources/UserInfo/icon_pull_up_2.png"
					: "/Zenterix.ChatView;Component/Resources/UserInfo/icon_drop_down_2.png";
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		///     贵族
		/// </summary>
		private void NobleUserMgrBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (NobleUserMgrBtnPopUp.IsOpen)
				{
					NobleUserMgrBtnPopUp.IsOpen = false;
				}
				else
				{
					if (vm != null)
					{
						var menuInfo = new UserInfoMenuInfo
						{
							lUid = vm.lUserId,
							sZenterixNum = vm.sZenterixNum,
							sNick = vm.sUserNick,
							sSpeak = sUserSpeak
						};

						ShowManageMenu(NobleUserMgrBtnPopUp, menuInfo);
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void NobleUserMgrBtnPopUp_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				if (vm == null)
					return;

				var visible = e.NewValue + "";
				bool.TryParse(visible, out var isVisible);
				vm.sNobelMgrBtnIcon = isVisible
					? "/Zenterix.ChatView;Component/Resources/UserInfo/icon_pull_up_1.png"
					: "/Zenterix.ChatView;Component/Resources/UserInfo/icon_drop_down_1.png";
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		#endregion 用户卡片事件、切换

		#region 功能菜单

		/// <summary>
		/// Starts the chain ReqVFanInfo, then ReqGuildVipInfo, then DoShowManageMenu; the popup
		/// opens only when the last step runs.
		/// </summary>
		private void ShowManageMenu(object objPopup, UserInfoMenuInfo menuInfo)
		{
			if (vm == null)
				return;
			ReqVFanInfo(objPopup, menuInfo);
		}

		/// <summary>
		/// Queries the badge info of menuInfo.lUid in room vm.lPid and sets bVFans before handing
		/// on to the guild VIP step.
		/// </summary>
		private void ReqVFanInfo(object objPopup, UserInfoMenuInfo menuInfo)
		{
			try
			{
				// With no user id or room id, the chain stops here and the popup never opens.
				if (menuInfo.lUid == 0 || vm.lPid == 0)
				{
					return;
				}

				var badgeInfoReq = new BadgeInfoReq
				{
					tUserId = FXService.Instance.UserId(),
					lPid = vm.lPid,
					lToUid = menuInfo.lUid
				};

				var tafReq = new TafReq();
				tafReq.reqPack = WupHelper.MakeupPacket(badgeInfoReq, "liveui", "queryBadgeInfoV2");
				// The callback may run off the UI thread; DoShowManageMenu later switches back to
				// the UI for the popup.
				tafReq.OnCallRsp += (obj =>
				{
					try
					{
						if (obj.iSuccess != 0 || obj.rspPack == null)
						{
							return;
						}

						var resp = WupHelper.PacketToResp<BadgeInfo>(obj.rspPack);
						if (resp == null)
						{
							return;
						}

						// bVFans is true only when the badge level is positive and iVFlag equals
						// 1; for example, level 3 with flag 0 gives false.
						menuInfo.bVFans = resp.iBadgeLevel > 0 & resp.iVFlag == 1;
					}
					catch (Exception ex)
					{
						LogHelper.LogError(ex.Message);
					}
					finally
					{
						// In finally, so a failed request, an empty packet or a parse error still
						// leads to the menu, just with bVFans left unchanged.
						ReqGuildVipInfo(objPopup, menuInfo);
					}
				});

				NetService.Instance.Req(tafReq);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Asks whether the user is a VIP of the current guild, then shows the menu; without a user
		/// id or guild id it skips the request and shows the menu at once.
		/// </summary>
		private void ReqGuildVipInfo(object objPopup, UserInfoMenuInfo menuInfo)
		{
			try
			{
				var lGuildId = Module.ToolBar.ToolBarVM.Instance.GuildId;
				if (menuInfo.lUid == 0 || lGuildId == 0)
				{
					DoShowManageMenu(objPopup, menuInfo);
				}
				else
				{
					var reqGetVipInfo = new GetGuildVipIdReq
					{
						tId = FXService.Instance.UserId(),
						lUid = menuInfo.lUid,
						lGuildId = lGuildId
					};
					var tafReq = new TafReq();
					tafReq.reqPack = WupHelper.MakeupPacket(reqGetVipInfo, "guildui", "getGuildVipId");
					tafReq.OnCallRsp += (obj =>
					{
						try
						{
							if (obj.iSuccess == 0 && obj.rspPack != null)
							{
								var rsp = WupHelper.PacketToResp<GetGuildVipIdRsp>(obj.rspPack);
								if (rsp != null)
								{
									// bGuildVip is set only on a successful reply; in every other
									// case it keeps its earlier value.
									menuInfo.bGuildVip = rsp.tId.iVip == 1;
								}
							}
						}
						catch (Exception ex)
						{
							LogHelper.LogError(ex.Message);
						}

						// Outside the try, so the menu is shown whether or not the reply could be
						// read.
						DoShowManageMenu(objPopup, menuInfo);
					});

					NetService.Instance.Req(tafReq);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Opens the popup the request chain was started for, after checking that the reply still
		/// matches the user shown.
		/// </summary>
		private void DoShowManageMenu(object objPopup, UserInfoMenuInfo menuInfo)
		{
			try
			{
				// vm is shared, so if the card has switched to another user while the requests
				// were pending, this stale result is dropped.
				if (vm == null || menuInfo.lUid != vm.lUserId)
				{
					return;
				}

				// The popup is opened on the UI thread, because this can be reached from a network
				// callback.
				Helper.InvokeOnUIAsync(() =>
				{
					try
					{
						if (objPopup == NobleUserMgrBtnPopUp)
						{
							NobleMgrBtnMenu.InitData(menuInfo);
							NobleUserMgrBtnPopUp.IsOpen = true;
						}
						else if (objPopup == NormalUserMgrBtnPopUp)
						{
							NormalMgrBtnMenu.InitData(menuInfo);
							NormalUserMgrBtnPopUp.IsOpen = true;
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

		#endregion 功能菜单

		#region 贵族专属

		/// <summary>
		///     1、贵族卡片背景
		/// </summary>
		/// <returns></returns>
		private BitmapImage GetNobleCardBgImg()
		{
			try
			{
				// Only levels 1 to 6 and 66 have images; any other level returns null, so the
				// noble background is left empty.
				if ((vm.iNobleLevel > 0 && vm.iNobleLevel < 7) || vm.iNobleLevel == 66)
				{
					if (dictNobleBkImgs.ContainsKey(vm.iNobleLevel))
					{
						return dictNobleBkImgs[vm.iNobleLevel];
					}

					var sPath = "";
					switch (vm.iNobleLevel)
					{
						case 1:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/bg/bk_jianshi.png";
							break;

						case 2:
							sPath = "pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/bg/bk_qishi.png";
							break;

						case 3:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/bg/bk_lingzhu.png";

							break;

						case 4:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/bg/bk_gongjue.png";

							break;

						case 5:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/bg/bk_junwang.png";
							break;

						case 6:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/bg/bk_dadi.png";
							break;

						case 66:
							sPath = "pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/bg/bk_chaoshen.png";
							break;
					}

					// The cache is filled only after a path is found, so a later call for the same
					// level returns the same BitmapImage.
					if (!string.IsNullOrEmpty(sPath))
					{
						var sImgSource = ImageFunc.GetImageCacheFromApplication(sPath);
						dictNobleBkImgs.Add(vm.iNobleLevel, sImgSource);
						return sImgSource;
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}

			return null;
		}

		/// <summary>
		/// A user with a pet gets the larger background so the pet area fits; both images can be
		/// null if the static load failed.
		/// </summary>
		private BitmapImage GetNormalCardBgImg()
		{
			// 大底板
			if (vm.bHasPet)
			{
				return _imgBkNormalCardBig;
			}

			return _imgBkNormalCard;
		}

		/// <summary>
		///     2、贵族卡片边框
		/// </summary>
		/// <returns></returns>
		private BitmapImage GetNobleCardBorderImg()
		{
			try
			{
				if ((vm.iNobleLevel > 0 && vm.iNobleLevel < 7) || vm.iNobleLevel == 66)
				{
					if (dictNobleBorderImgs.ContainsKey(vm.iNobleLevel))
					{
						return dictNobleBorderImgs[vm.iNobleLevel];
					}

					var sPath = "";
					switch (vm.iNobleLevel)
					{
						case 1:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/border/border_jianshi.png";
							break;

						case 2:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/border/border_qishi.png";
							break;

						case 3:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/border/border_lingzhu.png";

							break;

						case 4:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/border/border_gongjue.png";

							break;

						case 5:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/border/border_junwang.png";
							break;

						case 6:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/border/border_dadi.png";
							break;

						case 66:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/border/border_chaoshen.png";
							break;
					}

					if (!string.IsNullOrEmpty(sPath))
					{
						var sImgSource = ImageFunc.GetImageCacheFromApplication(sPath);
						dictNobleBorderImgs.Add(vm.iNobleLevel, sImgSource);
						return sImgSource;
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}

			return null;
		}

		/// <summary>
		///     3、贵族爱宠名称
		/// </summary>
		/// <returns></returns>
		private BitmapImage GetDiyPetNameImg()
		{
			try
			{
				// A custom pet takes priority: its name image comes from its resource folder, and
				// the noble-level image is used only when that file is missing.
				if (vm.lDiyPetId > 0)
				{
					// 是否是动图坐骑
					var tDiyPetInfo = vm.tMountsInfo;
					// Pet type 2 returns null at once, so that pet shows no name image and the
					// noble fallback is skipped.
					if (tDiyPetInfo != null && tDiyPetInfo.iPetType == 2)
					{
						return null;
					}

					var sDir = GetCommonMountsResDir();
					if (!string.IsNullOrEmpty(sDir) && Directory.Exists(sDir))
					{
						var sResPath = sDir + "\\pet_name.png";
						if (File.Exists(sResPath))
						{
							return new BitmapImage(new Uri(sResPath));
						}
					}
				}

				// Reached when there is no custom pet or no pet_name.png in its folder.
				if ((vm.iNobleLevel > 0 && vm.iNobleLevel < 7) || vm.iNobleLevel == 66)
				{
					if (dictNoblePetNameImgs.ContainsKey(vm.iNobleLevel))
					{
						return dictNoblePetNameImgs[vm.iNobleLevel];
					}

					var sPath = "";
					switch (vm.iNobleLevel)
					{
						case 1:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/pet_name/jianshi.png";
							break;

						case 2:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/pet_name/qishi.png";
							break;

						case 3:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/pet_name/lingzhu.png";

							break;

						case 4:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/pet_name/gongjue.png";

							break;

						case 5:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/pet_name/junwang.png";
							break;

						case 6:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/pet_name/dadi.png";
							break;

						case 66:
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/pet_name/chaoshen.png";
							break;
					}

					if (!string.IsNullOrEmpty(sPath))
					{
						var sImgSource = ImageFunc.GetImageCacheFromApplication(sPath);
						dictNoblePetNameImgs.Add(vm.iNobleLevel, sImgSource);
						return sImgSource;
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}

			return null;
		}

		/// <summary>
		///     4、贵族头像
		/// </summary>
		/// <returns></returns>
		private BitmapImage GetNobleIconImg()
		{
			try
			{
				if ((vm.iNobleLevel > 0 && vm.iNobleLevel < 7) || vm.iNobleLevel == 66)
				{
					if (dictNobleIconImgs.ContainsKey(vm.iNobleLevel))
					{
						return dictNobleIconImgs[vm.iNobleLevel];
					}

					var sPath = "";
					switch (vm.iNobleLevel)
					{
						case 1: //男爵
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/noble_icon/1.png";
							break;

						case 2: //子爵
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/noble_icon/2.png";
							break;

						case 3: //伯爵
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/noble_icon/3.png";

							break;

						case 4: //侯爵
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/noble_icon/4.png";

							break;

						case 5: //公爵
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/noble_icon/5.png";
							break;

						case 6: //国王
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/noble_icon/6.png";
							break;

						case 66: //超神
							sPath =
								"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/noble_icon/chaoshen.png";
							break;
					}

					if (!string.IsNullOrEmpty(sPath))
					{
						var sImgSource = ImageFunc.GetImageCacheFromApplication(sPath);
						dictNobleIconImgs.Add(vm.iNobleLevel, sImgSource);
						return sImgSource;
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}

			return null;
		}

		/// <summary>
		///     爱宠动画
		/// </summary>
		private void StartNoblePetAnimation()
		{
			try
			{
				var iLevel = vm.iNobleLevel;

				// Removing the previous animation first keeps only one animation driving
				// PetAnimationArea.Source.
				if (_lastAnimationFrame != null)
				{
					ImageStoryBord.Children.Remove(_lastAnimationFrame);
				}

				_lastAnimationFrame = GetNoblePetAnimationFrames(iLevel);
				if (_lastAnimationFrame != null)
				{
					ImageStoryBord.Children.Add(_lastAnimationFrame);
				}

				LogHelper.LogInfo($"last level:{iLevel}， pet id:{vm.lDiyPetId}");

				// Begin runs even when no animation was found, which leaves the storyboard empty.
				ImageStoryBord.Begin();
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		///     动画帧
		/// </summary>
		/// <param name="iLevel"></param>
		/// <returns></returns>
		private ObjectAnimationUsingKeyFrames GetNoblePetAnimationFrames(int iLevel)
		{
			try
			{
				List<BitmapImage> ImagesList = null;
				var bNobleFrames = false;

				if (vm.lDiyPetId > 0)
				{
					ImagesList = GetDiyPetImages(vm.lDiyPetId);
				}

				// Each frame lasts 80 ms; for example, 8 frames get key times 0, 80, 160 and so on
				// up to 560 ms, and the animation repeats forever.
				var milliSeconds = 80;
				if (ImagesList == null || ImagesList.Count <= 0)
				{
					// Without custom pet frames, only levels 1 to 6 pass this check, so level 66
					// and non-noble users get no animation here.
					if (vm.iNobleLevel < 1 || vm.iNobleLevel > 6)
					{
						return null;
					}

					// Built noble animations are reused per level; custom pet animations are
					// rebuilt on every call because they are never stored.
					if (dicNobleAnimationFrames.ContainsKey(iLevel))
					{
						return dicNobleAnimationFrames[iLevel];
					}

					ImagesList = GetNoblePetAnimationImages(iLevel);
					bNobleFrames = true;
				}

				var objAnimation = new ObjectAnimationUsingKeyFrames();
				objAnimation.RepeatBehavior = RepeatBehavior.Forever;
				Storyboard.SetTargetProperty(objAnimation, new PropertyPath("Source"));
				Storyboard.SetTarget(objAnimation, PetAnimationArea);

				var i = 0;
				foreach (var pic in ImagesList)
				{
					var objFrame = new DiscreteObjectKeyFrame();
					// The key time is the frame's index times 80 ms, so frames play in the order
					// of ImagesList.
					objFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(i * milliSeconds));
					objFrame.Value = pic;

					objAnimation.KeyFrames.Add(objFrame);

					i++;
				}

				if (bNobleFrames)
				{
					// Once the cache holds more than two levels it is emptied before the new level
					// is added, so it never holds more than three animations.
					if (dicNobleAnimationFrames.Count > 2)
					{
						dicNobleAnimationFrames.Clear();
					}

					dicNobleAnimationFrames.Add(iLevel, objAnimation);
				}

				return objAnimation;
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}

			return null;
		}

		/// <summary>
		/// Orders frame files by name prefix, ignoring case, then by the number at the end of the
		/// name, so frame2 sorts before frame10, which a plain text compare would reverse.
		/// </summary>
		private static int CompareFrameFile(FileInfo a, FileInfo b)
		{
			string sA = Path.GetFileNameWithoutExtension(a.Name);
			string sB = Path.GetFileNameWithoutExtension(b.Name);
			// Walks back from the end over digits; for frame10 this leaves iA = 5, so the prefix
			// is frame and the suffix is 10.
			int iA = sA.Length;
			while (iA > 0 && char.IsDigit(sA[iA - 1])) --iA;
			int iB = sB.Length;
			while (iB > 0 && char.IsDigit(sB[iB - 1])) --iB;
			int iPrefix = string.Compare(sA.Substring(0, iA), sB.Substring(0, iB), StringComparison.OrdinalIgnoreCase);
			if (iPrefix != 0) return iPrefix;
			long lA, lB;
			// If either suffix is empty or too long to parse, or both numbers are equal, the full
			// names decide the order.
			if (long.TryParse(sA.Substring(iA), out lA) && long.TryParse(sB.Substring(iB), out lB) && lA != lB)
				return lA.CompareTo(lB);
			// The last tie-break also separates names such as a1.png and a1.jpg, which share both
			// prefix and number.
			return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		///     自定义宠物动态图
		/// </summary>
		/// <param name="lPetId"></param>
		/// <returns></returns>
		private List<BitmapImage> GetDiyPetImages(long lPetId)
		{
			var listImages = new List<BitmapImage>();
			try
			{
				var sDir = GetDiyMountsResDir();
				if (!string.IsNullOrEmpty(sDir) && Directory.Exists(sDir))
				{
					try
					{
						var dir = new DirectoryInfo(sDir);
						var fileInfo = dir.GetFiles();
						// Sorting before the loop sets the playback order of the frames.
						Array.Sort(fileInfo, CompareFrameFile);
						// Frames play in the numeric order of the trailing number in their file
						// names, and files with other extensions are skipped.
						foreach (var info in fileInfo)
						{
							var sExName = info.Extension.ToLower();
							if (sExName == ".png" || sExName == ".bmp" || sExName == ".jpg" ||
							    sExName == ".jpeg" || sExName == ".jpe")
							{
								var bmpImage = new BitmapImage();
								bmpImage.BeginInit();
								// OnLoad reads the whole file during EndInit, and Freeze makes the
								// image read-only so it can be shared by the animation.
								bmpImage.CacheOption = BitmapCacheOption.OnLoad;
								bmpImage.UriSource = new Uri(info.FullName);
								bmpImage.EndInit();
								bmpImage.Freeze();

								listImages.Add(bmpImage);
							}
						}
					}
					catch (Exception ex)
					{
						LogHelper.LogError(ex.Message);
					}
				}

				// The fallback folder is used only when the custom mount folder gives no frames.
				if (listImages.Count > 0)
				{
					return listImages;
				}

				// 兜底
				var sCommonDir = GetCommonMountsResDir();
				if (string.IsNullOrEmpty(sCommonDir))
				{
					return listImages;
				}

				// The fallback frames live in the card_anim subfolder of the common mount folder;
				// when it is missing, an empty list is returned.
				var dirPath = Path.Combine(sCommonDir, "card_anim");
				if (!Directory.Exists(dirPath))
				{
					return listImages;
				}

				var dir0 = new DirectoryInfo(dirPath);
				var fileInfo0 = dir0.GetFiles();
				Array.Sort(fileInfo0, CompareFrameFile);
				foreach (var info in fileInfo0)
				{
					var sExName = info.Extension.ToLower();
					if (sExName == ".png" || sExName == ".bmp" || sExName == ".jpg" ||
					    sExName == ".jpeg" || sExName == ".jpe")
					{
						var bmpImage = new BitmapImage();
						bmpImage.BeginInit();
						bmpImage.CacheOption = BitmapCacheOption.OnLoad;
						bmpImage.UriSource = new Uri(info.FullName);
						bmpImage.EndInit();
						bmpImage.Freeze();

						listImages.Add(bmpImage);
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}

			return listImages;
		}

		private List<BitmapImage> GetNoblePetAnimationImages(int iNobleLevel)
		{
			var listImages = new List<BitmapImage>();
			try
			{
				var sLevel = iNobleLevel.ToString();
				// Level 66 uses the chaoshen folder, and every other level uses its number as the
				// folder name.
				if (iNobleLevel == 66)
				{
					sLevel = "chaoshen";
				}

				// Frames are named 0.png to (count - 1).png; a level with no known count gives
				// zero frames and an empty list.
				var iCount = GetNoblePetFrameCount(iNobleLevel);
				for (var i = 0; i < iCount; i++)
				{
					var sPath = string.Format(
						"pack://application:,,,/Zenterix.ChatView;Component/Resources/UserInfo/pet_animation/{0}/{1}.png",
						sLevel, i);

					var bmpImage = new BitmapImage();
					bmpImage.BeginInit();
					bmpImage.CacheOption = BitmapCacheOption.OnLoad;
					bmpImage.UriSource = new Uri(sPath);
					bmpImage.EndInit();
					bmpImage.Freeze();

					listImages.Add(bmpImage);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}

			return listImages;
		}

		/// <summary>
		///     每个级别的动画帧数
		/// </summary>
		/// <param name="iNobleLevel"></param>
		/// <returns></returns>
		private int GetNoblePetFrameCount(int iNobleLevel)
		{
			// These counts must match the number of files in each level's pet_animation folder.
			switch (iNobleLevel)
			{
				case 1: //男爵
					return 8;

				case 2: //子爵
					return 12;

				case 3: //伯爵
					return 7;

				case 4: //侯爵
					return 8;

				case 5: //公爵
					return 9;

				case 6: //国王
					return 10;

				case 66:
					return 10;

				default:
					return 0;
			}
		}

		/// <summary>
		///     宠物成长等级
		/// </summary>
		private void InitPetLevelUI()
		{
			try
			{
				// The panel starts hidden and is shown only when every step below succeeds.
				gdDiyPetLevel.Visibility = Visibility.Collapsed;

				var tPetInfo = vm.tMountsInfo;
				// Only a pet of type 2 with both a level and a score in mPetDetail gets the level
				// UI; for example, a pet with a level and no score stays hidden.
				if (tPetInfo == null || tPetInfo.lPetId <= 0 || tPetInfo.iPetType != 2 || tPetInfo.mPetDetail == null ||
				    !tPetInfo.mPetDetail.ContainsKey(kDiyMountLevelKey) ||
				    !tPetInfo.mPetDetail.ContainsKey(kDiyMountScoreKey))
				{
					return;
				}

				var sLevel = tPetInfo.mPetDetail[kDiyMountLevelKey];
				var sScore = tPetInfo.mPetDetail[kDiyMountScoreKey];

				var sDir = GetCommonMountsResDir();

				// The grade image is card_grade_{level}.png in the common mount folder; if it is
				// missing, the panel stays hidden.
				var sGradeResPath = Path.Combine(sDir, "card_grade_" + sLevel + ".png");
				if (!File.Exists(sGradeResPath))
				{
					return;
				}

				try
				{
					ImgPetLevel.Source = new BitmapImage(new Uri(sGradeResPath));
				}
				catch
				{
				}

				if (PanelPetScore.Children.Count > 0)
				{
					PanelPetScore.Children.Clear();
				}

				// 0～99999 5位，如果大于等于6位则不显示
				if (sScore.Length >= 6)
				{
					return;
				}

				// Each character of the score picks its own digit image; for example, score 305
				// loads iscore_3, iscore_0 and iscore_5. A score of six or more characters has
				// already ended the method, and missing digit files are skipped.
				foreach (var t in sScore)
				{
					var iScore = t;
					var sScorePath = Path.Combine(sDir, "iscore_" + iScore + ".png");
					if (File.Exists(sScorePath))
					{
						var iImg = new Image();
						iImg.Width = 8;
						iImg.Height = 15;
						iImg.Source = new BitmapImage(new Uri(sScorePath));
						// Each digit after the first gets a -1 left margin, so the 8-pixel images
						// sit slightly closer together.
						if (PanelPetScore.Children.Count > 0)
						{
							iImg.Margin = new Thickness(-1, 0, 0, 0);
						}

						PanelPetScore.Children.Add(iImg);
					}
				}

				// Reached only when the grade image exists and the score has at most five
				// characters.
				gdDiyPetLevel.Visibility = Visibility.Visible;
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		#endregion 贵族专属

		/// <summary>
		///     拖动用户卡片
		/// </summary>
		private void Card_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// DragMove works only while the left button is held, so the state is checked
				// before calling it.
				if (e.ButtonState == MouseButtonState.Pressed)
				{
					DragMove();
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private string GetCommonMountsResDir()
		{
			var sDir = "";
			try
			{
				// 当坐骑id≠0时，此字段表示当前牵绳上的坐骑所用的皮肤资源的包md5。
				// 资源包目录名：{坐骑ID}_{pet_res_package_md5}
				if (vm.lDiyPetId <= 0)
				{
					// Returns an empty string when there is no custom pet or no known package
					// hash; callers check for that before using the path.
					return sDir;
				}

				var sMd5 = "";
				if (ChatViewVM.Instance.dictPetResPackageMD5.ContainsKey(vm.lDiyPetId))
				{
					sMd5 = ChatViewVM.Instance.dictPetResPackageMD5[vm.lDiyPetId];
				}

				if (string.IsNullOrEmpty(sMd5))
				{
					return sDir;
				}

				// The folder name joins the pet id and the package hash from
				// ChatViewVM.dictPetResPackageMD5, under the CommonMounts cache folder.
				sDir = $"{sCommonMountsCacheDir}\\{vm.lDiyPetId}_{sMd5}";
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}

			return sDir;
		}

		private string GetDiyMountsResDir()
		{
			var cacheDir = "";
			try
			{
				//# 缓存目录生成规则：
				//砸蛋坐骑ID_皮肤ID_卡片_版本号

				var mountsInfo = vm.tMountsInfo;
				// Only a type 2 pet with a skin id and a known URL hash gets a folder path; in
				// every other case an empty string is returned.
				if (string.IsNullOrEmpty(ChatViewVM.Instance.sDiyMountsUrlMd5) || vm.lDiyPetId <= 0 ||
				    mountsInfo == null || mountsInfo.iPetType != 2 || mountsInfo.mPetDetail == null ||
				    !mountsInfo.mPetDetail.ContainsKey(kDiyMountResIdKey))
				{
					return cacheDir;
				}

				var skinId = mountsInfo.mPetDetail[kDiyMountResIdKey];
				// The folder name joins the pet id, the skin id, the word card and the URL hash,
				// so a new hash points to a new folder.
				cacheDir = Path.Combine(sDiyMountsCacheDir,
					$"{vm.lDiyPetId}_{skinId}_card_{ChatViewVM.Instance.sDiyMountsUrlMd5}");
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}

			return cacheDir;
		}

		private void CheckDownloadDiyMountsRes()
		{
			try
			{
				var sDir = GetDiyMountsResDir();
				if (string.IsNullOrEmpty(sDir) ||
				    string.IsNullOrEmpty(ChatViewVM.Instance.sDiyMountsBaseUrl))
				{
					return;
				}

				// The request names sDir as its save path, so once that folder exists no new
				// download is started.
				if (Directory.Exists(sDir))
				{
					return;
				}

				var sSkinId = vm.tMountsInfo.mPetDetail[kDiyMountResIdKey];
				var sUrl = $"{ChatViewVM.Instance.sDiyMountsBaseUrl}/{vm.lDiyPetId}/pc/card/{sSkinId}.zip";
				// Guards against a second request for the same URL from this window while the
				// first may still be running.
				if (_dictDownloadingTask.ContainsKey(sUrl))
				{
					return;
				}

				_dictDownloadingTask.Add(sUrl, "");
				// The timestamp added to the URL makes each task id different, even for repeated
				// URLs.
				var sTaskId = sUrl + "#" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff");
				var req = new SecDownloadReq
				{
					sTaskGuid = sTaskId,
					sFileType = "zip",
					sSavePath = sDir,
					sDownloadUrl = sUrl,
					sFileMd5 = "",
					sBusinessName = "chatView",
					lUid = FXService.Instance.UserId().lUid,
					sGuid = FXService.Instance.UserId().sGuid,
					sZenterixUA = FXService.Instance.UserId().sZenteRixUA
				};
				// The download is posted to the message bus and not awaited; this method does not
				// refresh the card when it finishes.
				MsgService.PostMsg(req, MsgBusCrossMode.MsgBusCrossModeNone, null, null);

				LogHelper.LogInfo($"start download diy mounts card res, id:{vm.lDiyPetId}, url:{sUrl}");
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		///     绿色管理
		/// </summary>
		private const string sGreenManagerUrl = "https://blog.example/news/9141";

		private void RoomGreenManagerIcon_Click(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// UseShellExecute lets the shell open the address in the default browser instead
				// of starting it as a program.
				Process.Start(new ProcessStartInfo(sGreenManagerUrl)
				{
					UseShellExecute = true
				});
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// The native handle of this window, set in ShowCardUi by EnsureHandle and passed to
		/// SetWindowPos.
		/// </summary>
		private IntPtr _hoverPtr = IntPtr.Zero;
	}
}
