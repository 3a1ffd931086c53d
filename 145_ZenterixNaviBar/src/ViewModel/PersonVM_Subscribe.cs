/*
 * Loads the logged-in user's subscribed streamers and prepares them for display: a full list, a
 * live list of at most 15, and pages of 80 filtered by game type tag. OnCallReqSubscribe builds
 * these from the server response and records a sorted snapshot of living uids.
 * CheckUpdateSubscribe, run by the timer, either forces a full fetch or, at most once every 30
 * seconds, asks only for living uids. UpdateState refetches the full list when that set differs
 * from the snapshot. Unsubscribing through the delete command or the CenterInfo event ends in
 * RemoveItem, which drops the streamer from every list on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.MsgBox.Option;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using System.Timers;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPWork;
using Zenterix.NaviBar.LocalProtocal;
using Zenterix.NaviBar.Model;
using ActivityWork = Zenterix.MsgBus.UPWork.ActivityWork;
using TitleTab = Zenterix.MsgBus.UPWork.TitleTab;

namespace Zenterix.NaviBar.ViewModel
{
	internal partial class PersonVM
	{
		public enum SubSortType
		{
			SortByPopularity = 0,
			SortByWatchTime = 1,
		}

		/// <summary>
		/// Page size used by ChangeSelectedTag and DoPagination.
		/// </summary>
		private const int OnceMaxCount = 80;

		/// <summary>
		/// Interval of 5 minutes; its Elapsed handler runs CheckUpdateSubscribe.
		/// </summary>
		public readonly Timer _subscribeFreshTime = new Timer(5 * 60 * 1000);

		public bool bSubScribeViewIsVisible;
		public bool bSubscribePageIsVisible;
		/// <summary>
		/// Set on login when the subscription view is hidden; CheckUpdateSubscribe clears it and
		/// fetches the full list.
		/// </summary>
		public bool bForceUpdateSubScribe;

		private bool _isSubscribeRequesting;
		private bool _bSubscribeExpand;
		private bool _bHistoryExpand;
		private bool _bIsLogin;

		/// <summary>
		/// Snapshot of the living uids from the last full list: sorted and joined with no
		/// separator, so uids 12 and 345 give "12345"; IsLivingItemListChanged compares against it.
		/// </summary>
		private string sLivingString = "";
		private List<long> vLivingPids = new List<long>();

		private ObservableCollection<SubscribeItem> _vSubscribeItems = new ObservableCollection<SubscribeItem>();
		private string _sLivingTip = "我订阅的有0个主播正在直播";
		private ObservableCollection<SubscribeItem> _vLiveSubscribe = new ObservableCollection<SubscribeItem>();
		/// <summary>
		/// Master list rebuilt on each response; with tag 0 selected the page source list is this
		/// same object.
		/// </summary>
		private List<SubscribeItem> _vAllSubscribe = new List<SubscribeItem>();
		//[展示列表] 当前选中的标签列表
		private List<SubscribeItem> _vSubscribePageItems = new List<SubscribeItem>();

		//[展示列表] 当前需要显示的
		private ObservableCollection<SubscribeItem> _vPaginationItems = new ObservableCollection<SubscribeItem>();
		private int _currPageIndex;
		private int _iPageCount;
		private int _iSelectedGameTypeTag;
		//分类列表
		private ObservableCollection<GameTypeItem> _vGameTypeTag = new ObservableCollection<GameTypeItem>();
		public SubSortType _subSortSelected;

		private long _lSubscribeLastReqTime = 0;
		private DelegateCommand _viewAllSubsCmd;
		private DelegateCommand _videoPlayCmd;
		private DelegateCommand _deleteItemCmd;

		//我订阅的列表
		public ObservableCollection<SubscribeItem> vSubscribeItems
		{
			get => _vSubscribeItems;
			set
			{
				_vSubscribeItems = value;
				RaisePropertyChanged("vSubscribeItems");
			}
		}

		//订阅正在直播
		public ObservableCollection<SubscribeItem> vLiveSubscribe
		{
			get => _vLiveSubscribe;
			set => Set("vLiveSubscribe", ref _vLiveSubscribe, value);
		}

		public string sLivingTip
		{
			get => _sLivingTip;
			set => Set("sLivingTip", ref _sLivingTip, value);
		}

		//展示列表 当前需要显示的
		public ObservableCollection<SubscribeItem> vPaginationItems
		{
			get => _vPaginationItems;
			set
			{
				_vPaginationItems = value;
				RaisePropertyChanged("vPaginationItems");
			}
		}

		public int iPageCount
		{
			get => _iPageCount;
			set
			{
				_iPageCount = value;
				RaisePropertyChanged("iPageCount");
			}
		}

		public int iSelectedGameTypeTag
		{
			get => _iSelectedGameTypeTag;
			set => Set("iSelectedGameTypeTag", ref _iSelectedGameTypeTag, value);
		}

		//分类列表
		public ObservableCollection<GameTypeItem> vGameTypeTag
		{
			get => _vGameTypeTag;
			set => Set("vGameTypeTag", ref _vGameTypeTag, value);
		}

		private void SubscribeFreshTimeElapsedAsync(object sender, ElapsedEventArgs e)
		{
			CheckUpdateSubscribe();
		}

		public void CheckUpdateSubscribe()
		{
			try
			{
				if (!bIsLogin)
				{
					return;
				}

				// A forced update fetches the full list at once. Otherwise only the living uids
				// are polled, and only when more than 300,000,000 ticks of 100 ns, that is 30
				// seconds, have passed since the last request.
				if (bForceUpdateSubScribe)
				{
					bForceUpdateSubScribe = false;
					_lSubscribeLastReqTime = DateTime.Now.Ticks;
					ReqSubscribeList();
				}
				else if (DateTime.Now.Ticks - _lSubscribeLastReqTime > 300000000L)
				{
					_lSubscribeLastReqTime = DateTime.Now.Ticks;
					UpdateCtrl();
				}
			}
			catch
			{
				/*ignore*/
			}
		}

		private void UpdateCtrl()
		{
			try
			{
				if (!bIsLogin)
				{
					return;
				}

				if (_isSubscribeRequesting)
				{
					return;
				}

				_isSubscribeRequesting = true;
				var livePidsReq = new ZENTERIX.GetUserSubscriedLivePidsReq
				{
					tId = CenterInfo.Instance.UserId(true)
				};
				// Silent request for the uids now living; the response goes to UpdateState, which
				// refetches the full list only when that set changed.
				var tafReqParam = new TafReq
				{
					Pack = Wup.WupHelper.MakeupPacket(livePidsReq, "huyauserui", "getUserSubscriedLivePids"),
					eReqMode = ReqMode.Silent
				};
				tafReqParam.ActOnCall += (retPack, id, ret, tempObj) =>
				{
					try
					{
						if (retPack != null)
						{
							var livePidsRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetUserSubscriedLivePidsRsp>(retPack);
							if (livePidsRsp != null)
							{
								Instance.UpdateState(livePidsRsp.vPid);
							}
						}
					}
					catch
					{
						/*ignore*/
					}
				};
				NetImpl.Req(tafReqParam);
				_isSubscribeRequesting = false;
			}
			catch
			{
				/*ignore*/
			}
		}

		public void ChangeSelectedTag(int gameType, bool refreshAnyway = false)
		{
			try
			{
				// Skips a repeated selection unless refreshAnyway asks for a rebuild from new
				// data.
				if (iSelectedGameTypeTag == gameType && !refreshAnyway)
				{
					return;
				}

				// Clearing is only done for a filtered copy; under tag 0 the page list is
				// _vAllSubscribe itself, and clearing it would empty the master list.
				if (iSelectedGameTypeTag != 0)
				{
					_vSubscribePageItems?.Clear();
					_vSubscribePageItems = null;
				}
				iSelectedGameTypeTag = gameType;

				if (gameType == 0)
				{
					_vSubscribePageItems = _vAllSubscribe;
				}
				else
				{
					_vSubscribePageItems = new List<SubscribeItem>(_vAllSubscribe.Where(subscribe => subscribe.iGameType == gameType));
				}

				// Rounds up: 170 items give 170 / 80 = 2 plus 1 for the remainder of 10, so 3
				// pages; 160 give 2, and 0 give 0.
				var pageCount = _vSubscribePageItems.Count / OnceMaxCount;
				iPageCount = pageCount + (_vSubscribePageItems.Count % OnceMaxCount == 0 ? 0 : 1);

				// A refresh after new data keeps the current page; a new tag starts at page 0.
				if (refreshAnyway)
				{
					DoPagination(_currPageIndex);
				}
				else
				{
					DoPagination(0);
				}
			}
			catch
			{
				/*ignore*/
			}
		}

		public DelegateCommand viewAllSubsCmd => _viewAllSubsCmd ?? (_viewAllSubsCmd = new DelegateCommand(obj =>
		{
			try
			{
				#region 切换订阅 到订阅页签
				// Opens the cycle activity room tab first, then switches the title tab to the
				// subscription sub tab.
				var subscribeWorkMsg = new ActivityWork
				{
					eActivity = ActivityWork.UPType.UP_RoomTab_CycleActivity //切换到双循环页签
				};
				UIDispatcher.Instance.PostMessage(subscribeWorkMsg);
				var switchTitletabMsg = new SwitchTitletab
				{
					eSwitchToRoomtab = TitleTab.SUBSCRIBE_SUB_TAB
				};
				UIDispatcher.Instance.PostMessage(switchTitletabMsg);
				#endregion
			}
			catch (Exception)
			{
				//ignored
			}
		}));

		public DelegateCommand VideoPlayCmd => _videoPlayCmd ?? (_videoPlayCmd = new DelegateCommand(obj =>
		{
			try
			{
				if (!(obj is SubscribeItem item))
				{
					return;
				}
				// Enters the clicked streamer's room; any other parameter type is ignored.
				DispatcherProxy.SwitchRoom(true, item.lUid, item.sNick, item.sAvtar, item.sLiveDesc, item.iGameId, "");
			}
			catch (Exception)
			{
				//ignored
			}
		}));

		public DelegateCommand deleteItemCmd => _deleteItemCmd ?? (_deleteItemCmd = new DelegateCommand(obj =>
		{
			try
			{
				if (!(obj is SubscribeItem subscribeItem))
				{
					return;
				}
				DelSubscribe(subscribeItem.lUid);
			}
			catch (Exception)
			{
				//ignored
			}
		}));

		private void _initTagDict()
		{
			// Tag 0 makes ChangeSelectedTag show every subscription; the other values are matched
			// against SubscribeItem.iGameType.
			vGameTypeTag = new ObservableCollection<GameTypeItem>
			{
				new GameTypeItem
				{
					iGameType = 0, sGameTypeName = "全部"
				},
				new GameTypeItem
				{
					iGameType = 1, sGameTypeName = "网游竞技"
				},
				new GameTypeItem
				{
					iGameType = 2, sGameTypeName = "单机热游"
				},
				new GameTypeItem
				{
					iGameType = 3, sGameTypeName = "手游休闲"
				},
				new GameTypeItem
				{
					iGameType = 8, sGameTypeName = "娱乐天地"
				}
			};
		}

		public void InitSubscribeAction()
		{
			_initTagDict();
			// A new subscription refetches the whole list; an unsubscribe removes the streamer
			// locally without a request.
			CenterInfo.Instance.ActUpdateSubscribe += (pid, bSubscribed) =>
			{
				try
				{
					if (bSubscribed)
					{
						ReqSubscribeList();
					}
					else
					{
						RemoveItem(pid);
					}
				}
				catch
				{
					/*ignore*/
				}
			};
		}

		/// <summary>
		/// Copies one page of the selected list: page 1 covers indexes 80 to 159, and a page past
		/// the end gives an empty list.
		/// </summary>
		public void DoPagination(int ipage)
		{
			try
			{
				//根据ipage定位数据
				var start = ipage * OnceMaxCount;
				var end = start + OnceMaxCount;
				var sublist = new ObservableCollection<SubscribeItem>();
				for (var i = start; i < end && i < _vSubscribePageItems.Count; i++)
				{
					sublist.Add(_vSubscribePageItems[i]);
				}
				vPaginationItems = sublist;
				_currPageIndex = ipage;
			}
			catch
			{
				/*ignore*/
			}
		}

		public void ReqSubscribeList()
		{
			try
			{
				if (!bIsLogin)
				{
					return;
				}

				var listReq = new ZENTERIX.SubscribeToListReq
				{
					tId = CenterInfo.Instance.UserId(true),
					tFrom = new ZENTERIX.Subscriber
					{
						iType = 1, sKey = CenterInfo.Instance.UserId(false).lUid.ToString()
					}
				};
				var tafReqParam = new TafReq
				{
					Pack = Wup.WupHelper.MakeupPacket(listReq, "huyauserui", "getSubscribeToUserList")
				};
				tafReqParam.ActOnCall += OnCallReqSubscribe;
				NetImpl.Req(tafReqParam);
			}
			catch
			{
				/*ignore*/
			}
		}

		/// <summary>
		/// Living streamers come before non-living ones, and living ones are ordered by attendee
		/// count from highest to lowest; List.Sort is not stable, so equal items keep no set order.
		/// </summary>
		private static int CmpareItemByCount(ZENTERIX.SubscriberStat item1, ZENTERIX.SubscriberStat item2)
		{
			if (item1.bLiving && item2.bLiving)
			{
				var iCount1 = item1.tLive.iAttendeeCount;
				var iCount2 = item2.tLive.iAttendeeCount;
				if (iCount1 < iCount2)
				{
					return 1;
				}
				else if (iCount1 > iCount2)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}
			else if (item1.bLiving)
			{
				return -1;
			}
			else if (item2.bLiving)
			{
				return 1;
			}
			return 0;
		}

		private void OnCallReqSubscribe(Wup.UniPacket pack, int id, int ret, object objCall)
		{
			try
			{
				var listRsp = Wup.WupHelper.PacketToResp<ZENTERIX.SubscribeToUserListRsp>(pack);
				if (listRsp == null)
				{
					return;
				}

				var tmpLivingList = new ObservableCollection<SubscribeItem>();
				List<SubscribeItem> notLivingItems = null;
				_vAllSubscribe.Clear();
				var vPids = new List<long>();
				var sPids = "";
				var liveSubscribeList = new ObservableCollection<SubscribeItem>();

				// Without popularity sorting the server order is kept, so living and non-living
				// streamers stay interleaved in _vAllSubscribe.
				if (_subSortSelected == SubSortType.SortByPopularity)
				{
					listRsp.vSubscribers.Sort(CmpareItemByCount);
				}

				foreach (var subscriberItem in listRsp.vSubscribers)
				{
					var subscribeItem = new SubscribeItem();
					// A living streamer's one item object is shared by the display list, the
					// master list and the live list, so RemoveItem can find it by reference in
					// each.
					if (subscriberItem.bLiving)
					{
						subscribeItem.bLive = true;
						subscribeItem.lUid = subscriberItem.tLive.lUid;
						subscribeItem.sGame = subscriberItem.tLive.sGameName;
						subscribeItem.sNick = subscriberItem.tLive.sNick;
						subscribeItem.sAvtar = subscriberItem.tLive.sAvatarUrl;
						subscribeItem.iGameType = subscriberItem.tLive.iGameType;
						subscribeItem.sLiveDesc = subscriberItem.tLive.sLiveDesc;
						subscribeItem.sCount = subscriberItem.tLive.iAttendeeCount.ToString();
						tmpLivingList.Add(subscribeItem);
						_vAllSubscribe.Add(subscribeItem);
						vPids.Add(subscribeItem.lUid);
						if (liveSubscribeList.Count < 15)
						{
							liveSubscribeList.Add(subscribeItem);
						}
					}
					else
					{
						// A non-living streamer gets one item for the display list and a separate
						// item, carrying avatar, tag and signature, for the master list and pages.
						if (notLivingItems == null)
						{
							notLivingItems = new List<SubscribeItem>();
						}
						subscribeItem.bLive = false;
						subscribeItem.lUid = subscriberItem.tUserProfile.tUserBase.lUid;
						subscribeItem.sGame = subscriberItem.tLive.sGameName;
						subscribeItem.sNick = subscriberItem.tUserProfile.tPresenterBase.sPresenterName;
						subscribeItem.lEndTime = subscriberItem.tLive.iEndTime;
						notLivingItems.Add(subscribeItem);
						var allItem = new SubscribeItem();
						allItem.bLive = (subscriberItem.bLiving);
						allItem.lUid = (subscriberItem.tUserProfile.tUserBase.lUid);
						allItem.sNick = (subscriberItem.tUserProfile.tPresenterBase.sPresenterName);
						allItem.sAvtar = (subscriberItem.tUserProfile.tUserBase.sAvatarUrl);
						allItem.iGameType = (subscriberItem.tLive.iGameType);
						allItem.sLiveDesc = (subscriberItem.tUserProfile.tUserBase.sSign);
						_vAllSubscribe.Add(allItem);
					}
				}
				// The tip text becomes just the count of living streamers.
				sLivingTip = (tmpLivingList.Count()).ToString();
				// Sorted so the snapshot string matches the one IsLivingItemListChanged builds
				// from a sorted poll result.
				vPids.Sort();
				foreach (var pid in vPids)
				{
					sPids = sPids + pid.ToString();
				}
				sLivingString = sPids;
				vLivingPids = vPids;

				if (notLivingItems != null)
				{
					foreach (var item in notLivingItems)
					{
						tmpLivingList.Add(item);
					}
				}
				// Display order: living streamers in response order, then all non-living ones.
				vSubscribeItems = tmpLivingList;

				// Rebuilds the filtered page list from the new master list, keeping the selected
				// tag and page.
				ChangeSelectedTag(iSelectedGameTypeTag, true);
				vLiveSubscribe = liveSubscribeList;
			}
			catch (Exception ex)
			{
				Logging.Impl.Exception(ex.Message, null);
			}
		}

		internal void UpdateState(List<long> vPid)
		{
			try
			{
				if (IsLivingItemListChanged(vPid))
				{
					ReqSubscribeList();
				}
			}
			catch
			{
				/*ignore*/
			}
		}

		/// <summary>
		/// 删除订阅
		/// </summary>
		internal void DelSubscribe(long uid)
		{
			try
			{
				if (uid <= 0)
				{
					return;
				}
				var cancelReq = new ZENTERIX.ModRelationReq
				{
					tId = CenterInfo.Instance.UserId(true),
					lUid = uid,
					iOp = 2
				};
				NetImpl.Req(new TafReq
				{
					Pack = Wup.WupHelper.MakeupPacket(cancelReq, "huyauserui", "delSubscribe"),
					ActOnCall = (pack , id, unpack, context) =>
					{
						try
						{
							// Return code 929 opens the user safety verification window, and the
							// response is not read.
							if (unpack == 929)
							{
								Logging.Impl.Info($"防黑产安全认证");
								LoginService.Instance.ActShowUserSafeVerifyWnd?.Invoke();
								return;
							}
							var resp = Wup.WupHelper.PacketToResp<ZENTERIX.ModRelationRsp>(pack);
							if (resp == null)
							{
								return;
							}
							// Success needs both a zero return code and an empty message; any
							// message is shown in a box whatever the code.
							var ret = ((unpack == 0 && resp.sMessage.Length == 0) ? 0 : 1);
							if (resp.sMessage.Length != 0)
							{
								BelvaTra.MsgBox.Impl.ShowAsync(new MessageBoxOption
								{
									MsgText = resp.sMessage,
									CancelVisible = false
								});
							}
							if (ret == 0)
							{
								// Handlers of ActUpdateSubscribe, including the one from
								// InitSubscribeAction, call RemoveItem again, which then finds
								// nothing left to remove.
								RemoveItem(uid);
								CenterInfo.Instance.ActUpdateSubscribe?.Invoke(uid, false);
							}
							Logging.Impl.Info($"ZENTERIX.ModRelationRsp sMessage={resp.sMessage}");
						}
						catch
						{
							/*ignore*/
						}
					}
				});
			}
			catch
			{
				/*ignore*/
			}
		}

		private bool IsLivingItemListChanged(List<long> newList)
		{
			try
			{
				// A different count means a change with no string work; otherwise the sorted uids
				// are joined the same way as the snapshot, so the set [7, 3] matches a stored
				// "37". The sort reorders the caller's list.
				if (newList.Count != vLivingPids.Count)
				{
					return true;
				}
				newList.Sort();
				var sPids = "";
				foreach (var pid in newList)
				{
					sPids = sPids + pid.ToString();
				}
				return sLivingString != sPids;
			}
			catch
			{
				/*ignore*/
			}
			// Reached only after an exception, and it reports a change so the full list is fetched
			// again.
			return true;
		}

		private void RemoveItem(long uid)
		{
			if (uid <= 0)
			{
				return;
			}
			// The collections are changed on the UI thread, since several are bound to the view;
			// the call returns before the removal runs.
			DispatcherHelper.InvokeOnUIAsync(() =>
			{
				try
				{
					for (var i = 0; i < vSubscribeItems.Count; i++)
					{
						var subscribeItem = vSubscribeItems[i];
						if (subscribeItem.lUid == uid)
						{
							sLivingString = sLivingString.Replace(uid.ToString(), string.Empty);
							vLivingPids.Remove(uid);
							sLivingTip = vLivingPids.Count().ToString();
							vSubscribeItems.Remove(subscribeItem);
							break;
						}
					}
					for (var i = 0; i < _vAllSubscribe.Count; i++)
					{
						var subscribeItem = _vAllSubscribe[i];
						if (subscribeItem.lUid == uid)
						{
							_vAllSubscribe.Remove(subscribeItem);
							vPaginationItems.Remove(subscribeItem);
							_vSubscribePageItems.Remove(subscribeItem);
							vLiveSubscribe.Remove(subscribeItem);
						}
					}
				}
				catch
				{
					/*ignore*/
				}
			});
		}
	}
}
