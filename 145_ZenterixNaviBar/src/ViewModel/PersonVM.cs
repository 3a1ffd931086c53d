/*
 * Keeps each logged-in user's room history and recently watched game categories for the navigation
 * bar, and saves and restores the open or collapsed state of the subscription and history panels.
 * A single lazily created instance holds per-user lists in two dictionaries keyed by uid. The
 * lists shown in the panels are entries taken from those dictionaries. Login changes drive the
 * flow: on login it requests subscriptions, adopts the persisted dictionaries once, and shows that
 * user's lists. On logout the shown lists go back into the dictionaries in memory, and app exit
 * also writes them to LocalHistorySetting. Dispatcher messages add entries only while a user is
 * logged in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPLiving;
using Zenterix.MsgBus.UPWork;
using Zenterix.NaviBar.LocalProtocal;
using Zenterix.NaviBar.Model;
using System.Timers;
using ActivityWork = Zenterix.MsgBus.UPWork.ActivityWork;
using TitleTab = Zenterix.MsgBus.UPWork.TitleTab;
using Wup;

namespace Zenterix.NaviBar.ViewModel
{
	internal partial class PersonVM : ViewModelBase
	{
		/// <summary>
		/// Set by CheckHistoryLoad so the persisted dictionaries are adopted only on the first
		/// login; later logins keep using the in-memory dictionaries, including entries cached at
		/// logout.
		/// </summary>
		private bool _hasHistoryBeenLoaded;
		private ObservableCollection<HistoryItem> _vHistoryItems = new ObservableCollection<HistoryItem>();
		private ObservableCollection<RecentWatchItem> _vRecentWatchItems = new ObservableCollection<RecentWatchItem>();
		/// <summary>
		/// Uid of the user whose lists are shown; it stays 0 until the first login, and
		/// UpdateHistoryCache ignores ids of 0 or less.
		/// </summary>
		private long _lastUserId;
		/// <summary>
		/// Per-user cache keyed by uid; after InitHistory it is the same dictionary object that
		/// LocalHistorySetting holds, so saving it writes these entries.
		/// </summary>
		public Dictionary<long, ObservableCollection<RecentWatchItem>> DicRecentWatches { get; set; } = new Dictionary<long, ObservableCollection<RecentWatchItem>>();

		public Dictionary<long, ObservableCollection<HistoryItem>> DicHistories { get; set; } = new Dictionary<long, ObservableCollection<HistoryItem>>();

		private static readonly Lazy<PersonVM> lazy = new Lazy<PersonVM>(() => new PersonVM());

		public static PersonVM Instance => lazy.Value;

		/// <summary>
		/// Reads the login state first, hooks the refresh timer's Elapsed event, takes the sort
		/// option from NavViewSetting as a SubSortType, then registers handlers in InitAction; any
		/// exception stops the remaining steps silently.
		/// </summary>
		public PersonVM()
		{
			try
			{
				bIsLogin = CenterInfo.Instance.UserInfo.bLogined;
				_subscribeFreshTime.Elapsed += SubscribeFreshTimeElapsedAsync;
				var navViewSetting = NavViewSetting.Instance;
				_subSortSelected = (SubSortType)navViewSetting.iSubSortOption;
				InitAction();
			}
			catch
			{
				/*ignore*/
			}
		}

		public bool bSubscribeExpand
		{
			get => _bSubscribeExpand;
			set => Set("bSubscribeExpand", ref _bSubscribeExpand, value);
		}

		public bool bHistoryExpand
		{
			get => _bHistoryExpand;
			set => Set("bHistoryExpand", ref _bHistoryExpand, value);
		}

		public bool bIsLogin
		{
			get => _bIsLogin;
			set => Set("bIsLogin", ref _bIsLogin, value);
		}

		public ObservableCollection<HistoryItem> vHistoryItems
		{
			get => _vHistoryItems;
			set
			{
				_vHistoryItems = value;
				RaisePropertyChanged("vHistoryItems");
			}
		}

		public ObservableCollection<RecentWatchItem> vRecentWatchItems
		{
			get => _vRecentWatchItems;
			set
			{
				_vRecentWatchItems = value;
				RaisePropertyChanged("vRecentWatchItems");
			}
		}

		private void InitAction()
		{
			try
			{
				InitSubscribeAction();
				InitHistoryAction();
				LoginService.Instance.LoginStateChanged += OnLoginStateChange;
				MsgBusImpl.AppExitedAct += DoOnAppExited;
				// Stored collapse codes: 0 closes both panels, 1 opens subscriptions, 2 opens
				// history, and any other value falls back to subscriptions open; DoOnAppExited
				// writes the same codes.
				switch (LocalHistorySetting.Instance.PersonViewCollapse)
				{
					case 0:
						bSubscribeExpand = false;
						bHistoryExpand = false;
						break;
					case 1:
						bSubscribeExpand = true;
						bHistoryExpand = false;
						break;
					case 2:
						bSubscribeExpand = false;
						bHistoryExpand = true;
						break;
					default:
						bSubscribeExpand = true;
						bHistoryExpand = false;
						break;
				}
			}
			catch
			{
				/*ignore*/
			}
		}

		private void DoOnAppExited()
		{
			try
			{
				// Subscriptions open gives 1 even if history is also open, only history open gives
				// 2, neither gives 0; the current lists are then cached and saved to file.
				var collapseState = 0;
				if (bSubscribeExpand)
				{
					collapseState = 1;
				}
				else if (bHistoryExpand)
				{
					collapseState = 2;
				}
				LocalHistorySetting.Instance.PersonViewCollapse = collapseState;
				UpdateHistoryCache(_lastUserId, true);
			}
			catch
			{
				/*ignore*/
			}
		}

		private void OnLoginStateChange(LoginContext param)
		{
			try
			{
				bIsLogin = param.bLogined;
				// CheckHistoryLoad must run before LoadHistory so the dictionaries already hold
				// persisted data when the user's lists are picked; the forced flag makes the next
				// CheckUpdateSubscribe fetch the full list when the view is hidden.
				if (bIsLogin)
				{
					if (!bSubScribeViewIsVisible)
					{
						bForceUpdateSubScribe = true;
					}
					ReqSubscribeList();
					CheckHistoryLoad();
					_lastUserId = CenterInfo.Instance.UserId(false).lUid;
					LoadHistory(_lastUserId);
				}
				else
				{
					// On logout the lists go into the dictionaries under the previous uid in
					// memory only; the file is written on app exit.
					UpdateHistoryCache(_lastUserId, false);
				}
			}
			catch
			{
				/*ignore*/
			}
		}

		public void InitHistoryAction()
		{
			try
			{
				// Both handlers do nothing while logged out; a room entered with game id 0 is not
				// recorded as a recent watch.
				UIDispatcher.Instance.Register(typeof(InvokeAddHistory).ToString(), obj =>
				{
					try
					{
						if (!bIsLogin)
						{
							return;
						}
						if (obj is InvokeAddHistory invokeAddHistoryMsg)
						{
							AddHistoryRecord(new HistoryItem
							{
								lUid = invokeAddHistoryMsg.lUid,
								sNick = invokeAddHistoryMsg.sNick,
								sLiveDesc = invokeAddHistoryMsg.sLiveDesc,
								sAvtar = invokeAddHistoryMsg.sAvtar,
								sGame = invokeAddHistoryMsg.sGame,
								iGameId = invokeAddHistoryMsg.iGameId
							});
						}
					}
					catch
					{
						/*ignore*/
					}
				});
				UIDispatcher.Instance.Register(typeof(EnterLives).ToString(), obj =>
				{
					try
					{
						if (!bIsLogin)
						{
							return;
						}
						if (obj is EnterLives enterLivesMsg)
						{
							if (enterLivesMsg.iGameId == 0)
							{
								return;
							}
							AddRecentWatch(new RecentWatchItem
							{
								sGame = enterLivesMsg.sGameName,
								iGameId = enterLivesMsg.iGameId
							});
						}
					}
					catch
					{
						/*ignore*/
					}
				});
			}
			catch
			{
				/*ignore*/
			}
		}

		private void CheckHistoryLoad()
		{
			try
			{
				if (!bIsLogin)
				{
					return;
				}

				if (_hasHistoryBeenLoaded)
				{
					return;
				}

				_hasHistoryBeenLoaded = true;
				InitHistory();
			}
			catch
			{
				/*ignore*/
			}
		}

		/// <summary>
		/// Adopts the persisted dictionaries by reference, creating empty records when none exist;
		/// when a stored dictionary is null the current in-memory one is kept.
		/// </summary>
		public void InitHistory()
		{
			try
			{
				if (LocalHistorySetting.Instance.HistoryRecord == null)
				{
					LocalHistorySetting.Instance.HistoryRecord = new LocalHistoryRecord();
				}

				if (LocalHistorySetting.Instance.HistoryRecord.vHistory != null)
				{
					DicHistories = LocalHistorySetting.Instance.HistoryRecord.vHistory;
				}

				if (LocalHistorySetting.Instance.RecentWatch == null)
				{
					LocalHistorySetting.Instance.RecentWatch = new RecentWatchRecord();
				}

				if (LocalHistorySetting.Instance.RecentWatch.vRecent != null)
				{
					DicRecentWatches = LocalHistorySetting.Instance.RecentWatch.vRecent;
				}
			}
			catch
			{
				/*ignore*/
			}
		}

		/// <summary>
		/// Binds the cached collection object itself, so later AddHistoryRecord or AddRecentWatch
		/// calls also change the dictionary entry; an unknown uid gets a new empty list that enters
		/// the dictionary only through UpdateHistoryCache.
		/// </summary>
		public void LoadHistory(long id)
		{
			try
			{
				#region load histories
				if (DicHistories.ContainsKey(id))
				{
					vHistoryItems = DicHistories[id];
				}
				else
				{
					vHistoryItems = new ObservableCollection<HistoryItem>();
				}
				#endregion

				#region load recent watch
				if (DicRecentWatches.ContainsKey(id))
				{
					vRecentWatchItems = DicRecentWatches[id];
				}
				else
				{
					vRecentWatchItems = new ObservableCollection<RecentWatchItem>();
				}
				#endregion
			}
			catch
			{
				/*ignore*/
			}
		}

		private void AddHistoryRecord(HistoryItem historyItem)
		{
			try
			{
				#region 先删除存在的房间记录，然后插入到最前面
				// Moves a repeated room to the front. With 15 entries and a new uid, the last is
				// dropped and the new one inserted, giving 15; a repeat is removed first, leaving
				// 14, so nothing else is dropped.
				for (var i = 0; i < vHistoryItems.Count; i++)
				{
					if (vHistoryItems[i].lUid == historyItem.lUid)
					{
						vHistoryItems.RemoveAt(i);
						break;
					}
				}

				if (vHistoryItems.Count > 14)
				{
					vHistoryItems.RemoveAt(vHistoryItems.Count - 1);
				}

				vHistoryItems.Insert(0, historyItem);
				#endregion
			}
			catch
			{
				/*ignore*/
			}
		}

		private void AddRecentWatch(RecentWatchItem recentItem)
		{
			try
			{
				#region 先找相同的 如果找到则不添加，否则添加
				// Entries are unique by game id; a known game is neither added nor moved.
				for (var i = 0; i < vRecentWatchItems.Count; i++)
				{
					if (vRecentWatchItems[i].iGameId == recentItem.iGameId)
					{
						return; //如果发现有了记录数量 则停止
					}
				}

				// Oldest entries sit at the front and newest at the end. With 4 entries the first
				// is removed and the new one appended, so the list holds at most 4.
				if (vRecentWatchItems.Count > 3)
				{
					vRecentWatchItems.RemoveAt(0);
				}
				vRecentWatchItems.Add(recentItem);
				#endregion
			}
			catch
			{
				/*ignore*/
			}
		}

		private void UpdateHistoryCache(long id, bool bSaveFile)
		{
			try
			{
				if (id <= 0)
				{
					return;
				}

				DicHistories[id] = vHistoryItems;
				DicRecentWatches[id] = vRecentWatchItems;

				if (bSaveFile)
				{
					// Points the setting records at the dictionaries before saving; this relies on
					// InitHistory having created HistoryRecord and RecentWatch.
					LocalHistorySetting.Instance.HistoryRecord.vHistory = DicHistories;
					LocalHistorySetting.Instance.RecentWatch.vRecent = DicRecentWatches;
					LocalHistorySetting.Instance.Save();
				}
			}
			catch
			{
				/*ignore*/
			}
		}

		public void ClearHistoryList()
		{
			try
			{
				// Only the history of the current uid is cleared; recent watches stay, and nothing
				// is saved to file here.
				if (!CenterInfo.Instance.UserInfo.bLogined)
				{
					return;
				}
				var lUid = CenterInfo.Instance.UserInfo.lCurUid;
				if (DicHistories.ContainsKey(lUid))
				{
					DicHistories.Remove(lUid);
				}
				vHistoryItems = new ObservableCollection<HistoryItem>();
			}
			catch
			{
				/*ignore*/
			}
		}
	}
}
