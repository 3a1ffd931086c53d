/*
 * Holds per-user chat display settings for a live-room view. These are a list of blocked keywords
 * kept in a server-side user setting, six on/off filter flags mirrored into the shared CenterInfo
 * singleton and saved to XML, and fan-badge data that drives seven unlock tips and a chat color
 * choice. Keyword edits go from the filter window's text box into vFilter, and
 * SetUserFilterBulletScreenKeyword then uploads the joined list and broadcasts it on the message
 * bus; login events and DoStart pull the list back with FetchUserFilterBulletScreenKeyword. Each
 * filter command updates a flag, posts the full option set, recomputes HasFilterOption and saves
 * all six flags. A second lazily created singleton fetches a configurable mobile-binding prompt.
 */
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO;
using Wup;
using Zenterix.WatchFrame.InteractiveView;
using System.Windows;
using Zenterix.Utility.DebugInfo;
using System.Security.Cryptography;
using System.Text;
using System.Collections.ObjectModel;
using System.Net;
using Zenterix.WatchFrame.InteractiveView.Xml;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using TafReq = Zenterix.MessageBus.CmdNet.TafReq;
using CmdSetting = Zenterix.MessageBus.CmdSetting;
using CmdFans = Zenterix.MessageBus.CmdFans;
using CmdRenew = Zenterix.MessageBus.CmdRenew;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
	public partial class InteractiveViewViewModel : ViewModelBase
	{
		/// <summary>
		/// Assigned from outside; every method that touches its text box or panel returns early
		/// while it is null.
		/// </summary>
		public FilterBulletScreenWnd filterWindow = null;
		RelayCommand<object> _FilterItemDeleteCommand;
		RelayCommand<object> _AddFilterKeywordCommand;
		private bool _filterGift = false;
		private bool _filterTV = false;
		private bool _filterEnter = false;
		/// <summary>
		/// Backing field for HasFilterOption, which UpdateHasFilterOption keeps true whenever any
		/// of the six filter flags is set.
		/// </summary>
		bool _hasFilterOption = false;

		InteractiveVmXml xmlFunc;	//interactive view model的设置存储

		#region FilterKeyword
		/// <summary>
		/// Marshals onto the UI thread through CheckBeginInvokeOnUI, so network callbacks can call
		/// it. The keyword methods use it to enforce a cap of five keywords: enabled below five,
		/// disabled at five or more. A disabled field also gets a grey panel background.
		/// </summary>
		public void SetInputFieldEnable(bool bEnable)
		{
			if (filterWindow == null) return;
			DispatcherHelper.CheckBeginInvokeOnUI(
				delegate()
				{
					try
					{
						filterWindow.tbInput.IsEnabled = bEnable;
						if (bEnable)
							filterWindow.tbInputFieldPanel.Background = Brushes.White;
						else
							filterWindow.tbInputFieldPanel.Background = new SolidColorBrush(Color.FromRgb(244, 244, 244));
					}
					catch { }
				}
				);
		}
		public RelayCommand<object> FilterItemDeleteCommand
		{
			get
			{
				// Created on first access and cached, so bindings always receive the same command
				// instance.
				return this._FilterItemDeleteCommand ?? (this._FilterItemDeleteCommand = new RelayCommand<object>(new Action<object>((obj) =>
				{
					try
					{
						// Parameters that are not a FilterItem are ignored, and so is an item no
						// longer in the list.
						FilterItem item = obj as FilterItem;
						if (item == null) return;
						if (vFilter.Contains(item))
						{
							vFilter.Remove(item);
							// Uploads the whole remaining list rather than only the removed word,
							// so the server value always matches vFilter.
							SetUserFilterBulletScreenKeyword();
							if (vFilter.Count < 5)
								SetInputFieldEnable(true);
							CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/KeywordShield/Delete" });
						}
					}
					catch { }
				}))
				);
			}

		}
		/// <summary>
		/// 添加关键字段
		/// </summary>
		public RelayCommand<object> AddFilterKeywordCommand
		{
			get
			{
				return this._AddFilterKeywordCommand ?? (this._AddFilterKeywordCommand = new RelayCommand<object>(new Action<object>((obj) =>
				{
					DoAddFilterKeyword();
				}))
					);
			}
		}
		/// <summary>
		/// Reads the trimmed text box, so an empty or whitespace-only entry does nothing. The
		/// report event is posted at once, while the list change runs on the UI thread. Duplicates
		/// are not rejected, so the same word can be added twice.
		/// </summary>
		public void DoAddFilterKeyword()
		{
			if (filterWindow == null) return;
			// The keyword is captured here, before the deferred delegate clears the text box, so
			// clearing it cannot change what gets added.
			string sKeyword = filterWindow.tbInput.Text.Trim();
			if (sKeyword.Length <= 0)
				return;
			CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/KeywordShield/Add" });
			DispatcherHelper.CheckBeginInvokeOnUI(
				delegate()
				{
					try
					{
						filterWindow.tbInput.Text = "";
						vFilter.Add(new FilterItem { sItem = sKeyword });
						// Checked after the add, so the fifth keyword is accepted and then locks
						// the input.
						if (vFilter.Count >= 5)
							SetInputFieldEnable(false);
						SetUserFilterBulletScreenKeyword();
					}
					catch { }
				}
				);
		}
		public void FetchUserFilterBulletScreenKeyword()
		{
			ZENTERIX.SettingFetchReq req = new ZENTERIX.SettingFetchReq();
			req.tId = global::MsgBus.CenterInfo.Instance().UserId();
			req.vKeys = new List<string> { "blockwords" };
			TafReq tafReq = new TafReq();
			tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getUserSetting");
			tafReq.act = (packet) =>
				{
					try
					{
						ZENTERIX.SettingFetchRsp rsp = WupHelper.PacketToResp<ZENTERIX.SettingFetchRsp>(packet);
						// A null response or an empty item list leaves the current keywords
						// untouched and posts nothing.
						if (rsp != null && rsp.vItems != null && rsp.vItems.Count > 0)
						{
							string value = rsp.vItems[0].sValue;
							ObservableCollection<FilterItem> vWord = new ObservableCollection<FilterItem>();
							CmdSetting.BulletScreenFilterKeywordChange cmdKW = new CmdSetting.BulletScreenFilterKeywordChange();
							// When the stored value is empty, vkeywordList stays null, vFilter
							// becomes an empty collection and the change command is still posted.
							if (value.Length > 0)
							{
								try
								{
									foreach (string item in value.Split('\u0001'))
									{
										if (item.Length > 0)
										{
											if (cmdKW.vkeywordList == null)
												cmdKW.vkeywordList = new List<string>();
											cmdKW.vkeywordList.Add(item);
											vWord.Add(new FilterItem { sItem = item });
										}
									}
								}
								catch (Exception ex)
								{
								}
							}
							// Replaces the collection through the setter so bindings see a
							// property change, not per-item notifications.
							vFilter = vWord;
							SetInputFieldEnable(vFilter.Count < 5);
							CommImpl.Impl.PostMessage(cmdKW);
						}
					}
					catch (Exception ex)
					{
					}
				};
			NetImpl.Impl.NetRequest(tafReq);
		}
		public void SetUserFilterBulletScreenKeyword()
		{
			ZENTERIX.SettingSetupReq req = new ZENTERIX.SettingSetupReq();
			req.tId = global::MsgBus.CenterInfo.Instance().UserId();

			CmdSetting.BulletScreenFilterKeywordChange cmdKW = new CmdSetting.BulletScreenFilterKeywordChange();
			cmdKW.vkeywordList = new List<string>();
			string value = "";
			foreach (FilterItem item in vFilter)
			{
				if (item.sItem.Length > 0)
				{
					// Adds the separator only between items, never before the first or after the
					// last.
					if (value.Length > 0)
						value += '\u0001';
					value += item.sItem;
					cmdKW.vkeywordList.Add(item.sItem);
				}
			}
			req.vItems = new List<ZENTERIX.UserSettingItem>();
			req.vItems.Add(new ZENTERIX.UserSettingItem { sKey = "blockwords", sValue = value });
			TafReq tafReq = new TafReq();
			tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "setUserSetting");
			// The reply is parsed and then discarded; nothing here depends on whether the save
			// succeeded.
			tafReq.act = (packet) =>
				{
					try
					{
						ZENTERIX.SettingSetupRsp rsp = WupHelper.PacketToResp<ZENTERIX.SettingSetupRsp>(packet);
					}
					catch (Exception ex)
					{
					}
				};
			NetImpl.Impl.NetRequest(tafReq);
			// Broadcast right after queuing the request, without waiting for the reply, so local
			// listeners see the new list even if the upload fails.
			CommImpl.Impl.PostMessage(cmdKW);
		}
		#endregion

		#region filterOption
		bool _filterVideoEffect = true;
		bool _filterVideoTV = true;
		bool _filterGiftEffect = true;
		/// <summary>
		/// URLs with a download in progress, used by GetImageCachePathByUrl to avoid queuing the
		/// same URL twice.
		/// </summary>
		List<string> DownLoadIngImage = new List<string>();
		#region 属性
		/// <summary>
		///粉丝徽章设置 
		/// </summary>
		BadgeInfo _badgeInfo = new BadgeInfo();
		/// <summary>
		/// CheckBulletScreenSetting writes the fields of this same object directly rather than
		/// through the setter, so assigning a new instance is the only way to raise a change
		/// notification for it.
		/// </summary>
		public BadgeInfo badgeInfo
		{
			get
			{
				return _badgeInfo;
			}
			set
			{
				base.Set("badgeInfo", ref _badgeInfo, value);
			}
		}
		string _sTips1 = "";
		/// <summary>
		/// sTips1 to sTips7 hold one hint per chat color slot and are filled only by
		/// UpdateBulletScreenSetting.
		/// </summary>
		public string sTips1
		{
			get
			{
				return _sTips1;
			}
			set
			{
				base.Set("sTips1", ref _sTips1, value);
			}
		}
		string _sTips2 = "";
		public string sTips2
		{
			get
			{
				return _sTips2;
			}
			set
			{
				base.Set("sTips2", ref _sTips2, value);
			}
		}
		string _sTips3 = "";
		public string sTips3
		{
			get
			{
				return _sTips3;
			}
			set
			{
				base.Set("sTips3", ref _sTips3, value);
			}
		}
		string _sTips4 = "";
		public string sTips4
		{
			get
			{
				return _sTips4;
			}
			set
			{
				base.Set("sTips4", ref _sTips4, value);
			}
		}
		string _sTips5 = "";
		public string sTips5
		{
			get
			{
				return _sTips5;
			}
			set
			{
				base.Set("sTips5", ref _sTips5, value);
			}
		}
		string _sTips6 = "";
		public string sTips6
		{
			get
			{
				return _sTips6;
			}
			set
			{
				base.Set("sTips6", ref _sTips6, value);
			}
		}
		string _sTips7 = "";
		public string sTips7
		{
			get
			{
				return _sTips7;
			}
			set
			{
				base.Set("sTips7", ref _sTips7, value);
			}
		}
		/// <summary>
		/// iSelectorId is the chosen color slot (0 to 7) and iBulletScreenColor its integer value.
		/// Both go back to slot 0's value when the user is logged out or the badge reply asks to
		/// clear the selector.
		/// </summary>
		public int iSelectorId = 0;
		public int iBulletScreenColor = 16777215;
		private RelayCommand<object> _changeBulletScreen = null;
		/// <summary>
		/// Parses the parameter as an int and maps it to a color. For example, "3" gives selector 3
		/// and color 2281166. An index outside 0 to 7 still updates iSelectorId but keeps the
		/// previous color. A non-numeric parameter throws and is swallowed with nothing changed.
		/// </summary>
		public RelayCommand<object> changeBulletScreen
		{
			get
			{
				return _changeBulletScreen ?? (_changeBulletScreen = new RelayCommand<object>(
					(obj) =>
					{
						try
						{
							this.iSelectorId = System.Convert.ToInt32(obj.ToString());
							switch (this.iSelectorId)
							{
								case 0:
									iBulletScreenColor = 16777215; ;
									break;
								case 1:
									iBulletScreenColor = 6750105; ;
									break;
								case 2:
									iBulletScreenColor = 13434726; ;
									break;
								case 3:
									iBulletScreenColor = 2281166; ;
									break;
								case 4:
									iBulletScreenColor = 16740462; ;
									break;
								case 5:
									iBulletScreenColor = 16738047; ;
									break;
								case 6:
									iBulletScreenColor = 16763904; ;
									break;
								case 7:
									iBulletScreenColor = 16737945; ;
									break;
							}
						}
						catch { }
					}));
			}
		}
		/// <summary>
		/// Chooses one of three cases in order. If the anchor has no fan badge, all seven tips say
		/// so. If the user holds the anchor's badge at level 0, all seven ask the user to wear it.
		/// Otherwise tips 1 to 6 name unlock levels 4, 6, 8, 10, 14 and 18, and tip 7 depends on
		/// the two super-fan flags.
		/// </summary>
		public void UpdateBulletScreenSetting()
		{
			try
			{
				if (badgeInfo.bOpenFansBadge == false)
				{
					this.sTips6 = this.sTips7 = this.sTips5 = this.sTips4 = this.sTips3 = this.sTips2 = this.sTips1 = "主播暂未开通粉丝徽章";
					return;
				}

				if (badgeInfo.bHaveBadgeOfAnchor && badgeInfo.iBadgeLevel == 0)
				{
					this.sTips6 = this.sTips7 = this.sTips5 = this.sTips4 = this.sTips3 = this.sTips2 = this.sTips1 = string.Format("请佩戴【{0}】徽章", badgeInfo.sBadgeName);
					return;
				}

				this.sTips1 = string.Format("4级【{0}】徽章解锁", badgeInfo.sBadgeName);
				this.sTips2 = string.Format("6级【{0}】徽章解锁", badgeInfo.sBadgeName);
				this.sTips3 = string.Format("8级【{0}】徽章解锁", badgeInfo.sBadgeName);
				this.sTips4 = string.Format("10级【{0}】徽章解锁", badgeInfo.sBadgeName);
				this.sTips5 = string.Format("14级【{0}】徽章解锁", badgeInfo.sBadgeName);
				this.sTips6 = string.Format("18级【{0}】徽章解锁", badgeInfo.sBadgeName);
				this.sTips7 = (badgeInfo.bOpenSuperFansBadge || badgeInfo.bSuperFans) ? "超粉专属" : "钻粉专属";

			}
			catch { }
		}
		/// <summary>
		/// Sends a badge query and copies each field of the reply into badgeInfo. The tips are not
		/// refreshed here; UpdateBulletScreenSetting has to run after the callback for them to
		/// reflect the new data.
		/// </summary>
		public void CheckBulletScreenSetting()
		{
			CmdFans.BadgeInfoReq req = new Zenterix.MessageBus.CmdFans.BadgeInfoReq();
			req.act = (obj) =>
			{
				CmdFans.BadgeInfoRsp rsp = obj as CmdFans.BadgeInfoRsp;
				// A reply of another type is ignored, leaving the previous badge data in place.
				if (rsp != null)
				{
					badgeInfo.bOpenFansBadge = rsp.bOpenFansBadge;
					badgeInfo.bVFan = rsp.bVFan;
					badgeInfo.iBadgeLevel = rsp.iBadgeLevel;
					badgeInfo.sBadgeName = rsp.sBadgeName;
					badgeInfo.bHaveBadgeOfAnchor = rsp.bHaveBadgeOfAnchor;
					badgeInfo.bClearSelector = rsp.bClearSelector;
					badgeInfo.bOpenSuperFansBadge = rsp.bAnchorOpenSuperFansBadge;
					badgeInfo.bSuperFans = rsp.bIsSuperFan;
					if (badgeInfo.bClearSelector)
					{
						iSelectorId = 0;
						iBulletScreenColor = 16777215;
					}
				}

			};
			CommImpl.Impl.SendMessage(req);
		}
		#endregion
		#endregion

		ObservableCollection<FilterItem> _vFilter = new ObservableCollection<FilterItem>();//ObservableCollection : Represents a dynamic data collection that provides notifications when items get added, removed, or when the whole list is refreshed.用于通知绑定的UI界面，列表进行更新；
		public ObservableCollection<FilterItem> vFilter
		{
			get
			{
				return _vFilter;
			}
			set
			{
				base.Set("vFilter", ref _vFilter, value);
			}
		}
		#region Singleton Methods
		static InteractiveViewViewModel _instance = null;
		static object LockInstance = new object();
		/// <summary>
		/// Uses double-checked locking, so the constructor, which registers message-bus handlers
		/// and the login hook, runs only once.
		/// </summary>
		public static InteractiveViewViewModel Instance()
		{
			if (_instance == null)
			{
				lock (LockInstance)
				{
					if (_instance == null)
					{
						_instance = new InteractiveViewViewModel();
					}
				}
			}
			return _instance;
		}
		/// <summary>
		/// The order is fixed: message handlers and the login hook are registered first, the chat
		/// and speak singletons are created next, then defaults are set, and saved XML values
		/// override them. The property setters also write CenterInfo, so the defaults reach it even
		/// when loading fails. Only the XML path posts a FilterOptionNotice.
		/// </summary>
		InteractiveViewViewModel()
		{
			this.InitializeAction();
			this.InitializeLoginProxy();
			ChatViewModel.Instance();
			SpeakViewModel.Instance();

			/*
			 * 各种设置
			 */
			FilterVideoEffect = true;
			FilterGiftEffect = true;
			FilterTV = true;
			FilterVideoTV = true;
			FilterEnter = false;
			FilterGift = false;//默认全开之外的，都是false，都屏蔽了

			xmlFunc = new InteractiveVmXml();
			// On failure the defaults stay, and only HasFilterOption is recomputed.
			if (xmlFunc.InitializeInterVmSetting())
			{
				FilterVideoEffect = xmlFunc.FilterVideoEffect;
				FilterGift = xmlFunc.FilterGift;
				FilterGiftEffect = xmlFunc.FilterGiftEffect;
				FilterEnter = xmlFunc.FilterEnter;
				FilterVideoTV = xmlFunc.FilterVideoTV;
				FilterTV = xmlFunc.FilterTV;
				this.SendFilterChangedNotice();
				UpdateHasFilterOption();
			}
			else
			{
				UpdateHasFilterOption();
			}
		}


		/*
		 * 初始化delegate
		 */
		private void InitializeAction()
		{
			try
			{
				// When logged out, the color selection starts at slot 0.
				if (!global::MsgBus.CenterInfo.Instance().bLogined)
				{
					this.iSelectorId = 0;
					this.iBulletScreenColor = 16777215;
				}
				// Lets another component change the video-effect and TV-effect flags. The handler
				// then repeats the same notice, recompute and save sequence as the commands below.
				CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdSetting.FilterVideoEffectNotice),
				 (obj) =>
				 {
					 try
					 {
						 CmdSetting.FilterVideoEffectNotice cmd = obj as CmdSetting.FilterVideoEffectNotice;
						 if (cmd != null)
						 {
							 FilterVideoEffect = cmd.FilterVideoEffect;
							 FilterVideoTV = cmd.FilterTVEffect;
							 SendFilterChangedNotice();
							 UpdateHasFilterOption();
							 // InitializeAction runs before xmlFunc is assigned, so a notice
							 // arriving during construction changes the flags without saving them.
							 if (xmlFunc != null)
								 xmlFunc.SaveToXmlFile(FilterVideoEffect, FilterGift, FilterGiftEffect,
									 FilterEnter, FilterVideoTV, FilterTV);//save xml
						 }
					 }
					 catch (Exception ex)
					 {
					 }
				 });

				// Routes the request through the UI dispatcher so OpenNobleCmd can create and show
				// its dialog when the message arrives on another thread.
				CommImpl.Impl.Register(typeof(CmdRenew.ShowNobel), (obj) =>  
				{
					try
					{
						DispatcherHelper.CheckBeginInvokeOnUI(
							delegate
							{
								try
								{
									OpenNobleCmd.Execute(null);
								}
								catch (Exception ex)
								{
								}
							}
							);   
					}
					catch
					{ }
				}); 

			}
			catch (Exception ex)
			{
			}

		}

		/// <summary>
		/// Hooks login changes. Logging out clears the keyword list and broadcasts an empty change
		/// command; logging in fetches the user's list again.
		/// </summary>
		private void InitializeLoginProxy()
		{
			try
			{
				global::MsgBus.CenterInfo cInfo = global::MsgBus.CenterInfo.Instance();
				cInfo.ActLoginState += (uid, b) =>
					{
						try
						{
							if (b == false)//未登录时候
							{
								ObservableCollection<FilterItem> vWord = new ObservableCollection<FilterItem>();
								vFilter = vWord;
								// The command is posted with vkeywordList left null.
								CmdSetting.BulletScreenFilterKeywordChange cmd = new CmdSetting.BulletScreenFilterKeywordChange();
								CommImpl.Impl.PostMessage(cmd);
							}
							else
							{
								this.FetchUserFilterBulletScreenKeyword();
							}
						}
						catch
						{
						}
					};
			}
			catch (Exception ex)
			{
			}

		}

		/// <summary>
		/// Fetches the keyword list whatever the value of bStartLiving.
		/// </summary>
		public void DoStart(bool bStartLiving)
		{
			try
			{
				this.FetchUserFilterBulletScreenKeyword();
			}
			catch { }
		}
		#endregion

		private RelayCommand _openNobleCmd;
		/// <summary>
		/// If the user is not logged in, it shows the login window and stops. Otherwise it opens a
		/// modal dialog owned by the main window, initialised with the current room ids. ShowDialog
		/// blocks until the dialog closes.
		/// </summary>
		public RelayCommand OpenNobleCmd
		{
			get
			{
				return this._openNobleCmd ?? (this._openNobleCmd = new RelayCommand((Action)(
					 () =>
					 {
						 try
						 {
							 if (!global::MsgBus.CenterInfo.Instance().bLogined)
							 {
								 global::MsgBus.CenterInfo.Instance().ShowLoginWnd();
								 return;
							 }
							 OpenNobleWnd wnd = new OpenNobleWnd();
							 wnd.Owner = Application.Current.MainWindow;
							 long lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;
							 long lTid = global::MsgBus.CenterInfo.Instance().lRoomTid;
							 long lSid = global::MsgBus.CenterInfo.Instance().lRoomSid;
							 long gmid = global::MsgBus.CenterInfo.Instance().iRoomGameID;
							 wnd.InitOpenNobleWnd(lPid, lTid, lSid, gmid);
							 wnd.ShowDialog();
						 }
						 catch (Exception ex)
						 {
						 }
					 }
					 )));
			}
		}

		#region view

		/*
		 * 各种设置选项
		 */

		private RelayCommand<object> _filterVideoCmd;
		/// <summary>
		/// Boolean.Parse accepts only "true" or "false" (any case, surrounding spaces allowed) from
		/// the parameter's ToString. Any other value, or a null parameter, throws and is swallowed
		/// with no state changed. All six filter commands share the same order: set the flag, post
		/// the full option set, recompute HasFilterOption, then save.
		/// </summary>
		public RelayCommand<object> FilterVideoCmd
		{
			get
			{
				return this._filterVideoCmd ?? (this._filterVideoCmd = new RelayCommand<object>(
					(obj) =>
					{
						try
						{
							this.FilterVideoEffect = Boolean.Parse(obj.ToString());
							this.SendFilterChangedNotice();
							UpdateHasFilterOption();
							if (xmlFunc != null)
								xmlFunc.SaveToXmlFile(FilterVideoEffect, FilterGift, FilterGiftEffect,
									FilterEnter, FilterVideoTV, FilterTV);//save xml
						}
						catch (Exception ex)
						{
							return;
						}
					}));
			}
		}

		private RelayCommand<object> _filterVideoTVCmd;
		public RelayCommand<object> FilterVideoTVCmd
		{
			get
			{
				return this._filterVideoTVCmd ?? (this._filterVideoTVCmd = new RelayCommand<object>(
					(obj) =>
					{
						try
						{
							this.FilterVideoTV = Boolean.Parse(obj.ToString());
							this.SendFilterChangedNotice();
							UpdateHasFilterOption();
							if (xmlFunc != null)
								xmlFunc.SaveToXmlFile(FilterVideoEffect, FilterGift, FilterGiftEffect,
									FilterEnter, FilterVideoTV, FilterTV);//save xml
						}
						catch (Exception ex)
						{
							return;
						}
					}));
			}
		}

		private RelayCommand<object> _filterGiftCmd;
		public RelayCommand<object> FilterGiftCmd
		{
			get
			{
				return this._filterGiftCmd ?? (this._filterGiftCmd = new RelayCommand<object>(
					(obj) =>
					{
						try
						{
							this.FilterGift = Boolean.Parse(obj.ToString());
							// Turning the gift filter off also clears BannerFlyoutViewModel.
							if (!FilterGift)
							{
								BannerFlyoutViewModel.Instance().CleanAll();
							}
							this.SendFilterChangedNotice();
							UpdateHasFilterOption();
							if (xmlFunc != null)
								xmlFunc.SaveToXmlFile(FilterVideoEffect, FilterGift, FilterGiftEffect,
									FilterEnter, FilterVideoTV, FilterTV);//save xml
						}
						catch (Exception ex)
						{
							return;
						}
					}));
			}
		}

		private RelayCommand<object> _filterGiftEffectCmd;
		public RelayCommand<object> FilterGiftEffectCmd
		{
			get
			{
				return this._filterGiftEffectCmd ?? (this._filterGiftEffectCmd = new RelayCommand<object>(
					(obj) =>
					{
						try
						{
							this.FilterGiftEffect = Boolean.Parse(obj.ToString());
							this.SendFilterChangedNotice();
							UpdateHasFilterOption();
							if (xmlFunc != null)
								xmlFunc.SaveToXmlFile(FilterVideoEffect, FilterGift, FilterGiftEffect,
									FilterEnter, FilterVideoTV, FilterTV);//save xml
						}
						catch (Exception ex)
						{
							return;
						}
					}));
			}
		}

		private RelayCommand<object> _filterEnterCmd;
		public RelayCommand<object> FilterEnterCmd
		{
			get
			{
				return this._filterEnterCmd ?? (this._filterEnterCmd = new RelayCommand<object>(
					(obj) =>
					{
						try
						{
							this.FilterEnter = Boolean.Parse(obj.ToString());
							this.SendFilterChangedNotice();
							UpdateHasFilterOption();
							if (xmlFunc != null)
								xmlFunc.SaveToXmlFile(FilterVideoEffect, FilterGift, FilterGiftEffect,
									FilterEnter, FilterVideoTV, FilterTV);//save xml
						}
						catch (Exception ex)
						{
							return;
						}
					}));
			}
		}

		private RelayCommand<object> _filterTVCmd;
		public RelayCommand<object> FilterTVCmd
		{
			get
			{
				return this._filterTVCmd ?? (this._filterTVCmd = new RelayCommand<object>(
					(obj) =>
					{
						try
						{
							this.FilterTV = Boolean.Parse(obj.ToString());
							this.SendFilterChangedNotice();
							UpdateHasFilterOption();
							if (xmlFunc != null)
								xmlFunc.SaveToXmlFile(FilterVideoEffect, FilterGift, FilterGiftEffect,
									FilterEnter, FilterVideoTV, FilterTV);//save xml
						}
						catch (Exception ex)
						{
							return;
						}
					}));
			}
		}

		/// <summary>
		/// Each of the six flag setters raises a change notification through Set and mirrors the
		/// value into a CenterInfo field, even when the value has not changed.
		/// </summary>
		public bool FilterVideoEffect
		{
			get
			{
				return this._filterVideoEffect;
			}
			set
			{
				this.Set("FilterVideoEffect", ref _filterVideoEffect, value);
				global::MsgBus.CenterInfo.Instance().bFilterVideoEffect = value;
			}
		}

		public bool FilterVideoTV
		{
			get
			{
				return this._filterVideoTV;
			}
			set
			{
				this.Set("FilterVideoTV", ref _filterVideoTV, value);
				global::MsgBus.CenterInfo.Instance().bFilterVideoTV = value;
			}
		}

		public bool FilterGift
		{
			get
			{
				return this._filterGift;
			}
			set
			{
				this.Set("FilterGift", ref _filterGift, value);
				global::MsgBus.CenterInfo.Instance().bFilterChatGift = value;
			}
		}

		public bool FilterTV
		{
			get
			{
				return this._filterTV;
			}
			set
			{
				this.Set("FilterTV", ref _filterTV, value);
				global::MsgBus.CenterInfo.Instance().bFilterChatTV = value;
			}
		}

		public bool FilterGiftEffect
		{
			get
			{
				return this._filterGiftEffect;
			}
			set
			{
				this.Set("FilterGiftEffect", ref _filterGiftEffect, value);
				global::MsgBus.CenterInfo.Instance().bFilterChatGiftEffect = value;
			}
		}

		public bool FilterEnter
		{
			get
			{
				return this._filterEnter;
			}
			set
			{
				this.Set("FilterEnter", ref _filterEnter, value);
				// The mirror names differ from the property names: FilterEnter writes
				// bFilterChatNoble and FilterGift writes bFilterChatGift.
				global::MsgBus.CenterInfo.Instance().bFilterChatNoble = value;
			}
		}

		public bool HasFilterOption
		{
			get
			{
				return this._hasFilterOption;
			}

			set
			{
				this.Set("HasFilterOption", ref _hasFilterOption, value);

			}
		}
		#endregion
		//发送各个选项的信息
		private void SendFilterChangedNotice()
		{
			try
			{
				// Always carries all six flags, so a listener gets the complete state from any
				// single notice.
				CmdSetting.FilterOptionNotice notice = new CmdSetting.FilterOptionNotice();
				notice.FilterVideoEffect = FilterVideoEffect;
				notice.FilterGift = FilterGift;
				notice.FilterGiftEffect = FilterGiftEffect;
				notice.FilterEnter = FilterEnter;
				notice.FilterVideoTV = FilterVideoTV;
				notice.FilterTV = FilterTV;
				CommImpl.Impl.PostMessage(notice);
			}
			catch (Exception ex) { }
		}

		private void UpdateHasFilterOption()
		{
			try
			{
				// True when at least one flag is set and false only when all six are off.
				if (FilterVideoEffect || FilterGift || FilterGiftEffect || FilterEnter || FilterVideoTV || FilterTV)
				{
					HasFilterOption = true;
				}
				else
					HasFilterOption = false;
			}
			catch (Exception ex) { }
		}

		/// <summary>
		/// Returns the local path of a cached image, named by the lowercase hex MD5 of the URL (32
		/// characters) inside a temp subfolder. A missing, empty or relative URL returns "". On a
		/// cache miss it queues a background download and returns "", so callers get the path only
		/// on a later call. Any exception is posted as a TafLog and also returns "".
		/// </summary>
		private string GetImageCachePathByUrl(string url)
		{
			try
			{
				if (url == null || url.Length == 0 || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
					return "";
				string tmpPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), @"zenterix_pc\Cache\ZenterixDiamondFans");
				if (!Directory.Exists(tmpPath))
					Directory.CreateDirectory(tmpPath);
				MD5CryptoServiceProvider cryMd5 = new MD5CryptoServiceProvider();
				byte[] inputMd5 = cryMd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(url));
				StringBuilder strBuild = new StringBuilder();
				for (int i = 0; i < inputMd5.Length; i++)
				{
					strBuild.Append(inputMd5[i].ToString("x2"));
				}
				string fileMd5 = strBuild.ToString();
				string LocalImgPath = System.IO.Path.Combine(tmpPath, fileMd5);
				if (File.Exists(LocalImgPath))
				{
					return LocalImgPath;
				}
				else//下载图片
				{
					// A URL whose download fails stays in this list, so later calls do not queue
					// it again.
					if (!DownLoadIngImage.Contains(url))
					{
						DownLoadIngImage.Add(url);
						ThreadPool.QueueUserWorkItem(
							(obj) =>
							{
								try
								{
									DownLoadImage(url, LocalImgPath);
								}
								catch (Exception ex)
								{
								}
							});
					}
				}
			}
			catch (Exception ex)
			{
				Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message.ToString(), true);
				CommImpl.Impl.PostMessage(log);
			}
			return "";
		}

		/// <summary>
		/// Downloads with 3-second timeouts for the response and for each read, copying in 8 KB
		/// chunks. Only a successful download removes the URL from DownLoadIngImage.
		/// </summary>
		private void DownLoadImage(string url, string LocalImgPath)
		{
			System.IO.Stream str = null;
			System.IO.Stream stream = null;
			bool bOk = false;
			try
			{
				if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(LocalImgPath)) return;
				HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;
				webRequest.Timeout = 3000;
				HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
				// A reply with an unknown length (-1) or zero length writes nothing and creates no
				// file.
				if (webResponse.ContentLength > 0)
				{
					str = webResponse.GetResponseStream();
					str.ReadTimeout = 3000;
					stream = new System.IO.FileStream(LocalImgPath, System.IO.FileMode.Create);
					byte[] buf = new byte[8192];
					int bytes = str.Read(buf, 0, buf.Length);
					while (bytes > 0)
					{
						stream.Write(buf, 0, bytes);
						bytes = str.Read(buf, 0, buf.Length);
					}
					bOk = true;
				}
			}
			catch (Exception ex)
			{
			}
			finally
			{
				if (bOk && DownLoadIngImage.Contains(url))
					DownLoadIngImage.Remove(url);
				if (str != null) str.Close();
				if (stream != null) stream.Close();
				// A partly written file is deleted on failure so GetImageCachePathByUrl does not
				// later mistake it for a complete cached image.
				if (stream != null && !bOk) File.Delete(LocalImgPath);
			}
		}
	}

	#region FilterItem
	/// <summary>
	/// One keyword row bound into the filter list; it raises a change notification when sItem
	/// changes.
	/// </summary>
	public class FilterItem : ViewModelBase
	{
		private string _sItem = "";
		public string sItem
		{
			get
			{
				return _sItem;
			}
			set
			{
				base.Set("sItem", ref _sItem, value);
			}
		}
	}
	#endregion

	/// <summary>
	/// Lazily created singleton whose prompt text starts at a built-in default and is replaced by
	/// the server's dynamic config.
	/// </summary>
	public class MobileBindViewModel:ViewModelBase
	{
		private static object LockInstance = new object();
		public static MobileBindViewModel _instance = null;
		
		private MobileBindViewModel()
		{
			ReadDynamicConfigMobileBindText();
		}


		public static MobileBindViewModel Instance()
		{
			if (_instance == null)
			{
				lock (LockInstance)
				{
					if (_instance == null)
					{
						_instance = new MobileBindViewModel();
					}
				}
			}
			return _instance;
		}

		private string _mobileBindText = "发言将需要绑定手机哦~";
		public string MobileBindText
		{
			get { return _mobileBindText; }
			set { Set("MobileBindText", ref _mobileBindText, value); }
		}

		

		/// <summary>
		/// Asks the config service for the mobile-bind setting. The prompt is updated only when the
		/// reply contains the MobileBindText key; an empty or null value falls back to the default.
		/// The assignment runs on the UI thread.
		/// </summary>
		public void ReadDynamicConfigMobileBindText() {

			try
			{
				//读配置
				ZENTERIX.GetDynamicConfigReq reqConfig = new ZENTERIX.GetDynamicConfigReq();
				// Sends an empty UserId rather than the current user's id.
				reqConfig.tId = new ZENTERIX.UserId();
				reqConfig.mpParams = new Dictionary<string, string>();
				reqConfig.mpParams.Add("zenterix_pc_mobile_bind", "1");
				TafReq tafReq = new TafReq();
				tafReq.Pack = WupHelper.MakeupPacket(reqConfig, "mobileui", "getDynamicConfig");
				tafReq.act = (UniPacket obj) =>
					{
						ZENTERIX.GetDynamicConfigRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetDynamicConfigRsp>(obj);
						string mobileBind = "发言将需要绑定手机哦~";
						if (rsp != null && rsp.mpConfig!=null && rsp.mpConfig.ContainsKey("MobileBindText"))
						{
							mobileBind = rsp.mpConfig["MobileBindText"];
							if (mobileBind == null || mobileBind.Length == 0)
							{
								mobileBind = "发言将需要绑定手机哦~";
							}
							DispatcherHelper.CheckBeginInvokeOnUI(
								delegate{MobileBindText = mobileBind;});
						}
					};
				NetImpl.Impl.NetRequest(tafReq);
			}
			catch (Exception ex) { DebugView.WriteLine(ex.Message); }
		
		}
	
	}
}
