/*
 * A single shared view model runs a strip of six timed reward boxes for a viewer in a live room.
 * Login, logout, live-state and server "clean" pushes either reset the boxes locally or fetch
 * their state with getUserBoxInfo, and the reply rebuilds ItemsInfo and starts a one-second
 * countdown on the first box still waiting. When a box's AwardTime has elapsed, a finishTaskNotice
 * request is sent; its reply makes the box claimable. ReqAwardBoxPrizeDataAsync then sends
 * awardBoxPrize, and that reply marks the box awarded and picks its highlight animation.
 * ItemsInfo, _timeKeeping, _canDoTask and the three timers are shared by timer ticks, network
 * callbacks and UI-dispatched delegates, while the tip flag and the first-box date are saved to an
 * XML setting.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using static Zenterix.MessageBus.CmdLogin.LoginNotice;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.Login;
using Zenterix.Utility;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.TreasureBox.Convert;
using Zenterix.WatchFrame.TreasureBox.LocalProtocol;
using Zenterix.WatchFrame.TreasureBox.Xml;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Text;
using System.Timers;
using Wup;
using Wup.Jce;

namespace Zenterix.WatchFrame.TreasureBox.ViewModel
{
	internal partial class TreasureBoxViewModel : ViewModelBase
	{
		/// <summary>
		/// Tip delay in milliseconds; the constructor puts the same 2000 value on
		/// _treasureBoxTipTimer as a literal rather than reading this constant.
		/// </summary>
		public const uint kTreasureBoxTipTime = 2000u;

		/// <summary>
		/// Wait for box 1, in milliseconds (three minutes), once box 1 has already been claimed
		/// today; CreateTreasureBoxItemInfo uses the matching literal.
		/// </summary>
		public const uint kFirstTimeStep = 180000u;

		/// <summary>
		/// Wait for box 1 on a day it has not yet been claimed, so its countdown finishes on the
		/// first timer tick.
		/// </summary>
		public const uint kFirstTimeStepZero = 0u;

		/// <summary>
		/// Wait for boxes 2 to 6, in milliseconds (ten minutes).
		/// </summary>
		private const uint kOtherTimeStep = 600000u;

		/// <summary>
		/// Matches the 5000 ms interval given to _reqTimer, the fallback that re-enables counting
		/// if a finish reply does not arrive.
		/// </summary>
		private const uint kTimeOutStep = 5000u;

		/// <summary>
		/// AwardType value written when an award reply has code 502; getAnimationPath never gives
		/// the gold animation for it.
		/// </summary>
		private const int kWaiGuaAwardType = -1;

		private const int kItemTypeSilverBean = 8;

		private const int kItemTypeGoldBean = 9;

		/// <summary>
		/// Count at or above which a silver or gold bean award gets the gold animation.
		/// </summary>
		private const uint kBeanCountLimit = 500u;

		/// <summary>
		/// Count at or above which any other award type (except -1) gets the gold animation.
		/// </summary>
		private const uint kPropCountLimit = 66u;

		/// <summary>
		/// Created lazily by Instance(); the constructor is private.
		/// </summary>
		private static Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxViewModel _instance;

		public static object instanceLock = new object();

		/// <summary>
		/// Read once when the instance is built; the request methods return early if it is null.
		/// </summary>
		private LoginProxy loginProxy = NetImpl.loginProxy;

		/// <summary>
		/// Gate on the countdown: set false when a finish request is sent, so ticks do nothing
		/// until the finish reply or _reqTimer sets it back to true.
		/// </summary>
		private bool _canDoTask = true;

		/// <summary>
		/// Fires every second; each tick adds one second to _timeKeeping for the current waiting
		/// box.
		/// </summary>
		private Timer _awardLeftTimer = new Timer();

		private Timer _reqTimer = new Timer();

		/// <summary>
		/// Delays the login tip by two seconds after a TafRegister notice; each tick stops it, so
		/// it fires once per start.
		/// </summary>
		public Timer _treasureBoxTipTimer = new Timer();

		/// <summary>
		/// Loaded from and saved to the XML setting together with sFirstTreasureBoxData.
		/// </summary>
		public bool bShowTreasureBoxTip = true;

		/// <summary>
		/// Short date string (DateTime "d" format) of the last day a box-1 award reply arrived;
		/// compared with today's date to choose box 1's wait.
		/// </summary>
		private string sFirstTreasureBoxData = "";

		/// <summary>
		/// Whole seconds counted for the current box; multiplied by 1000 and compared with that
		/// box's AwardTime.
		/// </summary>
		private uint _timeKeeping;

		private ObservableCollection<TreasureBoxItemInfo> _itemsInfo = new ObservableCollection<TreasureBoxItemInfo>();

		/// <summary>
		/// Starts at 1, matching the claimable box 1 that ResetTaskItemInfo shows while logged out.
		/// </summary>
		private uint _canAwardCount = 1u;

		private XmlFunc xmlFunc;

		/// <summary>
		/// Time of the last award request sent per task id, used to drop repeat requests for the
		/// same box within two seconds.
		/// </summary>
		private Dictionary<uint, DateTime> dictAwardBoxDateTime = new Dictionary<uint, DateTime>();

		/// <summary>
		/// Set by DoStarting when living starts and cleared to 0 when it stops or on Cleanup; sent
		/// and hashed in award and finish requests.
		/// </summary>
		private long lChanId
		{
			get;
			set;
		}

		private long lSubChanId
		{
			get;
			set;
		}

		private bool _isWatching;

		private bool _isAllAwarded;

		private bool _isTimeKeeping;

		private uint _showTime;

		private bool _isLogin;

		/// <summary>
		/// Called by the tip timer tick only when it is non-null and the tip conditions hold.
		/// </summary>
		public Action ShowTreasureBoxTipAction
		{
			get;
			set;
		}

		/// <summary>
		/// Replaced as a whole collection by the fetch reply and by ResetTaskItemInfo, so bindings
		/// are notified through this property's change event.
		/// </summary>
		public ObservableCollection<TreasureBoxItemInfo> ItemsInfo
		{
			get
			{
				return this._itemsInfo;
			}
			set
			{
				this.Set("ItemsInfo", ref this._itemsInfo, value);
			}
		}

		public bool IsWatching
		{
			get
			{
				return this._isWatching;
			}
			set
			{
				this.Set("IsWatching", ref this._isWatching, value);
			}
		}

		/// <summary>
		/// Number of boxes in COMPLETE_UNAWARD state after a server reply; the reset paths put 0 or
		/// 1 here directly.
		/// </summary>
		public uint CanAwardCount
		{
			get
			{
				return this._canAwardCount;
			}
			set
			{
				this.Set("CanAwardCount", ref this._canAwardCount, value);
			}
		}

		public bool IsAllAwarded
		{
			get
			{
				return this._isAllAwarded;
			}
			set
			{
				this.Set("IsAllAwarded", ref this._isAllAwarded, value);
			}
		}

		public bool IsTimeKeeping
		{
			get
			{
				return this._isTimeKeeping;
			}
			set
			{
				this.Set("IsTimeKeeping", ref this._isTimeKeeping, value);
			}
		}

		/// <summary>
		/// Milliseconds left on the current box, refreshed each tick from AwardTime minus elapsed
		/// time.
		/// </summary>
		public uint ShowTime
		{
			get
			{
				return this._showTime;
			}
			set
			{
				this.Set("ShowTime", ref this._showTime, value);
			}
		}

		public bool IsLogin
		{
			get
			{
				return this._isLogin;
			}
			set
			{
				this.Set("IsLogin", ref this._isLogin, value);
			}
		}

		/// <summary>
		/// Double-checked locking: the unlocked test skips the lock once the instance exists, and
		/// the locked test stops two threads that both saw null from each building one.
		/// </summary>
		public static Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxViewModel Instance()
		{
			if (Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxViewModel._instance == null)
			{
				lock (Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxViewModel.instanceLock)
				{
					if (Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxViewModel._instance == null)
					{
						Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxViewModel._instance = new Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxViewModel();
					}
				}
			}
			return Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxViewModel._instance;
		}

		/// <summary>
		/// Order matters here: the login proxy must seed IsLogin, and ReadTreasureBoxSetting must
		/// load sFirstTreasureBoxData, before ResetTaskItemInfo, because box 1's state and wait
		/// time depend on both.
		/// </summary>
		private TreasureBoxViewModel()
		{
			this.InitializeAction();
			this.InitializeLoginProxy();
			this._awardLeftTimer.Interval = 1000.0;
			this._awardLeftTimer.Elapsed += new ElapsedEventHandler(this.AwardLeftTimer_Tick);
			this._reqTimer.Interval = 5000.0;
			this._reqTimer.Elapsed += new ElapsedEventHandler(this._reqTimer_Tick);
			this.xmlFunc = new XmlFunc();
			this.ReadTreasureBoxSetting();
			this._treasureBoxTipTimer.Interval = 2000.0;
			this._treasureBoxTipTimer.Elapsed += new ElapsedEventHandler(this.TreasureBoxTipTimer_Tick);
			this.ResetTaskItemInfo();
		}

		/// <summary>
		/// Writes the current tip flag and first-box date back to the XML setting when the object
		/// is finalized.
		/// </summary>
		~TreasureBoxViewModel()
		{
			this.SaveFirstTreasureBoxDataConfig();
		}

		private void InitializeAction()
		{
			// Server pushes with lUri 1020200 trigger the same full reset and refetch as
			// OnCleanEvent; all other pushes are ignored.
			NetImpl.EventArgsPush += delegate(object s, PushArgs e)
			{
				try
				{
					if (e.lUri == 1020200)
					{
						this.OnCleanEvent();
					}
				}
				catch (Exception)
				{
				}
			};
			CommImpl.Register(typeof(LiveInfoNotice), delegate(object obj)
			{
				try
				{
					LiveInfoNotice liveInfoNotice = obj as LiveInfoNotice;
					if (liveInfoNotice != null)
					{
						if (liveInfoNotice.IsLiving)
						{
							this.OnLivingStartingEvent(liveInfoNotice);
						}
						else
						{
							this.OnLivingStopEvent();
						}
					}
				}
				catch (Exception)
				{
				}
			});
			// The tip timer is stopped first so every qualifying notice restarts the full
			// two-second delay; it is started only for a registered, non-anchor user who is logged
			// out and has the tip enabled.
			CommImpl.Register(typeof(TafRegister), delegate(object obj)
			{
				try
				{
					TafRegister tafRegister = obj as TafRegister;
					if (tafRegister != null)
					{
						if (this._treasureBoxTipTimer.Enabled)
						{
							this._treasureBoxTipTimer.Stop();
						}
						if (this.bShowTreasureBoxTip && !this.IsLogin && tafRegister.bRegister && !tafRegister.bAnchor)
						{
							this._treasureBoxTipTimer.Start();
						}
					}
				}
				catch (Exception)
				{
				}
			});
		}

		/// <summary>
		/// Subscribes to login events and, if the proxy already holds login data, copies its login
		/// state so a view model created after login starts with IsLogin true.
		/// </summary>
		private void InitializeLoginProxy()
		{
			try
			{
				this.loginProxy.EventLogin += new EventHandler<LoginEventArgs>(this.LoginProxy_EventLogin);
				if (this.loginProxy.LoginArgs != null)
				{
					this.IsLogin = this.loginProxy.LoginArgs.bLogin;
				}
				TafLog o = new TafLog("Login Proxy Is Created", false);
				CommImpl.PostMessage(o);
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message, false);
				CommImpl.PostMessage(o2);
			}
		}

		/// <summary>
		/// Only LoginSuccess and FromServerLogout are handled; other notice types are dropped.
		/// </summary>
		private void LoginProxy_EventLogin(object sender, LoginEventArgs e)
		{
			try
			{
				if (e != null)
				{
					if (e.NoticeType == LoginNoticeType.LoginSuccess)
					{
						this.OnEventLoginSuccess();
					}
					else if (e.NoticeType == LoginNoticeType.FromServerLogout)
					{
						this.OneLoginOutEvent();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// After login the pending tip is cancelled; a viewer in a room fetches real box state from
		/// the server, otherwise all boxes are reset on the UI thread.
		/// </summary>
		private void OnEventLoginSuccess()
		{
			try
			{
				this.IsLogin = true;
				if (this._treasureBoxTipTimer.Enabled)
				{
					this._treasureBoxTipTimer.Stop();
				}
				if (this.IsWatching)
				{
					this.ReqTreasureBoxInfoDataAsync();
				}
				else
				{
					DispatcherHelper.CheckBeginInvokeOnUI(delegate
					{
						this.ResetAllTB();
					});
				}
				TafLog o = new TafLog(string.Format("Login Successed And IsWatching Is {0}", this.IsWatching.ToString()), false);
				CommImpl.PostMessage(o);
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o2);
			}
		}

		/// <summary>
		/// On logout a viewer still in a room gets the offline layout (box 1 claimable, which
		/// prompts login), while one outside a room gets every box reset.
		/// </summary>
		private void OneLoginOutEvent()
		{
			try
			{
				DispatcherHelper.CheckBeginInvokeOnUI(delegate
				{
					this.IsLogin = false;
					if (this.IsWatching)
					{
						this.ResetExceptFirstTB();
					}
					else
					{
						this.ResetAllTB();
					}
				});
				TafLog o = new TafLog("Login Out", false);
				CommImpl.PostMessage(o);
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o2);
			}
		}

		private void OnLivingStartingEvent(LiveInfoNotice cmd)
		{
		}

		/// <summary>
		/// Only the three ids and bLiving are used. Starting sets state on the calling thread and
		/// either fetches server data (logged in) or shows the offline layout; stopping clears ids
		/// and resets the boxes on the UI thread.
		/// </summary>
		internal void DoStarting(long lPid, long lTid, long lSid, bool bLiving)
		{
			try
			{
				if (bLiving)
				{
					this.IsWatching = true;
					this.lChanId = lTid;
					this.lSubChanId = lSid;
					if (this.IsLogin)
					{
						this.ReqTreasureBoxInfoDataAsync();
					}
					else
					{
						this.ResetExceptFirstTB();
					}
					TafLog o = new TafLog(this.IsLogin.ToString(), false);
					CommImpl.PostMessage(o);
				}
				else
				{
					DispatcherHelper.CheckBeginInvokeOnUI(delegate
					{
						this.IsWatching = false;
						this.lChanId = 0L;
						this.lSubChanId = 0L;
						this.ResetAllTB();
					});
					TafLog o2 = new TafLog("Living Is Stoped", false);
					CommImpl.PostMessage(o2);
				}
			}
			catch (Exception ex)
			{
				TafLog o3 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o3);
			}
		}

		private void OnLivingStopEvent()
		{
		}

		/// <summary>
		/// Sends getUserBoxInfo for the current user; the answer arrives later in
		/// OnReqTreasureBoxInfoDataAction.
		/// </summary>
		public void ReqTreasureBoxInfoDataAsync()
		{
			try
			{
				if (this.loginProxy == null)
				{
					return;
				}
				GetUserBoxInfoReq tafReq = new GetUserBoxInfoReq
				{
					tId = CenterInfo.Instance().UserId(false)
				};
				Zenterix.MessageBus.CmdNet.TafReq netReq = new Zenterix.MessageBus.CmdNet.TafReq();
				netReq.Pack = WupHelper.MakeupPacket<GetUserBoxInfoReq>(tafReq, "huyauserui", "getUserBoxInfo");
				netReq.act = (Action<UniPacket>)Delegate.Combine(netReq.act, new Action<UniPacket>(this.OnReqTreasureBoxInfoDataAction));
				netReq.eReqMode = TafReq.ReqModeTag.eReq_ForceCluster;
				NetImpl.NetRequest(netReq);
				TafLog o = new TafLog("Req Is Sended", false);
				CommImpl.PostMessage(o);
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o2);
			}
		}

		/// <summary>
		/// Rejects a null packet, missing login data, or a reply whose lUid differs from the
		/// logged-in user, so a reply for another account never replaces the boxes.
		/// </summary>
		private void OnReqTreasureBoxInfoDataAction(UniPacket pack)
		{
			try
			{
				if (pack == null || this.loginProxy == null || this.loginProxy.LoginArgs == null)
				{
					TafLog o = new TafLog("Pack Is Null", true);
					CommImpl.PostMessage(o);
				}
				else
				{
					GetUserBoxInfoRsp tafRsp = WupHelper.PacketToResp<GetUserBoxInfoRsp>(pack);
					if (tafRsp == null || tafRsp.lUid != this.loginProxy.LoginArgs.lUid)
					{
						TafLog o2 = new TafLog("Rsp is Error", true);
						CommImpl.PostMessage(o2);
					}
					else
					{
						// The six items are built off the UI thread; only the swap into ItemsInfo,
						// the counters and the countdown restart are dispatched to the UI.
						ObservableCollection<TreasureBoxItemInfo> vTemp = new ObservableCollection<TreasureBoxItemInfo>();
						vTemp.Add(this.CreateTreasureBoxItemInfo(1u, tafRsp.tTask1));
						vTemp.Add(this.CreateTreasureBoxItemInfo(2u, tafRsp.tTask2));
						vTemp.Add(this.CreateTreasureBoxItemInfo(3u, tafRsp.tTask3));
						vTemp.Add(this.CreateTreasureBoxItemInfo(4u, tafRsp.tTask4));
						vTemp.Add(this.CreateTreasureBoxItemInfo(5u, tafRsp.tTask5));
						vTemp.Add(this.CreateTreasureBoxItemInfo(6u, tafRsp.tTask6));
						DispatcherHelper.CheckBeginInvokeOnUI(delegate
						{
							this.ItemsInfo = vTemp;
							this.CanAwardCount = this.GetTreasureBoxCanAwardCount();
							this.IsAllAwarded = this.IsAllTaskAwarded();
							this.StartTreasureBoxTask();
						});
						TafLog o3 = new TafLog("Handle Is Successed", false);
						CommImpl.PostMessage(o3);
					}
				}
			}
			catch (Exception ex)
			{
				TafLog o4 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o4);
			}
		}

		/// <summary>
		/// If some box is waiting, the countdown restarts from zero: a running timer is stopped and
		/// ShowTime and _timeKeeping cleared before it is started again. With no waiting box the
		/// timer is left as it is.
		/// </summary>
		private void StartTreasureBoxTask()
		{
			try
			{
				if (this.HasUncompleteTask())
				{
					if (this._awardLeftTimer.Enabled)
					{
						this.ShowTime = 0u;
						this._timeKeeping = 0u;
						this._awardLeftTimer.Stop();
						this.IsTimeKeeping = false;
					}
					this._awardLeftTimer.Start();
					this.IsTimeKeeping = true;
				}
			}
			catch (Exception ex)
			{
				TafLog o = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o);
			}
		}

		/// <summary>
		/// Task ids run from 1 to 6, so 0 from GetCurrentTaskId means no box is waiting.
		/// </summary>
		private bool HasUncompleteTask()
		{
			try
			{
				return this.GetCurrentTaskId() != 0;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Returns the first waiting box in collection order, which makes the boxes count down one
		/// after another from box 1; returns 0 if none is waiting or enumeration fails.
		/// </summary>
		private uint GetCurrentTaskId()
		{
			try
			{
				foreach (TreasureBoxItemInfo current in this.ItemsInfo)
				{
					if (current.TaskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT)
					{
						return current.TaskId;
					}
				}
			}
			catch (Exception)
			{
			}
			return 0u;
		}

		/// <summary>
		/// AwardTime is chosen first: box 1 waits 0 ms if not yet claimed today and 180000 ms if it
		/// was; boxes 2 to 6 wait 600000 ms. iStat 1 gives a claimable box, 2 an awarded box
		/// carrying the server's item type and count, and any other value a waiting box. A null
		/// taskInfo returns the item with only AwardTime set.
		/// </summary>
		private TreasureBoxItemInfo CreateTreasureBoxItemInfo(uint taskId, BoxTaskInfo taskInfo)
		{
			TreasureBoxItemInfo treasureBoxItemInfo = new TreasureBoxItemInfo();
			try
			{
				if (taskId != 1u)
				{
					treasureBoxItemInfo.AwardTime = 600000u;
				}
				else if (this.sFirstTreasureBoxData == DateTime.Now.ToString("d"))
				{
					treasureBoxItemInfo.AwardTime = 180000u;
				}
				else
				{
					treasureBoxItemInfo.AwardTime = 0u;
				}
				if (taskInfo == null)
				{
					return treasureBoxItemInfo;
				}
				if (taskInfo.iStat == 1)
				{
					treasureBoxItemInfo.TaskId = taskId;
					treasureBoxItemInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD;
					treasureBoxItemInfo.AwardType = 0;
					treasureBoxItemInfo.AwardCount = 0;
					treasureBoxItemInfo.CountTime = 0u;
					treasureBoxItemInfo.AnimPath = this.getAnimationPath(treasureBoxItemInfo.TaskState, 0, 0);
					return treasureBoxItemInfo;
				}
				if (taskInfo.iStat == 2)
				{
					treasureBoxItemInfo.TaskId = taskId;
					treasureBoxItemInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
					treasureBoxItemInfo.AwardType = taskInfo.iItemType;
					treasureBoxItemInfo.AwardCount = taskInfo.iItemCount;
					treasureBoxItemInfo.CountTime = 0u;
					treasureBoxItemInfo.AnimPath = this.getAnimationPath(treasureBoxItemInfo.TaskState, taskInfo.iItemType, taskInfo.iItemCount);
					return treasureBoxItemInfo;
				}
				treasureBoxItemInfo.TaskId = taskId;
				treasureBoxItemInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT;
				treasureBoxItemInfo.AwardType = 0;
				treasureBoxItemInfo.AwardCount = 0;
				treasureBoxItemInfo.CountTime = 0u;
				treasureBoxItemInfo.AnimPath = this.getAnimationPath(treasureBoxItemInfo.TaskState, 0, 0);
			}
			catch (Exception ex)
			{
				TafLog o = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o);
			}
			return treasureBoxItemInfo;
		}

		/// <summary>
		/// Waiting boxes get an empty path and claimable boxes the opening animation. For awarded
		/// boxes: type 9 with count 500 gives gold and count 499 gives green; type 3 with count 66
		/// gives gold; type -1 always gives green.
		/// </summary>
		private string getAnimationPath(TreasureBoxItemInfo.TreasureTaskState taskState, int awardId = 0, int awardCount = 0)
		{
			try
			{
				string result = "";
				if (taskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD)
				{
					result = "pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/openBoxAnim.gif";
					return result;
				}
				if (taskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED)
				{
					if (awardId == 8 || awardId == 9)
					{
						if (awardCount >= 500)
						{
							result = "pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/gold_light.gif";
						}
						else
						{
							result = "pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/green_light.gif";
						}
					}
					else if (awardId != -1 && awardCount >= 66)
					{
						result = "pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/gold_light.gif";
					}
					else
					{
						result = "pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/green_light.gif";
					}
				}
				return result;
			}
			catch (Exception)
			{
			}
			return "";
		}

		/// <summary>
		/// The timer is stopped so the tip fires once. The tip is shown only if the user is still
		/// logged out and the mini-guide setting reads false; a failed read counts as true and
		/// suppresses it.
		/// </summary>
		private void TreasureBoxTipTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				if (this._treasureBoxTipTimer.Enabled)
				{
					this._treasureBoxTipTimer.Stop();
				}
				if (this.bShowTreasureBoxTip && !this.IsLogin && !this.ReadShowMiniGuideConfig() && this.ShowTreasureBoxTipAction != null)
				{
					this.ShowTreasureBoxTipAction();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Example: a box with AwardTime 600000 shows 599000 after the first tick and reaches
		/// 600000 ms on tick 600, which sends the finish request. Box 1 with AwardTime 0 finishes
		/// on its first tick, since 1000 is at least 0. While _canDoTask is false, ticks neither
		/// count nor check the box, and the timer stops only when no box is waiting.
		/// </summary>
		private void AwardLeftTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				if (this._canDoTask)
				{
					this._timeKeeping += 1u;
					uint currentTaskId = this.GetCurrentTaskId();
					TreasureBoxItemInfo treasureBoxItemInfoById = this.getTreasureBoxItemInfoById(currentTaskId);
					if (treasureBoxItemInfoById == null)
					{
						this.ShowTime = 0u;
						this._timeKeeping = 0u;
						this._awardLeftTimer.Stop();
						this.IsTimeKeeping = false;
					}
					else
					{
						// Seconds are converted to milliseconds so they can be compared with
						// AwardTime.
						uint elapsedMs = this._timeKeeping * 1000u;
						if (elapsedMs >= treasureBoxItemInfoById.AwardTime)
						{
							this._timeKeeping = 0u;
							this.ShowTime = 0u;
							treasureBoxItemInfoById.CountTime = 0u;
							// Counting pauses until the finish reply or the 5-second _reqTimer
							// sets _canDoTask back to true, so one box does not trigger repeated
							// finish requests.
							this._canDoTask = false;
							this._reqTimer.Start();
							this.ReqFinishBoxTaskDataAsync(treasureBoxItemInfoById.TaskId);
						}
						else
						{
							this.ShowTime = treasureBoxItemInfoById.AwardTime - elapsedMs;
							treasureBoxItemInfoById.CountTime = this.ShowTime;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Linear search over the six items; null when no item has the id, including id 0.
		/// </summary>
		private TreasureBoxItemInfo getTreasureBoxItemInfoById(uint id)
		{
			try
			{
				foreach (TreasureBoxItemInfo current in this.ItemsInfo)
				{
					if (current.TaskId == id)
					{
						return current;
					}
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Fallback when no finish reply arrives: five seconds after a finish request, counting is
		/// re-enabled and this one-shot timer stops itself.
		/// </summary>
		private void _reqTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				this._canDoTask = true;
				this._reqTimer.Stop();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Box 1 while logged out asks for the login window instead of claiming. Otherwise repeat
		/// calls for the same task within two seconds are dropped, and the stored time is updated
		/// only when a request goes out. For example, clicks at 0 s, 1.5 s and 2.5 s send requests
		/// at 0 s and 2.5 s.
		/// </summary>
		public void ReqAwardBoxPrizeDataAsync(uint taskId)
		{
			try
			{
				if (this.loginProxy != null)
				{
					if (!this.IsLogin && taskId == 1u)
					{
						ReqLoginWnd tafCmd = new ReqLoginWnd();
						CommImpl.PostMessage(tafCmd);
					}
					else
					{
						if (this.dictAwardBoxDateTime.ContainsKey(taskId))
						{
							DateTime d = this.dictAwardBoxDateTime[taskId];
							if ((DateTime.Now - d).TotalSeconds < 2.0)
							{
								return;
							}
							this.dictAwardBoxDateTime[taskId] = DateTime.Now;
						}
						else
						{
							this.dictAwardBoxDateTime.Add(taskId, DateTime.Now);
						}
						AwardBoxPrizeReq tafReq = new AwardBoxPrizeReq();
						tafReq.tId = CenterInfo.Instance().UserId(false);
						tafReq.lSid = this.lChanId;
						tafReq.lSubSid = this.lSubChanId;
						tafReq.iTaskId = System.Convert.ToInt32(taskId);
						tafReq.iFromType = 10;
						tafReq.fVersion = 1f;
						tafReq.sTime = DateTime.Now.ToString();
						// The MD5 input joins lUid, both channel ids, task id, sPassport,
						// from-type, version and sTime in this order with no separators; sPassport
						// is not set here, so it keeps whatever value AwardBoxPrizeReq carries by
						// default.
						string md5Source = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", new object[]
						{
							tafReq.tId.lUid,
							tafReq.lSid,
							tafReq.lSubSid,
							tafReq.iTaskId,
							tafReq.sPassport,
							tafReq.iFromType,
							tafReq.fVersion,
							tafReq.sTime
						});
						tafReq.sMd5 = this.GetMD5String(md5Source);
						Zenterix.MessageBus.CmdNet.TafReq netReq = new Zenterix.MessageBus.CmdNet.TafReq();
						netReq.Pack = WupHelper.MakeupPacket<AwardBoxPrizeReq>(tafReq, "huyauserui", "awardBoxPrize");
						// Uses the three-argument callback so the result code can be checked even
						// when no packet arrives.
						netReq.act3 = (Action<UniPacket, object, int>)Delegate.Combine(netReq.act3, new Action<UniPacket, object, int>(this.OnReqAwardBoxPrizeDataAction));
						netReq.eReqMode = TafReq.ReqModeTag.eReq_ForceCluster;
						NetImpl.NetRequest(netReq);
						if (taskId == 1u)
						{
							this.ReportClickEvent("Click/Audience/Liveroom/TreasureChest/Get", "点击/观众端/直播间/宝箱/领取");
						}
						TafLog o = new TafLog(string.Format("Req Is Sended, task id:{0}", taskId), false);
						CommImpl.PostMessage(o);
					}
				}
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message.ToString(), false);
				CommImpl.PostMessage(o2);
			}
		}

		/// <summary>
		/// Code 929 is forwarded to the local bus as LCID_AppId_Errno with nothing else done. For
		/// task 1, today's date is saved for any reply, whatever iRspCode says, so the next fetch
		/// gives box 1 the 180000 ms wait. Code 0 marks the box awarded with the server's item;
		/// code 502 marks it awarded with type -1 and count 0. The counters are refreshed for every
		/// parsed reply.
		/// </summary>
		private void OnReqAwardBoxPrizeDataAction(UniPacket packet, object obj, int iCode)
		{
			try
			{
				if (iCode == 929)
				{
					LocalCommImpl.Instance().PostMessage(LocalCommDefine.LCID_AppId_Errno, null);
				}
				else if (packet == null)
				{
					TafLog o = new TafLog("Pack Is Null", true);
					CommImpl.PostMessage(o);
				}
				else
				{
					AwardBoxPrizeRsp tafRsp = WupHelper.PacketToResp<AwardBoxPrizeRsp>(packet);
					if (tafRsp == null)
					{
						TafLog o2 = new TafLog("Rsp Is Null", true);
						CommImpl.PostMessage(o2);
					}
					else
					{
						if (tafRsp.iTaskId == 1)
						{
							if (this.sFirstTreasureBoxData != DateTime.Now.ToString("d"))
							{
								this.sFirstTreasureBoxData = DateTime.Now.ToString("d");
								this.SaveFirstTreasureBoxDataConfig();
							}
						}
						if (tafRsp.iRspCode == 0)
						{
							uint taskId = System.Convert.ToUInt32(tafRsp.iTaskId);
							TreasureBoxItemInfo treasureBoxItemInfoById = this.getTreasureBoxItemInfoById(taskId);
							if (treasureBoxItemInfoById == null)
							{
								return;
							}
							treasureBoxItemInfoById.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
							treasureBoxItemInfoById.AwardType = tafRsp.iItemType;
							treasureBoxItemInfoById.AwardCount = tafRsp.iCount;
							treasureBoxItemInfoById.CountTime = 0u;
							treasureBoxItemInfoById.AnimPath = this.getAnimationPath(treasureBoxItemInfoById.TaskState, tafRsp.iItemType, tafRsp.iCount);
							// Awards of item type 4 also post an UpdateTigerFoodNotice carrying
							// the awarded count.
							if (tafRsp.iItemType == 4)
							{
								CommImpl.PostMessage(new UpdateTigerFoodNotice
								{
									changeCount = tafRsp.iCount
								});
							}
						}
						else if (tafRsp.iRspCode == 502)
						{
							uint taskId2 = System.Convert.ToUInt32(tafRsp.iTaskId);
							TreasureBoxItemInfo treasureBoxItemInfoById2 = this.getTreasureBoxItemInfoById(taskId2);
							if (treasureBoxItemInfoById2 == null)
							{
								return;
							}
							treasureBoxItemInfoById2.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
							treasureBoxItemInfoById2.AwardType = -1;
							treasureBoxItemInfoById2.AwardCount = 0;
							treasureBoxItemInfoById2.CountTime = 0u;
							treasureBoxItemInfoById2.AnimPath = this.getAnimationPath(treasureBoxItemInfoById2.TaskState, tafRsp.iItemType, 0);
						}
						this.CanAwardCount = this.GetTreasureBoxCanAwardCount();
						this.IsAllAwarded = this.IsAllTaskAwarded();
						TafLog o3 = new TafLog(string.Format("Handle Is Successed, rsp code:{0}, rsp task id:{1}", tafRsp.iRspCode, tafRsp.iTaskId), false);
						CommImpl.PostMessage(o3);
					}
				}
			}
			catch (Exception ex)
			{
				TafLog o4 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o4);
			}
		}

		/// <summary>
		/// Sends finishTaskNotice with the same field set and MD5 input order as the award request;
		/// the reply is handled by OnReqFinishBoxTaskDataAction.
		/// </summary>
		private void ReqFinishBoxTaskDataAsync(uint taskId)
		{
			try
			{
				if (this.loginProxy != null)
				{
					FinishTaskNoticeReq tafReq = new FinishTaskNoticeReq();
					tafReq.tId = CenterInfo.Instance().UserId(false);
					tafReq.lSid = this.lChanId;
					tafReq.lSubSid = this.lSubChanId;
					tafReq.iTaskId = System.Convert.ToInt32(taskId);
					tafReq.iFromType = 10;
					tafReq.fVersion = 1f;
					tafReq.sTime = DateTime.Now.ToString();
					string md5Source = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", new object[]
					{
						tafReq.tId.lUid,
						tafReq.lSid,
						tafReq.lSubSid,
						tafReq.iTaskId,
						tafReq.sPassport,
						tafReq.iFromType,
						tafReq.fVersion,
						tafReq.sTime
					});
					tafReq.sMd5 = this.GetMD5String(md5Source);
					Zenterix.MessageBus.CmdNet.TafReq netReq = new Zenterix.MessageBus.CmdNet.TafReq();
					netReq.Pack = WupHelper.MakeupPacket<FinishTaskNoticeReq>(tafReq, "huyauserui", "finishTaskNotice");
					netReq.act = (Action<UniPacket>)Delegate.Combine(netReq.act, new Action<UniPacket>(this.OnReqFinishBoxTaskDataAction));
					netReq.eReqMode = TafReq.ReqModeTag.eReq_ForceCluster;
					NetImpl.NetRequest(netReq);
					TafLog o = new TafLog(string.Format("Req Is Sended task id:{0}", taskId), false);
					CommImpl.PostMessage(o);
				}
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o2);
			}
		}

		/// <summary>
		/// Any parsed reply, whatever its code, re-enables counting. Codes 0 and 502 turn the box
		/// claimable and restart the count at zero, so the next waiting box starts its countdown on
		/// the following tick. Only CanAwardCount is refreshed, because a newly claimable box
		/// cannot make every box awarded.
		/// </summary>
		private void OnReqFinishBoxTaskDataAction(UniPacket packet)
		{
			try
			{
				if (packet == null)
				{
					TafLog o = new TafLog("Pack Is Null", true);
					CommImpl.PostMessage(o);
				}
				else
				{
					FinishTaskNoticeRsp tafRsp = WupHelper.PacketToResp<FinishTaskNoticeRsp>(packet);
					if (tafRsp == null)
					{
						TafLog o2 = new TafLog("Rsp Is Null", true);
						CommImpl.PostMessage(o2);
					}
					else
					{
						this._canDoTask = true;
						if (tafRsp.iRspCode == 0 || tafRsp.iRspCode == 502)
						{
							uint taskId = System.Convert.ToUInt32(tafRsp.iTaskId);
							TreasureBoxItemInfo treasureBoxItemInfoById = this.getTreasureBoxItemInfoById(taskId);
							if (treasureBoxItemInfoById == null)
							{
								return;
							}
							treasureBoxItemInfoById.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD;
							treasureBoxItemInfoById.AwardType = 0;
							treasureBoxItemInfoById.AwardCount = 0;
							treasureBoxItemInfoById.CountTime = 0u;
							treasureBoxItemInfoById.AnimPath = this.getAnimationPath(treasureBoxItemInfoById.TaskState, 0, 0);
							this._timeKeeping = 0u;
							this.CanAwardCount = this.GetTreasureBoxCanAwardCount();
						}
						TafLog o3 = new TafLog(string.Format("Handle Is Successed, iRspCode:{0} ,rsp task id:{1}", tafRsp.iRspCode, tafRsp.iTaskId), false);
						CommImpl.PostMessage(o3);
					}
				}
			}
			catch (Exception ex)
			{
				TafLog o4 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o4);
			}
		}

		/// <summary>
		/// Counts claimable boxes; for states awarded, claimable, claimable, waiting, waiting,
		/// waiting it returns 2, and it returns 0 if enumeration throws.
		/// </summary>
		private uint GetTreasureBoxCanAwardCount()
		{
			try
			{
				uint canAwardCount = 0u;
				foreach (TreasureBoxItemInfo current in this.ItemsInfo)
				{
					if (current.TaskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD)
					{
						canAwardCount += 1u;
					}
				}
				return canAwardCount;
			}
			catch (Exception)
			{
			}
			return 0u;
		}

		/// <summary>
		/// Returns true only when every item is awarded; an empty collection also gives true, and a
		/// failure gives false.
		/// </summary>
		private bool IsAllTaskAwarded()
		{
			try
			{
				foreach (TreasureBoxItemInfo current in this.ItemsInfo)
				{
					if (current.TaskState != TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED)
					{
						return false;
					}
				}
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Runs on the UI thread: stops the countdown and rebuilds the items. CanAwardCount becomes
		/// 1 when logged out, matching the claimable box 1 from ResetTaskItemInfo, and 0 when
		/// logged in. It then refetches from the server if the user is logged in and watching.
		/// </summary>
		private void OnCleanEvent()
		{
			try
			{
				DispatcherHelper.CheckBeginInvokeOnUI(delegate
				{
					if (this.IsLogin)
					{
						this.CanAwardCount = 0u;
					}
					else
					{
						this.CanAwardCount = 1u;
					}
					this._timeKeeping = 0u;
					this.ShowTime = 0u;
					if (this._awardLeftTimer.Enabled)
					{
						this._awardLeftTimer.Stop();
						this.IsTimeKeeping = false;
					}
					this.ResetTaskItemInfo();
					if (this.IsWatching && this.IsLogin)
					{
						this.ReqTreasureBoxInfoDataAsync();
					}
				});
				TafLog o = new TafLog("Clean Event Arrived", false);
				CommImpl.PostMessage(o);
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o2);
			}
		}

		/// <summary>
		/// Clears the room ids, countdown and all three timers but leaves each box's TaskState and
		/// the login state untouched.
		/// </summary>
		public override void Cleanup()
		{
			try
			{
				this.IsWatching = false;
				this.lChanId = 0L;
				this.lSubChanId = 0L;
				this.CanAwardCount = 1u;
				this._timeKeeping = 0u;
				this.ShowTime = 0u;
				if (this._awardLeftTimer.Enabled)
				{
					this._awardLeftTimer.Stop();
					this.IsTimeKeeping = false;
				}
				if (this._reqTimer.Enabled)
				{
					this._reqTimer.Stop();
				}
				if (this._treasureBoxTipTimer.Enabled)
				{
					this._treasureBoxTipTimer.Stop();
				}
				foreach (TreasureBoxItemInfo current in this.ItemsInfo)
				{
					current.CountTime = 0u;
				}
				TaskInfoToPrizeImage.ResetImage();
				TafLog o = new TafLog("Handle Is Successed", false);
				CommImpl.PostMessage(o);
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o2);
			}
		}

		/// <summary>
		/// Changes only CountTime and TaskState on the existing items, leaving their other fields
		/// as they were, and does not fetch from the server; unlike ResetExceptFirstTB it also
		/// stops the tip timer.
		/// </summary>
		public void ResetAllTB()
		{
			try
			{
				this.CanAwardCount = 0u;
				this._timeKeeping = 0u;
				this.ShowTime = 0u;
				if (this._awardLeftTimer.Enabled)
				{
					this._awardLeftTimer.Stop();
					this.IsTimeKeeping = false;
				}
				if (this._reqTimer.Enabled)
				{
					this._reqTimer.Stop();
				}
				if (this._treasureBoxTipTimer.Enabled)
				{
					this._treasureBoxTipTimer.Stop();
				}
				foreach (TreasureBoxItemInfo current in this.ItemsInfo)
				{
					current.CountTime = 0u;
					current.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT;
				}
				TaskInfoToPrizeImage.ResetImage();
				TafLog o = new TafLog("Handle Is Successed", false);
				CommImpl.PostMessage(o);
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o2);
			}
		}

		/// <summary>
		/// Rebuilds the items through ResetTaskItemInfo, so when logged out box 1 comes back
		/// claimable, which CanAwardCount 1 matches. The tip timer is left running.
		/// </summary>
		public void ResetExceptFirstTB()
		{
			try
			{
				this.CanAwardCount = 1u;
				this._timeKeeping = 0u;
				this.ShowTime = 0u;
				this.ResetTaskItemInfo();
				if (this._awardLeftTimer.Enabled)
				{
					this._awardLeftTimer.Stop();
					this.IsTimeKeeping = false;
				}
				if (this._reqTimer.Enabled)
				{
					this._reqTimer.Stop();
				}
				foreach (TreasureBoxItemInfo current in this.ItemsInfo)
				{
					current.CountTime = 0u;
				}
				TaskInfoToPrizeImage.ResetImage();
				TafLog o = new TafLog("Handle Is Successed", false);
				CommImpl.PostMessage(o);
			}
			catch (Exception ex)
			{
				TafLog o2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o2);
			}
		}

		/// <summary>
		/// Builds six fresh items from two templates: iStat 1 makes box 1 claimable when logged
		/// out, and iStat 0 makes every other box (and box 1 when logged in) waiting. AwardTime
		/// still follows the first-box date rule.
		/// </summary>
		private void ResetTaskItemInfo()
		{
			try
			{
				BoxTaskInfo boxTaskInfo = new BoxTaskInfo();
				boxTaskInfo.iStat = 0;
				boxTaskInfo.iItemType = 0;
				boxTaskInfo.iItemCount = 0;
				BoxTaskInfo boxTaskInfo2 = new BoxTaskInfo();
				boxTaskInfo2.iStat = 1;
				boxTaskInfo2.iItemType = 0;
				boxTaskInfo2.iItemCount = 0;
				ObservableCollection<TreasureBoxItemInfo> vTemp = new ObservableCollection<TreasureBoxItemInfo>();
				for (uint taskId = 1u; taskId <= 6u; taskId += 1u)
				{
					if (taskId == 1u && !this.IsLogin)
					{
						vTemp.Add(this.CreateTreasureBoxItemInfo(taskId, boxTaskInfo2));
					}
					else
					{
						vTemp.Add(this.CreateTreasureBoxItemInfo(taskId, boxTaskInfo));
					}
				}
				this.ItemsInfo = vTemp;
			}
			catch (Exception ex)
			{
				TafLog o = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o);
			}
		}

		/// <summary>
		/// Hashes the UTF-8 bytes and writes each byte as two lowercase hex digits, giving a
		/// 32-character string; returns an empty string if hashing fails.
		/// </summary>
		private string GetMD5String(string text)
		{
			try
			{
				MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
				byte[] hash = mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(text));
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < hash.Length; i++)
				{
					stringBuilder.Append(hash[i].ToString("x2"));
				}
				return stringBuilder.ToString();
			}
			catch (Exception ex)
			{
				TafLog o = new TafLog(ex.Message.ToString(), true);
				CommImpl.PostMessage(o);
			}
			return "";
		}

		/// <summary>
		/// If the setting cannot be loaded, the defaults remain: tip shown and no first-box date,
		/// so box 1 gets the zero wait.
		/// </summary>
		private void ReadTreasureBoxSetting()
		{
			try
			{
				if (!this.xmlFunc.InitializeTreasureBoxSetting())
				{
					DebugView.WriteLine("InitializeTreasureBoxSetting fail");
				}
				else
				{
					this.bShowTreasureBoxTip = this.xmlFunc.treasureBoxSetting.ShowTreasureBoxTip;
					this.sFirstTreasureBoxData = this.xmlFunc.treasureBoxSetting.FirstTreasureBoxData;
				}
			}
			catch (Exception ex)
			{
				DebugView.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Serializes both settings with a JceOutputStream, Base64-encodes the bytes, and hands the
		/// text to XmlFunc to write to the XML file.
		/// </summary>
		private void SaveFirstTreasureBoxDataConfig()
		{
			try
			{
				if (this.xmlFunc != null)
				{
					JceOutputStream jceOutputStream = new JceOutputStream();
					LocalTreasureBoxSetting localTreasureBoxSetting = new LocalTreasureBoxSetting();
					localTreasureBoxSetting.ShowTreasureBoxTip = this.bShowTreasureBoxTip;
					localTreasureBoxSetting.FirstTreasureBoxData = this.sFirstTreasureBoxData;
					localTreasureBoxSetting.WriteTo(jceOutputStream);
					string xmlNodeValue = System.Convert.ToBase64String(jceOutputStream.toByteArray());
					this.xmlFunc.SaveTreasureBoxSettingToXmlFile(xmlNodeValue);
				}
			}
			catch (Exception ex)
			{
				DebugView.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Any failure returns true, which the tip timer treats as the guide being shown, so no
		/// login tip appears.
		/// </summary>
		private bool ReadShowMiniGuideConfig()
		{
			try
			{
				if (!this.xmlFunc.InitializeShowMiniGuideSetting())
				{
					DebugView.WriteLine("InitializeShowMiniGuideSetting fail");
					return true;
				}
				return this.xmlFunc.showMiniGuideCfg.ShowMiniGuide;
			}
			catch (Exception ex)
			{
				DebugView.WriteLine(ex.Message);
			}
			return true;
		}

		/// <summary>
		/// Posts a ClickEvent carrying the given key and description; failures are swallowed.
		/// </summary>
		public void ReportClickEvent(string strEId, string strDec)
		{
			try
			{
				ClickEvent tafCmd = new ClickEvent
				{
					sEventKey = strEId,
					sEventDes = strDec
				};
				CommImpl.PostMessage(tafCmd);
			}
			catch (Exception)
			{
			}
		}
	}
}
