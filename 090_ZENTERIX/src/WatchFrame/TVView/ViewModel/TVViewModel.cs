/*
 * Runs the viewer side of a live room's on-screen TV feature as one shared view model. It pulls
 * the TV panel when a channel starts and merges server pushes into the same state. Both paths go
 * through UpdateTVDataWhenGetNewData, which branches on the panel state and sets bindable flags on
 * the UI dispatcher. DoStart must run on each channel change, because it clears the previous ids,
 * popups and countdown before sending new requests. Commands check login, panel state and badge
 * level before they build barrage, gift or subscribe requests. System.Timers timers drive a
 * countdown, a local rate limit and a one-second subscribe throttle.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.MessageBus.Login;
using Zenterix.WatchFrame.TVView.Xml;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Timers;
using Zenterix.RoomExtra.TVView.LocalProtocol;
using Wup;
using Wup.Jce;

namespace Zenterix.WatchFrame.TVView.ViewModel
{
	/// <summary>
	/// A lazily created singleton reached through Instance(). It holds the state of the current
	/// channel's TV session and owns the four popup windows it opens for entry, gifts, companion
	/// orders and results.
	/// </summary>
	internal class TVViewModel : ViewModelBase
	{
		/// <summary>
		/// Holds the one shared instance. It is assigned only inside Instance() under LockInstance.
		/// </summary>
		public static TVViewModel _instance = null;
		private static object LockInstance = new object();
		/// <summary>
		/// Last visibility that NotifyShowActivityButtons posted. It lets the activity-button
		/// message go out only when bTVCtrlVisible actually changes.
		/// </summary>
		bool bTVCtrlVisibleOld;
		bool _bTVCtrlVisible = false;
		/// <summary>
		/// 是否显示电视Ctrl
		/// </summary>
		public bool bTVCtrlVisible
		{
			get
			{
				return _bTVCtrlVisible;
			}
			set
			{
				// MvvmLight's Set only raises PropertyChanged when the new value differs from the
				// stored one, so assigning the same value twice notifies once.
				Set("bTVCtrlVisible", ref _bTVCtrlVisible, value);
			}
		}

		bool _bNewIconVisible = false;
		/// <summary>
		/// 是否显示new图标
		/// </summary>
		public bool bNewIconVisible
		{
			get
			{
				return _bNewIconVisible;
			}
			set
			{
				Set("bNewIconVisible", ref _bNewIconVisible, value);
			}
		}

		/// <summary>
		/// Used as a set of lOnTVId values whose "new" icon the user has already clicked; the
		/// stored value is always 1. It is cleared only by InitializeData in the constructor, so
		/// clicks are remembered across channel switches for the whole life of the singleton.
		/// </summary>
		readonly Dictionary<long, int> NewIconClickGameID = new Dictionary<long, int>();
		/// <summary>
		/// Same idea for the reward icon, but it is keyed by tAward.lOnTVId. A TV whose result the
		/// user has already opened does not show the reward icon again when a result push arrives.
		/// </summary>
		readonly Dictionary<long, int> RewardIconClickGameID = new Dictionary<long, int>();

		bool _bRewardIconVisible = false;
		/// <summary>
		/// 是否显示有奖励图标
		/// </summary>
		public bool bRewardIconVisible
		{
			get
			{
				return _bRewardIconVisible;
			}
			set
			{
				Set("bRewardIconVisible", ref _bRewardIconVisible, value);
			}
		}

		/// <summary>
		/// Set to true when the countdown reaches zero or a result-state panel arrives, and set to
		/// false for start and running panels.
		/// </summary>
		bool _isFinish = false;
		/// <summary>
		/// 抽奖进程是否完成
		/// </summary>
		public bool IsFinish
		{
			get
			{
				return _isFinish;
			}
			set
			{
				Set("IsFinish", ref _isFinish, value);
			}
		}

		/// <summary>
		/// Holds the award mode of the current panel. -1 means no TV is known;
		/// ResetDataWhileLiveInfoNotice puts it back to -1.
		/// </summary>
		int _curTVMode = -1;
		public int CurTvMode
		{
			get
			{
				return _curTVMode;
			}
			set
			{
				Set("CurTvMode", ref _curTVMode, value);
			}
		}

		/// <summary>
		/// Whole seconds left on the countdown, recomputed each second by _awardLeftTimer_Elapsed
		/// from TotalShowTime and the tick baseline.
		/// </summary>
		int _showTime = 0;
		public int ShowTime
		{
			get
			{
				return _showTime;
			}
			set
			{
				Set("ShowTime", ref _showTime, value);
			}
		}

		/// <summary>
		/// Ticks every second once started for AUTO, SENTITEM and ACCOMPANY panels in the start
		/// state, and stops itself when ShowTime reaches zero.
		/// </summary>
		Timer _awardLeftTimer = new Timer();

		/// <summary>
		/// Together with GetRepackTickCount this is the countdown baseline. TotalShowTime is the
		/// seconds left when the start panel arrived, and GetRepackTickCount is the GetTickCount64
		/// value at that moment.
		/// </summary>
		int TotalShowTime = 0;
		ulong GetRepackTickCount = 0;

		/// <summary>
		/// Wraps the kernel call that returns milliseconds since boot. The countdown measures
		/// elapsed time against it, so changes to the wall clock do not affect it.
		/// </summary>
		private class Win32
		{
			[DllImport("Kernel32.dll", EntryPoint = "GetTickCount64")]//取电脑开机到现在毫秒数
			public extern static ulong GetTickCount64();
		}

		int _curBarrageCount = 0;
		/// <summary>
		/// 当前电视弹幕数
		/// </summary>
		public int CurBarrageCount
		{
			get
			{
				return _curBarrageCount;
			}
			set
			{
				Set("CurBarrageCount", ref _curBarrageCount, value);
			}
		}

		/// <summary>
		/// Anchor id of the current channel. A value of 0 means no channel, and every request
		/// method returns early when it sees 0.
		/// </summary>
		long _lPid = 0;
		/// <summary>
		/// 主播用户Id
		/// </summary>
		public long lPid
		{
			get { return _lPid; }
			set
			{
				Set("lPid", ref _lPid, value);
			}
		}

		/// <summary>
		/// Plain properties without change notification. They are set only together with lPid in
		/// DoStart and zeroed in CleanState.
		/// </summary>
		public long lTid { get; set; }
		public long lSid { get; set; }

		bool _isLogin = false;
		/// <summary>
		/// 是否登陆
		/// </summary>
		public bool IsLogin
		{
			get
			{
				return _isLogin;
			}
			set
			{
				Set("IsLogin", ref _isLogin, value);
			}
		}

		/// <summary>
		/// 是否在直播
		/// </summary>
		bool IsLiving;

		/// <summary>
		/// The last panel accepted from a pull or a push. Many commands read
		/// CurTVPanelInfo.tInfo.tSettingInfo without null checks. They depend on their surrounding
		/// try/catch when the panel is the empty object that ResetDataWhileLiveInfoNotice installs.
		/// </summary>
		OnTVPanel _curTVPanelInfo = new OnTVPanel();
		/// <summary>
		/// 当前电视Panel信息
		/// </summary>
		public OnTVPanel CurTVPanelInfo
		{
			get
			{
				return _curTVPanelInfo;
			}
			set
			{
				Set("CurTVPanelInfo", ref _curTVPanelInfo, value);
			}
		}

		/// <summary>
		/// Ticket price entries of the current panel. BarrageSendCmd indexes it by
		/// FatherTVTypeIndex for the fan-level thresholds and the price.
		/// </summary>
		List<TVPrice> _curTVPriceList = new List<TVPrice>();
		/// <summary>
		/// 电视票类型
		/// </summary>
		public List<TVPrice> CurTVPriceList
		{
			get
			{
				return _curTVPriceList;
			}
			set
			{
				Set("CurTVPriceList", ref _curTVPriceList, value);
			}
		}

		bool _isOpenFansBadge = false;
		/// <summary>
		/// 是否开通粉丝徽章
		/// </summary>
		public bool IsOpenFansBadge
		{
			get
			{
				return _isOpenFansBadge;
			}
			set
			{
				Set("IsOpenFansBadge", ref _isOpenFansBadge, value);
			}
		}

		int _iBadgeLevel = 0;
		/// <summary>
		/// 徽章等级
		/// </summary>
		public int iBadgeLevel
		{
			get
			{
				return _iBadgeLevel;
			}
			set
			{
				Set("iBadgeLevel", ref _iBadgeLevel, value);
			}
		}

		string _sBadgeName = "";
		/// <summary>
		/// 徽章名称
		/// </summary>
		public string sBadgeName
		{
			get
			{
				return _sBadgeName;
			}
			set
			{
				Set("sBadgeName", ref _sBadgeName, value);
			}
		}

		public int _iSFFlag = 0;
		/// <summary>
		/// 超级粉丝标记
		/// </summary>
		public int iSFFlag
		{
			get { return _iSFFlag; }
			set
			{
				Set("iSFFlag", ref _iSFFlag, value);
			}
		}

		/// <summary>
		/// Range 0–8, set by TVTypeChoseCmd. It is sent as iTVColor in a barrage request.
		/// </summary>
		int _sonTVTypeIndex = 0;
		/// <summary>
		/// 电视票1选项
		/// </summary>
		public int SonTVTypeIndex
		{
			get
			{
				return _sonTVTypeIndex;
			}
			set
			{
				Set("SonTVTypeIndex", ref _sonTVTypeIndex, value);
			}
		}

		/// <summary>
		/// Derived from SonTVTypeIndex in TVTypeChoseCmd (0, 1 or 2). It is sent as iTVType and
		/// also picks the CurTVPriceList entry.
		/// </summary>
		int _fatherTVTypeIndex = 0;
		/// <summary>
		/// 电视票2选项
		/// </summary>
		public int FatherTVTypeIndex
		{
			get
			{
				return _fatherTVTypeIndex;
			}
			set
			{
				Set("FatherTVTypeIndex", ref _fatherTVTypeIndex, value);
			}
		}

		/// <summary>
		/// Range 0–8, set by GiftTypeChoseCmd. GiftSendCmd matches it against each vPack entry's
		/// iTVColor.
		/// </summary>
		int _giftTypeIndex = 0;
		/// <summary>
		/// 电视套餐选项
		/// </summary>
		public int GiftTypeIndex
		{
			get
			{
				return _giftTypeIndex;
			}
			set
			{
				Set("GiftTypeIndex", ref _giftTypeIndex, value);
			}
		}

		string _sContent = "";
		/// <summary>
		/// 电视弹幕内容
		/// </summary>
		public string sContent
		{
			get
			{
				return _sContent;
			}
			set
			{
				Set("sContent", ref _sContent, value);
			}
		}

		/// <summary>
		/// Set to false while a TV is running and to true when a start-state panel arrives.
		/// </summary>
		bool _isCanSendBarrage = true;
		/// <summary>
		/// 是否可以发送电视弹幕
		/// </summary>
		public bool IsCanSendBarrage
		{
			get
			{
				return _isCanSendBarrage;
			}
			set
			{
				Set("IsCanSendBarrage", ref _isCanSendBarrage, value);
			}
		}

		bool _bIsSubscribe = false;
		/// <summary>
		/// 是否已订阅本频道
		/// </summary>
		public bool bIsSubscribe
		{
			get { return _bIsSubscribe; }
			set
			{
				Set("bIsSubscribe", ref _bIsSubscribe, value);
			}
		}

		/// <summary>
		/// TV打开时第一次打开面板
		/// 当用户开启粉丝徽章时才会请求获取 个人粉丝信息
		/// 开启电视回重置
		/// </summary>
		public bool bIsFirstOpenTvPanel = true;

		/// <summary>
		/// TV参与模式
		/// </summary>
		int _iTVParticipateMode = 0;
		/// <summary>
		/// The setter also drives two dependent flags. For example, 1 sets bFansLogoVisible true
		/// and bNoSFMode true, 3 sets bFansLogoVisible true and bNoSFMode false, and 0 or 2 sets
		/// bFansLogoVisible false and bNoSFMode true.
		/// </summary>
		public int iTVParticipateMode
		{
			get { return _iTVParticipateMode; }
			set
			{
				Set("iTVParticipateMode", ref _iTVParticipateMode, value);
				bFansLogoVisible = value == 1 || value == 3;
				bNoSFMode = value != 3;
			}
		}

		private bool _bNoSFMode = true;
		public bool bNoSFMode
		{
			get => _bNoSFMode;
			// The expression overload of Set takes the property name from the lambda instead of a
			// string literal.
			set => Set(() => bNoSFMode, ref _bNoSFMode, value);
		}

		bool _bFansLogoVisible = false;
		/// <summary>
		/// 电视粉丝图标显隐
		/// </summary>
		public bool bFansLogoVisible
		{
			get { return _bFansLogoVisible; }
			set
			{
				Set("bFansLogoVisible", ref _bFansLogoVisible, value);
			}
		}

		/// <summary>
		/// Captured once when the singleton is built. Later login checks read LoginArgs from this
		/// same proxy object.
		/// </summary>
		public LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;

		/// <summary>
		/// Client-side barrage rate limit. Sends less than TWO_TIMES_SPEAK seconds apart count
		/// toward MAX_SPEAK_TIMES. Reaching that count blocks sending until BAN_SPEAK_TIME seconds
		/// have passed.
		/// </summary>
		static float TWO_TIMES_SPEAK = 10.0f;
		static float BAN_SPEAK_TIME = 21.0f;
		static int MAX_SPEAK_TIMES = 5;
		/// <summary>
		/// Running count of close-together sends. It is reset by RefreshSpeakInfo or by a gap of at
		/// least TWO_TIMES_SPEAK seconds.
		/// </summary>
		int CurSpeakTimes;
		/// <summary>
		/// Seconds spent in the current ban, and seconds since the last send. Both grow in 0.1
		/// steps on 100 ms timer ticks, not from measured clock time.
		/// </summary>
		float CurBanTime;
		float CurTimeAfterLastSpeak;
		bool bCanSpeak = true;
		/// <summary>
		/// Both timers fire every 100 ms on thread-pool threads and add 0.1 to their counter on
		/// each tick.
		/// </summary>
		Timer AfterLastSpeakTimer = new Timer();
		Timer BanTimeTimer = new Timer();

		/// <summary>
		/// Throttle for the subscribe-state re-query on an icon click. The flag is set under
		/// reqSubscribeLocker when a query starts, and reqSubscribeTimer clears it one second
		/// later.
		/// </summary>
		bool bRequestingSubscribe;
		object reqSubscribeLocker = new object();
		Timer reqSubscribeTimer = new Timer();

		public static string sTVViewSubscribeSoure = "TVView";

		private Xml.XmlFunc xmlFunc = null;
		/// <summary>
		/// Whether the user has already confirmed the subscribe-and-gift dialog. It is loaded from
		/// the XML store in the constructor and written back in the finalizer; once it is true,
		/// SubscribeAndGiftSendCmd skips the dialog.
		/// </summary>
		private bool bSubscribeAndGiftSendClicked = false;

		/// <summary>
		/// The popup windows are rebuilt on each show and stored here. CleanState, a change of main
		/// window visibility and state transitions close them only when they are visible.
		/// </summary>
		private BarrageModelWnd BarrageWnd;

		private GiftModelWnd GifgWnd;

		private ResultWnd ResultShowWnd;

		private AccompnayModelWnd accompnayWnd;

		/// <summary>
		/// Singleton实例
		/// </summary>
		public static TVViewModel Instance()
		{
			// Double-checked locking: the outer check avoids taking the lock once the instance
			// exists, and the inner check stops two racing threads from both creating one.
			if (_instance == null)
			{
				lock (LockInstance)
				{
					if (_instance == null)
					{
						_instance = new TVViewModel();
					}
				}
			}
			return _instance;
		}

		/// <summary>
		/// The private constructor keeps Instance() the only way to obtain the model.
		/// </summary>
		private TVViewModel()
		{

			// Clears the icon-click records, then hooks the login and subscribe events, and reads
			// the current login state before any channel starts.
			InitializeData();
			InitializeAction();
			InitializeLoginProxy();

			// XmlFunc must exist before ReadSubscribeAndGiftSend, which reads the stored
			// confirmation flag through it.
			xmlFunc = new Xml.XmlFunc();
			ReadSubscribeAndGiftSend();

			_awardLeftTimer.Interval = 1000;
			_awardLeftTimer.Elapsed += _awardLeftTimer_Elapsed;
			AfterLastSpeakTimer.Interval = 100;
			AfterLastSpeakTimer.Elapsed += AfterLastSpeakTimer_Tick;
			BanTimeTimer.Interval = 100;
			BanTimeTimer.Elapsed += BanTimeTimer_Tick;
			// After a subscribe-state query, further icon-click queries are suppressed for this
			// interval.
			reqSubscribeTimer.Interval = 1000 * 1;//过滤1秒
			reqSubscribeTimer.Elapsed += ReqSubscribeTimer_Tick;

			// Hooked on the UI thread because MainWindow belongs to it. Any exception is swallowed
			// so construction still finishes when the main window cannot be reached.
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				try { System.Windows.Application.Current.MainWindow.IsVisibleChanged += MainWindow_IsVisibleChanged; }
				catch { }
			});
		}

		/// <summary>
		/// Persists the subscribe-and-gift confirmation flag when the garbage collector finalizes
		/// the object.
		/// </summary>
		~TVViewModel()
		{
			// 保存本次开启粉丝弹幕互动弹窗设置
			SaveSubscribeAndGiftSend();
		}

		/// <summary>
		/// Any change of main window visibility, whether it is hidden or shown, closes every
		/// visible TV popup. The user reopens them through the TV icon.
		/// </summary>
		private void MainWindow_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				try
				{
					if (BarrageWnd != null && BarrageWnd.IsVisible)
					{
						BarrageWnd.Close();
					}

					if (GifgWnd != null && GifgWnd.IsVisible)
					{
						GifgWnd.Close();
					}

					if (ResultShowWnd != null && ResultShowWnd.IsVisible)
					{
						ResultShowWnd.Close();
					}

					if (accompnayWnd != null && accompnayWnd.IsVisible)
					{
						accompnayWnd.Close();
					}
				}
				catch { }
			});
		}

		/// <summary>
		/// Countdown tick on a thread-pool thread. Remaining time is recomputed from real elapsed
		/// milliseconds rather than decremented, so late or missed ticks do not drift. For example,
		/// with TotalShowTime 59 and 12,400 ms since the baseline, 12,400 / 1000 = 12 and ShowTime
		/// becomes 47.
		/// </summary>
		private void _awardLeftTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				// The countdown already shows zero. The model marks the TV finished, swaps the
				// "new" icon for the reward icon and stops ticking.
				if (ShowTime < 1)
				{
					ShowTime = 0;
					IsFinish = true;

					bNewIconVisible = false;
					bRewardIconVisible = true;

					_awardLeftTimer.Stop();
				}
				else
				{
					ulong tmpShowTime = (Win32.GetTickCount64() - GetRepackTickCount) / 1000;

					ShowTime = TotalShowTime - ((int)tmpShowTime);
					// The elapsed time can overshoot the total, for example after the machine
					// resumes, so any negative result is clamped to 0 and handled the same way as
					// an exact zero.
					if (ShowTime <= 0)
					{
						ShowTime = 0;
						IsFinish = true;
						bNewIconVisible = false;
						bRewardIconVisible = true;

						_awardLeftTimer.Stop();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Called only from the constructor, so the click records are cleared once per process and
		/// not on channel switches.
		/// </summary>
		void InitializeData()
		{
			try
			{
				if (NewIconClickGameID != null)
				{
					NewIconClickGameID.Clear();
				}

				if (RewardIconClickGameID != null)
				{
					RewardIconClickGameID.Clear();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 频道切换
		/// </summary>
		internal void DoStart(long pid, long tid, long sid, bool bLiving)
		{
			// Entry point for a channel switch. It hides the TV control, wipes all state from the
			// previous channel and resets the rate limit. Only when the room is live does it store
			// the new ids and fire three independent async requests: panel, fan badge and
			// join-fans item.
			try
			{
				//获取电视Panel信息
				bTVCtrlVisible = false;

				// Must run before the ids are assigned, because CleanState zeroes lSid, lPid and
				// lTid.
				CleanState();

				IsLiving = bLiving;

				if (bLiving)
				{
					lTid = tid;
					lSid = sid;
					lPid = pid;

					RefreshSpeakInfo();

					ReqTVPanelDataAsync(lTid, lSid, lPid);

					ReqFansScoreUpList(lPid);

					//获取送礼选项信息
					ReqToBeFansCondition(lTid, lSid, lPid);
				}
				else
				{
					RefreshSpeakInfo();
				}
			}
			catch
			{
			}
		}

		public bool IsAnchor()
		{
			return global::MsgBus.CenterInfo.Instance().bAnchorStartLive;
		}

		/// <summary>
		/// Routes a server push by its lUri. Each branch decodes the JCE payload into its own type
		/// and ignores the push when the current user is live as an anchor. Decode errors are
		/// logged through TafLog, and every other exception is swallowed.
		/// </summary>
		internal void DoPush(long lUri, List<byte> vData)
		{
			try
			{
				// Logs every push with lUri cast to SecPackType, including pushes this method does
				// not handle.
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(string.Format("ONTV:Dopush=>{0}", (SecPackType)lUri));
				// All three push ids carry a full OnTVPanel and take the same path as the pull
				// response in OnReqTVPanelDataAction.
				if (lUri == 6295 || lUri == 6300 || lUri == 6294)//电视面板信息
				{
					try
					{
						if (IsAnchor()) { return; }
						JceInputStream stream = new JceInputStream(vData.ToArray());
						OnTVPanel data = new OnTVPanel();
						data.ReadFrom(stream);

						UpdateTVDataWhenGetNewData(data);
					}
					catch (Exception ex)
					{
						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message.ToString(), false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
					}
				}
				else if (lUri == 6297)//电视结束后一段时间发送
				{
					try
					{
						if (IsAnchor()) { return; }

						JceInputStream stream = new JceInputStream(vData.ToArray());
						OnTVEndNotice data = new OnTVEndNotice();
						data.ReadFrom(stream);

						HandleTVEndNotice(data);
					}
					catch (Exception ex)
					{
						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message.ToString(), false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
					}
				}
				else if (lUri == 6296)//电视票发生改变时的推送，票数的tData信息
				{
					try
					{
						if (IsAnchor()) { return; }

						JceInputStream stream = new JceInputStream(vData.ToArray());
						OnTVData newData = new OnTVData();
						newData.ReadFrom(stream);

						if (newData != null)
						{
							// A ticket-change push replaces only tData of the stored panel, on the
							// UI thread. The barrage count is refreshed only when the panel's
							// iAwardMode is 0.
							DispatcherHelper.CheckBeginInvokeOnUI(() =>
							{
								try
								{
									// Before a panel has been accepted, CurTVPanelInfo is an empty
									// OnTVPanel without tInfo, so a data push that arrives first
									// is dropped.
									if (CurTVPanelInfo.tInfo == null ||
										CurTVPanelInfo.tInfo.tSettingInfo == null)
									{
										return;
									}

									CurTVPanelInfo.tInfo.tData = newData;
									if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == 0)
									{
										CurBarrageCount = CurTVPanelInfo.tInfo.tData.iBarrageNum;
									}
								}
								catch { }
							});
						}
					}
					catch (Exception ex)
					{
						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message.ToString(), false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
					}
				}
				else if (lUri == 6232)//粉丝徽章升级的推送
				{
					try
					{
						if (IsAnchor()) { return; }

						JceInputStream stream = new JceInputStream(vData.ToArray());
						BadgeScoreChanged tmpData = new BadgeScoreChanged();
						tmpData.ReadFrom(stream);

						// Applies the badge change only when it belongs to the current anchor; the
						// log line is written after it is handled.
						HandleFansBadgeScoreChangedNotice(tmpData);

						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog("kSecPackFansBadgeScoreChangedNotice Is Arrived In TVViewModel", false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
					}
					catch (Exception ex)
					{
						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message.ToString(), false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
					}
				}
			}
			catch (Exception)
			{

			}
		}
	
		/// <summary>
		/// On a login event this handler refreshes the subscription state, or clears it on logout.
		/// LoginProxy_EventLogin is attached to the same event separately, so both run on each
		/// login notice.
		/// </summary>
		void InitializeAction()
		{
			Zenterix.MessageBus.NetImpl.Impl.loginProxy.EventLogin += (s, e) =>
			{
				try
				{
					if (e.bLogin)
					{
						ReqSubscribeState();
					}
					else
					{
						bIsSubscribe = false;
					}
				}
				catch (Exception)
				{

				}

			};

			//主页关注状态改变
			global::MsgBus.CenterInfo centerInfo = global::MsgBus.CenterInfo.Instance();
			// Any change of subscription elsewhere re-queries the state for the current anchor;
			// the bool argument is not used. ReqSubscribe also raises this event on success, which
			// leads to a follow-up ReqSubscribeState.
			centerInfo.ActUpdateSubscribe += (b) =>
			{
				try
				{
					ReqSubscribeState();
				}
				catch { }
			};
		}

		/// <summary>
		/// Clears ids, join-fans item data, open popups and a running countdown, then resets the
		/// rest through ResetDataWhileLiveInfoNotice. Window closing is queued to the UI thread, so
		/// it may finish after this method returns.
		/// </summary>
		void CleanState()
		{
			try
			{
				lSid = lPid = lTid = 0;
				IToBeFansGiftNum = 0;
				IToBeFansGiftId = 0;

				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					try
					{
						if (BarrageWnd != null && BarrageWnd.IsVisible)
						{
							BarrageWnd.Close();
						}

						if (GifgWnd != null && GifgWnd.IsVisible)
						{
							GifgWnd.Close();
						}

						if (ResultShowWnd != null && ResultShowWnd.IsVisible)
						{
							ResultShowWnd.Close();
						}

						if (accompnayWnd != null && accompnayWnd.IsVisible)
						{
							accompnayWnd.Close();
						}
					}
					catch { }
				});

				// The countdown fields are zeroed here only when the timer is running;
				// ResetDataWhileLiveInfoNotice zeroes them again in every case.
				if (_awardLeftTimer.Enabled)
				{
					_awardLeftTimer.Stop();
					ShowTime = 0;
					TotalShowTime = 0;
					GetRepackTickCount = 0;
				}
				ResetDataWhileLiveInfoNotice();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 当收到最新直播数据时重置TV,此推送会大量收到，非有效数据包，不可使用，请拿唯一id值进行判断
		/// </summary>
		void ResetDataWhileLiveInfoNotice()
		{
			// Hides the TV control and notifies the activity bar, then puts every session and
			// badge field back to its initial value. Setting iTVParticipateMode to 0 also turns
			// the fans logo off and sets bNoSFMode to true.
			try
			{
				bTVCtrlVisible = false;
				NotifyShowActivityButtons();

				CurTvMode = -1;
				ShowTime = 0;
				TotalShowTime = 0;
				GetRepackTickCount = 0;
				CurBarrageCount = 0;

				iBadgeLevel = 0;
				iSFFlag = 0;
				bIsFirstOpenTvPanel = true;
				SonTVTypeIndex = 0;
				FatherTVTypeIndex = 0;
				GiftTypeIndex = 0;
				IsOpenFansBadge = false;
				iTVParticipateMode = 0;
				// Object-valued fields are replaced on the UI thread. Code running right after
				// this method on another thread can still see the old CurTVPanelInfo.
				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					try
					{
						sBadgeName = "";
						CurTVPanelInfo = new OnTVPanel();
						CurTVPriceList = new List<TVPrice>();
					}
					catch { }
				});
			}
			catch (Exception)
			{
			}
		}

		void InitializeLoginProxy()
		{
			// Seeds IsLogin from the proxy's current arguments so the model is correct when login
			// happened before it was built.
			try
			{
				loginProxy.EventLogin += LoginProxy_EventLogin;
				if (loginProxy.LoginArgs != null)
				{
					IsLogin = loginProxy.LoginArgs.bLogin;
				}
			}
			catch (Exception e)
			{
				Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
			}
		}

		/// <summary>
		/// Handles only LOGIN_SUCC and LOGOUT; other notice types are ignored.
		/// </summary>
		private void LoginProxy_EventLogin(object sender, LoginEventArgs e)
		{
			try
			{
				if (e == null)
				{
					return;
				}

				if (e.NoticeType == Zenterix.MessageBus.CmdLogin.LoginNotice.LoginNoticeType.LOGIN_SUCC)
				{
					//登陆成功
					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							IsLogin = true;

							// Badge info is fetched at login only when a TV is showing; otherwise
							// it is fetched on the first icon click.
							if (bTVCtrlVisible)
							{
								ReqCurUserFansInfo(lTid, lSid, lPid, false);
							}

							RefreshSpeakInfo();
						}
						catch { }
					});
				}
				else if (e.NoticeType == Zenterix.MessageBus.CmdLogin.LoginNotice.LoginNoticeType.LOGOUT)
				{
					//退出
					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						// Logout clears the badge fields and re-arms bIsFirstOpenTvPanel, so the
						// next icon click fetches the new user's fan info before opening a popup.
						IsLogin = false;

						iBadgeLevel = 0;
						sBadgeName = "";
						iSFFlag = 0;
						bIsFirstOpenTvPanel = true;

					});
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 异步 请求电视Panel数据
		/// </summary>
		void ReqTVPanelDataAsync(long tid, long sid, long pid)
		{
			// Asks the revenue service for the anchor's current TV panel. With pid 0 nothing is
			// sent. The response arrives asynchronously in OnReqTVPanelDataAction.
			try
			{
				if (pid == 0)
				{
					return;
				}

				OnTVUserReq req = new OnTVUserReq();
				req.tUserId = global::MsgBus.CenterInfo.Instance().UserId(false);
				req.lPid = pid;
				req.lTid = tid;
				req.lSid = sid;
				req.iSupportFlag &= (int)OnTVSupportFlag.eSupportFlag_NoSF;

				Zenterix.MessageBus.CmdNet.TafReq cmdNet = new Zenterix.MessageBus.CmdNet.TafReq();
				cmdNet.Pack = WupHelper.MakeupPacket<OnTVUserReq>(req, "revenueui", "getOnTVPanel");
				cmdNet.act += OnReqTVPanelDataAction;
				cmdNet.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.Tag_Async; ;
				Zenterix.MessageBus.NetImpl.Impl.NetRequest(cmdNet);

				Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog("TVViewModel OnTVUserReq Is Sended_", false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
			}
			catch (Exception exp)
			{
				Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(exp.Message.ToString(), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
			}
		}

		/// <summary>
		/// OnTVPanel回调处理
		/// </summary>
		/// <param name="pack"></param>
		private void OnReqTVPanelDataAction(UniPacket pack)
		{
			// Pull-response handler. A null packet or an undecodable response is logged and
			// ignored; otherwise the panel goes through the same update as a push, and the state
			// and participation settings are logged.
			try
			{
				if (pack == null)
				{
					Zenterix.MessageBus.CmdLog.TafLog notRspCmdLog = new Zenterix.MessageBus.CmdLog.TafLog("OnReqTVPanelDataAction Pack Is Null", true);
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(notRspCmdLog);
					return;
				}
				var rspp = WupHelper.PacketToResp<OnTVPanel>(pack);
				if (rspp == null)
				{
					Zenterix.MessageBus.CmdLog.TafLog emptyRspCmdLog = new Zenterix.MessageBus.CmdLog.TafLog("OnReqTVPanelDataAction Rsp Is Null", true);
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(emptyRspCmdLog);
					return;
				}


				UpdateTVDataWhenGetNewData(rspp);

				Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(
					string.Format(
					"ZENTERIX.OnTVPanel iState={0},tInfo.tSettingInfo.iPartic={1},tInfo.tSettingInfo.iPartic2={2}",
					rspp.iState, rspp.tInfo?.tSettingInfo?.iPartic, rspp.tInfo?.tSettingInfo?.iPartic2), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Central state update for pulled and pushed panels. It rejects unknown award modes, hides
		/// everything for an ended TV, and otherwise stores the panel and shows the control. It
		/// then branches on iState to set icons, the barrage count, the countdown and which popup
		/// is open.
		/// </summary>
		void UpdateTVDataWhenGetNewData(OnTVPanel rsp)
		{
			try
			{
				// Without tInfo or tSettingInfo the mode is null. Such a panel passes the filter
				// and is still judged by iState.
				EOnTVAwardMode? mode = (EOnTVAwardMode?)rsp.tInfo?.tSettingInfo?.iAwardMode;

				if (mode != null &&
					mode != EOnTVAwardMode.ETV_AWARD_MODE_ACCOMPANY &&
					mode != EOnTVAwardMode.ETV_AWARD_MODE_AUTO &&
					mode != EOnTVAwardMode.ETV_AWARD_MODE_BARRAGE &&
					mode != EOnTVAwardMode.ETV_AWARD_MODE_SENTITEM)
				{
					return;
				}

				// An ended TV hides the control directly on the calling thread and keeps the
				// stored panel unchanged.
				if (rsp.iState == (int)EOnTVState.ETV_STATE_END)//电视已结束
				{
					bTVCtrlVisible = false;
					NotifyShowActivityButtons();

					return;
				}

				// The panel is stored in a UI-thread action queued before the state branches' own
				// actions. Those later actions therefore read the new CurTVPanelInfo.
				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					try
					{
						bTVCtrlVisible = true;
						NotifyShowActivityButtons();
						CurTVPanelInfo = rsp;
						// Copying iPartic2 through the property also updates the fans logo and
						// bNoSFMode.
						iTVParticipateMode = CurTVPanelInfo.tInfo.tSettingInfo.iPartic2;
						CurTVPriceList = CurTVPanelInfo.tInfo.tSettingInfo.vTVPrice;
					}
					catch { }
				});

				// Result state. The reward icon appears unless the user already clicked it for
				// this tAward.lOnTVId. Any visible entry popup is closed and replaced by the
				// result window.
				if (rsp.iState == (int)EOnTVState.ETV_STATE_RESULT)//电视结果公示阶段
				{
					if (rsp.tAward == null)
					{
						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog("TVViewModel ETV_STATE_RESULT Without tAwardInfo", false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
						return;
					}

					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							IsFinish = true;
							bNewIconVisible = false;

							if (RewardIconClickGameID.ContainsKey(rsp.tAward.lOnTVId))
							{
								bRewardIconVisible = false;
							}
							else
							{
								bRewardIconVisible = true;
							}


							//当前是电视弹幕模式并且提示窗体还显示的状态则关闭应该显示简化版本的

							if (BarrageWnd != null && BarrageWnd.IsVisible)
							{
								BarrageWnd.Close();
								ShowResultWnd();
							}

							if (GifgWnd != null && GifgWnd.IsVisible)
							{
								GifgWnd.Close();
								ShowResultWnd();
							}

							if (accompnayWnd != null && accompnayWnd.IsVisible)
							{
								accompnayWnd.Close();
								ShowResultWnd();
							}
						}
						catch { }
					});
				}
				else if (rsp.iState == (int)EOnTVState.ETV_STATE_RUNNING)//电视进行中
				{
					// Running state. The reward icon is hidden, the "new" icon shows unless
					// already clicked for this lOnTVId, and sending is disabled.
					if (rsp.tInfo == null)
					{
						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog("TVViewModel ETV_STATE_RESULT Without tInfo", false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
						return;
					}

					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							IsFinish = false;
							bRewardIconVisible = false;

							if (NewIconClickGameID.ContainsKey(rsp.tInfo.lOnTVId))
							{
								bNewIconVisible = false;
							}
							else
							{
								bNewIconVisible = true;
							}

							CurTvMode = rsp.tInfo.tSettingInfo.iAwardMode;
							if (CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_BARRAGE)
							{
								CurBarrageCount = rsp.tInfo.tData.iBarrageNum;
							}

							IsCanSendBarrage = false;
						}
						catch { }
					});
				}
				else if (rsp.iState == (int)EOnTVState.ETV_STATE_START)//电视就绪
				{
					// Start state. The join-fans item is re-requested because a new TV may have
					// begun.
					if (rsp.tInfo == null)
					{
						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog("TVViewModel ETV_STATE_RESULT Without tInfo", false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
						return;
					}

					//获取送礼选项信息
					ReqToBeFansCondition(lTid, lSid, lPid);

					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							IsFinish = false;//未开始
							bRewardIconVisible = false;

							if (NewIconClickGameID.ContainsKey(rsp.tInfo.lOnTVId))
							{
								bNewIconVisible = false;
							}
							else
							{
								bNewIconVisible = true;
							}

							// A result window still open from the previous TV is swapped for the
							// entry popup that matches the new award mode. The mode is read from
							// CurTVPanelInfo, which the earlier queued action has already
							// replaced.
							if (ResultShowWnd != null && ResultShowWnd.IsVisible)
							{
								ResultShowWnd.Close();

								if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_AUTO ||
									CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_BARRAGE)
								{
									if (BarrageWnd == null || !BarrageWnd.IsVisible)
									{
										ShowBarrageModelWnd();
									}
								}
								else if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_SENTITEM)
								{
									if (GifgWnd == null || !GifgWnd.IsVisible)
									{
										ShowGiftModelWnd();
									}
								}
							}

							IsCanSendBarrage = true;
							CurTvMode = rsp.tInfo.tSettingInfo.iAwardMode;
							if (CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_BARRAGE)
							{
								CurBarrageCount = rsp.tInfo.tData.iBarrageNum;
							}
							else if (CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_AUTO ||
								CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_SENTITEM ||
								CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_ACCOMPANY)
							{
								// One second is taken off the server's remaining time. For
								// example, iLeftTime 60 gives ShowTime and TotalShowTime 59. The
								// baseline tick is taken now, and a running timer is stopped and
								// started again.
								ShowTime = rsp.tInfo.tData.iLeftTime - 1;
								TotalShowTime = rsp.tInfo.tData.iLeftTime - 1;
								GetRepackTickCount = Win32.GetTickCount64();
								if (_awardLeftTimer.Enabled)
								{
									_awardLeftTimer.Stop();
								}
								_awardLeftTimer.Start();
							}
						}
						catch { }
					});
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Asks the live service for the anchor's fan score list, sent with a new empty UserId. The
		/// response only sets IsOpenFansBadge, to true for any badge name other than the empty
		/// string, and logs the item count.
		/// </summary>
		public void ReqFansScoreUpList(long pid)
		{
			try
			{
				FansScoreUpReq req = new FansScoreUpReq();
				req.tUserId = new UserId();
				req.lPid = pid;

				Zenterix.MessageBus.CmdNet.TafReq cmdNet = new Zenterix.MessageBus.CmdNet.TafReq();
				cmdNet.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.Tag_Async;
				cmdNet.Pack = WupHelper.MakeupPacket<FansScoreUpReq>(req, "liveui", "getFansScoreUpList");
				cmdNet.act += (obj) =>
				{
					try
					{
						UniPacket pack = obj as UniPacket;
						if (pack == null)
						{
							return;
						}


						FansScoreUpRsp rsp = WupHelper.PacketToResp<FansScoreUpRsp>(pack);
						if (rsp == null)
						{
							return;
						}

						//开通了粉丝团
						try
						{
							if (rsp.sBadgeName != "")
							{
								IsOpenFansBadge = true;
							}
							else
							{
								IsOpenFansBadge = false;
							}
						}
						catch { }

						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(
							string.Format("ZENTERIX.FansScoreUpRsp lPid={0},sBadgeName={1},vFansSupportList.Count={2}", rsp.lPid, rsp.sBadgeName, rsp.vItem == null ? 0 : rsp.vItem.Count), false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
					}
					catch (Exception)
					{
					}
				};

				Zenterix.MessageBus.NetImpl.Impl.NetRequest(cmdNet);

				Zenterix.MessageBus.CmdLog.TafLog cmdLog_Req = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("ZENTERIX.FansScoreUpList lPid={0}", req.lPid), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog_Req);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Fetches the current user's badge level, name and super-fan flag for this anchor. It does
		/// nothing when logged out or when pid is 0. On reply it clears bIsFirstOpenTvPanel, and
		/// when the call came from an icon click it then opens the popup, so the popup sees fresh
		/// badge data.
		/// </summary>
		public void ReqCurUserFansInfo(long tid, long sid, long pid, bool isTVCtrlClick)//isTVCtrlClick 是电视按钮点击
		{
			try
			{
				if (_isLogin == false)
				{
					//如果没有登录，则不请求，默认用户当前为非粉丝
					return;
				}

				if (pid == 0)
				{
					return;
				}

				OnTVUserReq userReq = new OnTVUserReq();
				userReq.tUserId = global::MsgBus.CenterInfo.Instance().UserId(false);
				userReq.lPid = pid;
				userReq.lTid = tid;
				userReq.lSid = sid;
				userReq.iSupportFlag &= (int)OnTVSupportFlag.eSupportFlag_NoSF;

				Zenterix.MessageBus.CmdNet.TafReq cmdNet = new Zenterix.MessageBus.CmdNet.TafReq();
				cmdNet.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.Tag_Async;
				cmdNet.Pack = WupHelper.MakeupPacket<OnTVUserReq>(userReq, "revenueui", "getOnTVUserInfo");
				cmdNet.act += (obj) =>
				{
					UniPacket pack = obj as UniPacket;
					if (pack == null)
					{
						return;
					}


					OnTVUserInfoRsp rsp = WupHelper.PacketToResp<OnTVUserInfoRsp>(pack);
					if (rsp == null)
					{
						return;
					}

					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							iBadgeLevel = rsp.iFansLevel;
							sBadgeName = rsp.sBadgeName;
							iSFFlag = rsp.iSFFlag;
							bIsFirstOpenTvPanel = false;

							if (isTVCtrlClick)
							{
								OpenTvPanel();
							}
						}
						catch { }
					});
				};
				Zenterix.MessageBus.NetImpl.Impl.NetRequest(cmdNet);

				Zenterix.MessageBus.CmdLog.TafLog Cmdlog = new Zenterix.MessageBus.CmdLog.TafLog(
					string.Format("ReqCurUserFansInfo In TVViewModel"), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(Cmdlog);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Queries whether the logged-in user follows the anchor. It returns silently when there is
		/// no anchor or no login args, and sets the flag to false when logged out.
		/// </summary>
		public void ReqSubscribeState()
		{
			if (lPid == 0 || loginProxy == null || loginProxy.LoginArgs == null)
			{
				return;
			}

			if (!loginProxy.LoginArgs.bLogin)
			{
				bIsSubscribe = false;
				return;
			}

			GetRelationReq req = new GetRelationReq();
			req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
			req.lUid = lPid;
			Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
			tafReq.Pack = WupHelper.MakeupPacket<GetRelationReq>(req, "huyauserui", "getRelation");
			tafReq.act += (UniPacket obj) =>
			{
				GetRelationRsp rsp = WupHelper.PacketToResp<GetRelationRsp>(obj);
				if (rsp == null)
				{
					return;
				}

				// Only bit 0 of iRelation means "subscribed". For example, iRelation 3 gives 1
				// (subscribed) and 2 gives 0 (not subscribed).
				int iRelation = rsp.tItem.iRelation & 1;
				bIsSubscribe = iRelation == 1 ? true : false;

				Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(
					string.Format("ZENTERIX.GetRelationRsp iRelation={0}", rsp.tItem.iRelation), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
			};

			Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

			Zenterix.MessageBus.CmdLog.TafLog cmdLog_Req = new Zenterix.MessageBus.CmdLog.TafLog(
				string.Format("ZENTERIX.GetRelationReq tId.lUid={0},lUid={1}", req.tId.lUid, req.lUid), false);
			Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog_Req);
		}

		/// <summary>
		/// Sends addSubscribe with iOp 1 for the current anchor. With bIsGiftSend true, a
		/// successful subscription goes straight on to GiftSendCmd, which repeats its own checks;
		/// otherwise a success toast is shown.
		/// </summary>
		public void ReqSubscribe(bool bIsGiftSend = false)
		{
			//请求订阅主播
			try
			{
				if
				(lPid == 0 || loginProxy == null)
				{
					return;
				}

				ModRelationReq req = new ModRelationReq();
				req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
				req.lUid = lPid;
				req.iOp = 1;

				Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
				tafReq.Pack = WupHelper.MakeupPacket<ModRelationReq>(req, "huyauserui", "addSubscribe");
				tafReq.act += (UniPacket obj) =>
				{
					ModRelationRsp rsp = WupHelper.PacketToResp<ModRelationRsp>(obj);
					if (rsp == null)
					{
						return;
					}

					Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(
						string.Format("ZENTERIX.ModRelationRsp sMessage={0}", rsp.sMessage), false);
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);

					// Success is judged by an empty sMessage. A non-empty message is shown to the
					// user as the error text.
					bIsSubscribe = rsp.sMessage.Length == 0 ? true : false;
					if (bIsSubscribe)
					{
						// Broadcasts the change to other views; this model's own
						// ActUpdateSubscribe handler then re-queries the state.
						global::MsgBus.CenterInfo.Instance().ActUpdateSubscribe?.Invoke(true);

						if (bIsGiftSend)
						{
							//触发赠送礼物
							GiftSendCmd.Execute(null);
						}
						else
						{

							DispatcherHelper.CheckBeginInvokeOnUI(() =>
							{
								try
								{
									ToastWnd toastWnd = new ToastWnd();
									toastWnd.ShowToastWindow("订阅成功！");
								}
								catch { }
							});

						}
					}
					else
					{
						DispatcherHelper.CheckBeginInvokeOnUI(() =>
						{
							try
							{
								string errorMsg;
								if (!string.IsNullOrEmpty(rsp.sMessage))
								{
									errorMsg = rsp.sMessage;
								}
								else
								{
									errorMsg = "订阅失败！";
								}

								TipWnd tipWnd = new TipWnd();
								tipWnd.ShowWnd(errorMsg);
							}
							catch { }
						});
					}
				};

				Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

				Zenterix.MessageBus.CmdLog.TafLog cmdLog_Req = new Zenterix.MessageBus.CmdLog.TafLog(
					string.Format("ZENTERIX.ModRelationReq tId.lUid={0},lUid={1},iOp={2}",
					req.tId.lUid, req.lUid, req.iOp), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog_Req);
			}
			catch (Exception exp)
			{
				Zenterix.Utility.DebugInfo.DebugView.WriteLine(exp.Message);
			}
		}

		/// <summary>
		/// Applies a pushed badge change only when lBadgeId equals the current anchor id. iSFFlag
		/// keeps its old value when the push carries no super-fan info.
		/// </summary>
		private void HandleFansBadgeScoreChangedNotice(BadgeScoreChanged ChangeInfo)
		{
			try
			{
				if (ChangeInfo == null)
				{
					return;
				}

				if (ChangeInfo.tBadgeInfo.lBadgeId == lPid)
				{
					iBadgeLevel = ChangeInfo.tBadgeInfo.iBadgeLevel;
					sBadgeName = ChangeInfo.tBadgeInfo.sBadgeName;
					if (ChangeInfo.tBadgeInfo.tSuperFansInfo != null)
					{
						iSFFlag = ChangeInfo.tBadgeInfo.tSuperFansInfo.iSFFlag;
					}
				}
			}
			catch (Exception e)
			{
				Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), true);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
			}
		}

		//TV角标Icon点击命令
		private RelayCommand _tVIconClickCmd = null;
		///<summary>
		///TV角标Icon点击命令
		///</summary>
		public RelayCommand TVIconClickCmd
		{
			get
			{
				// Created on first access and reused. Clicking the TV icon hides the more-activity
				// window and requires login, which is requested when missing. It records the icon
				// as clicked for this TV, refreshes the subscription state when needed, and then
				// opens the matching popup.
				return _tVIconClickCmd ?? (_tVIconClickCmd = new RelayCommand(() =>
				{
					try
					{
						Zenterix.MessageBus.CmdWatchView.HideMoreActivityWnd hideMoreActivityWnd = new Zenterix.MessageBus.CmdWatchView.HideMoreActivityWnd();
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(hideMoreActivityWnd);

						if (loginProxy.LoginArgs.bLogin == false)
						{
							//未登录，则提醒用户需要登录
							Zenterix.MessageBus.CmdLogin.ReqLoginWnd cmdLogin = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
							Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLogin);

							return;
						}

						if (bNewIconVisible)
						{
							bNewIconVisible = false;
							// The click is recorded by lOnTVId, so a later push for the same TV
							// does not bring the icon back.
							if (!NewIconClickGameID.ContainsKey(CurTVPanelInfo.tInfo.lOnTVId))
							{
								NewIconClickGameID.Add(CurTVPanelInfo.tInfo.lOnTVId, 1);
							}
						}

						if (bRewardIconVisible)
						{
							bRewardIconVisible = false;
							if (!RewardIconClickGameID.ContainsKey(CurTVPanelInfo.tAward.lOnTVId))
							{
								RewardIconClickGameID.Add(CurTVPanelInfo.tAward.lOnTVId, 1);
							}
						}

						#region 为保证状态同步重新请求一次是否订阅

						// When iPartic2 is 2 the subscription state is re-queried at most once per
						// second. The flag is checked without the lock and set inside it, and the
						// timer clears it again.
						if
						(
							CurTVPanelInfo.tInfo.tSettingInfo.iPartic2 == 2 &&
							!bRequestingSubscribe
						)
						{
							lock (reqSubscribeLocker)
							{
								bRequestingSubscribe = true;
							}
							ReqSubscribeState();

							if (reqSubscribeTimer.Enabled)
							{
								reqSubscribeTimer.Stop();
							}
							reqSubscribeTimer.Start();
						}
						#endregion

						//如果是第一次请求，则拉去个人信息
						if (bIsFirstOpenTvPanel)
						{
							ReqCurUserFansInfo(lTid, lSid, lPid, true);
						}
						else
						{

							OpenTvPanel();
						}
					}
					catch (Exception)
					{
					}
				}));
			}
		}

		/// <summary>
		/// Chooses the popup for the current state and mode. In start state AUTO and BARRAGE get
		/// the barrage window, SENTITEM the gift window and ACCOMPANY the companion window. In
		/// running state only BARRAGE reopens its window, and in result state the result window
		/// opens. A popup that is already visible is not created again.
		/// </summary>
		void OpenTvPanel()
		{
			try
			{
				if (CurTVPanelInfo.iState == (int)EOnTVState.ETV_STATE_START)//电视就绪（弹幕模式时是开始等待发送弹幕）
				{
					if (
						CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_AUTO ||
						CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_BARRAGE)
					{
						//如果当前没有撰写电视数据的界面则显示
						if (BarrageWnd == null || !BarrageWnd.IsVisible)
						{
							ShowBarrageModelWnd();
						}
					}
					else if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_SENTITEM)
					{
						//如果当前没有撰写电视数据的界面则显示
						if (GifgWnd == null || !GifgWnd.IsVisible)
						{
							ShowGiftModelWnd();
						}
					}
					else if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_ACCOMPANY)
					{
						//如果当前没有撰写电视数据的界面则显示
						if (accompnayWnd == null || !accompnayWnd.IsVisible)
						{
							ShowAccomanyOrderWnd();
						}
					}
				}
				else if (CurTVPanelInfo.iState == (int)EOnTVState.ETV_STATE_RUNNING)//电视进行中（弹幕模式时是可以发送弹幕）
				{
					if (CurTVPanelInfo.tInfo.tSettingInfo.iAwardMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_BARRAGE)
					{
						//如果当前没有撰写电视数据的界面则显示
						if (BarrageWnd == null || !BarrageWnd.IsVisible)
						{
							ShowBarrageModelWnd();
						}
					}
				}
				else if (CurTVPanelInfo.iState == (int)EOnTVState.ETV_STATE_RESULT)//电视已经出结果了
				{
					if (ResultShowWnd == null || !ResultShowWnd.IsVisible)
					{
						ShowResultWnd();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		//电视票种类选择命令
		private RelayCommand<object> _TVTypeChoseCmd = null;
		///<summary>
		///电视票种类选择命令
		///</summary>
		public RelayCommand<object> TVTypeChoseCmd
		{
			get
			{
				// Accepts an index from 0 to 8 and derives the first-level option from it: 0 maps
				// to 0, 1–5 map to 1, and 6–8 map to 2. For example, index 7 gives SonTVTypeIndex
				// 7 and FatherTVTypeIndex 2. A value that Convert.ToInt32 cannot parse throws and
				// is swallowed.
				return _TVTypeChoseCmd ?? (_TVTypeChoseCmd = new RelayCommand<object>((obj) =>
				{
					try
					{
						int index = System.Convert.ToInt32(obj);

						if (index < 0 || index > 8)
						{
							return;
						}

						try
						{
							SonTVTypeIndex = index;//选择第几个二级选项

							//选择索引对应的一级选项
							if (SonTVTypeIndex > 5)
							{
								FatherTVTypeIndex = 2;
							}
							else if (SonTVTypeIndex > 0)
							{
								FatherTVTypeIndex = 1;
							}
							else
							{
								FatherTVTypeIndex = 0;
							}
						}
						catch { }
					}
					catch (Exception)
					{
					}
				}));
			}
		}

		//电视选套餐命令
		private RelayCommand<object> _giftTypeChoseCmd = null;
		///<summary>
		///电视选套餐命令
		///</summary>
		public RelayCommand<object> GiftTypeChoseCmd
		{
			get
			{
				// Same 0–8 range check. The chosen index is later matched against iTVColor in the
				// panel's vPack list, not used as a list position.
				return _giftTypeChoseCmd ?? (_giftTypeChoseCmd = new RelayCommand<object>((obj) =>
				{
					try
					{
						int index = System.Convert.ToInt32(obj);

						if (index < 0 || index > 8)
						{
							return;
						}

						GiftTypeIndex = index;//选择礼物
					}
					catch (Exception)
					{
					}
				}));
			}
		}

		/// <summary>
		/// A new window is created on every call, owned by the video play window so it stays above
		/// it.
		/// </summary>
		void ShowBarrageModelWnd()
		{
			try
			{
				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					try
					{
						BarrageWnd = new BarrageModelWnd();
						BarrageWnd.Owner = GetVideoPlayWindow();
						BarrageWnd.Show();
					}
					catch { }
				});
			}
			catch (Exception)
			{
			}
		}

		void ShowGiftModelWnd()
		{
			try
			{
				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					try
					{
						GifgWnd = new GiftModelWnd();
						GifgWnd.Owner = GetVideoPlayWindow();
						GifgWnd.Show();
					}
					catch { }
				});


			}
			catch (Exception)
			{
			}
		}

		void ShowResultWnd()
		{
			try
			{
				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					try
					{
						ResultShowWnd = new ResultWnd();
						ResultShowWnd.Owner = GetVideoPlayWindow();
						ResultShowWnd.Show();
					}
					catch { }
				});
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Acts only when the end notice names the stored TV, by either its award id or its info
		/// id. It resets the session state, hides the control and closes a visible result window.
		/// </summary>
		void HandleTVEndNotice(OnTVEndNotice data)
		{
			try
			{
				if (data == null)
				{
					return;
				}

				//只有是电视结束通知里的对应电视才处理
				if (
					data.lOnTVId == CurTVPanelInfo.tAward?.lOnTVId ||
					data.lOnTVId == CurTVPanelInfo.tInfo.lOnTVId)
				{
					ResetDataWhileLiveInfoNotice();
					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							bTVCtrlVisible = false;

							NotifyShowActivityButtons();
							if (ResultShowWnd != null && ResultShowWnd.IsVisible)
							{
								ResultShowWnd.Close();
							}
						}
						catch { }
					});
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clears the rate limit to its initial state. It is called on each channel start, at login
		/// and when a ban expires.
		/// </summary>
		void RefreshSpeakInfo()
		{
			try
			{
				bCanSpeak = true;
				CurSpeakTimes = 0;
				CurBanTime = 0.0f;
				CurTimeAfterLastSpeak = 0.0f;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns true when a barrage may go out and records the send. Example: after a reset,
		/// five sends each less than 10 s apart bring CurSpeakTimes to 5. The fifth send is still
		/// allowed but starts the ban, and the sixth returns false. A gap of 10 s or more resets
		/// the count to 1.
		/// </summary>
		bool IfCanSpeakOfFrequently()
		{
			try
			{
				if (bCanSpeak == true)
				{
					if (CurTimeAfterLastSpeak >= TWO_TIMES_SPEAK)
					{
						CurSpeakTimes = 1;
					}
					else
					{
						++CurSpeakTimes;
						if (CurSpeakTimes >= MAX_SPEAK_TIMES)
						{
							bCanSpeak = false;
							CurBanTime = 0.0f;
							if (BanTimeTimer != null)
							{
								BanTimeTimer.Start();
							}
						}
					}

					// Every allowed send restarts the since-last-send measurement from zero.
					CurTimeAfterLastSpeak = 0.0f;
					if (AfterLastSpeakTimer != null)
					{
						AfterLastSpeakTimer.Start();
					}
					return true;
				}
			}
			catch (Exception)
			{

			}
			return false;
		}

		/// <summary>
		/// Ends the ban once more than 21 s have accumulated, about 211 ticks of 0.1 s.
		/// RefreshSpeakInfo then resets the count and re-allows sending.
		/// </summary>
		void BanTimeTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				CurBanTime += 0.1f;
				if (CurBanTime > BAN_SPEAK_TIME)
				{
					RefreshSpeakInfo();
					BanTimeTimer.Stop();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Stops counting once past the 10 s window. The value stays above it, so the next send
		/// resets the count instead of incrementing it.
		/// </summary>
		void AfterLastSpeakTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				CurTimeAfterLastSpeak += 0.1f;
				if (CurTimeAfterLastSpeak > TWO_TIMES_SPEAK)
				{
					AfterLastSpeakTimer.Stop();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Fires once, one second after a subscribe-state query, and re-opens the throttle.
		/// </summary>
		void ReqSubscribeTimer_Tick(object sender, ElapsedEventArgs e)
		{
			reqSubscribeTimer.Stop();

			lock (reqSubscribeLocker)
			{
				bRequestingSubscribe = false;
			}
		}

		//发送电视投票
		private RelayCommand _barrageSendCmd = null;
		///<summary>
		///投递电视票命令
		///</summary>
		public RelayCommand BarrageSendCmd
		{
			get
			{
				// Checks run in this order: login and panel state, the fan-badge threshold when
				// iTVParticipateMode is 1, the super-fan threshold when it is 3, non-empty
				// content, and the local rate limit. Only then is the paid barrage sent, priced
				// from CurTVPriceList[FatherTVTypeIndex].
				return _barrageSendCmd ?? (_barrageSendCmd = new RelayCommand(() =>
				{
					try
					{
						if (!CheckLoginState())
						{
							return;
						}

						/// 电视是否开启了只有拥有本房间某个等级的徽章才能参与
						if (iTVParticipateMode == 1 && iBadgeLevel < CurTVPriceList[FatherTVTypeIndex].iFreeFansLevel && iSFFlag <= 0)
						{
							FansTipWnd tipWnd = new FansTipWnd(lPid, CurTVPriceList[FatherTVTypeIndex].iFreeFansLevel, sBadgeName);
							tipWnd.ShowWnd();
							return;
						}

						/// 电视是否开启了只有拥有本房间某个等级的超级徽章才能参与
						if (iTVParticipateMode == 3 && iSFFlag < CurTVPriceList[FatherTVTypeIndex].iFreeSFansLevel)
						{
							// For example, an iFreeSFansLevel of 2 shows the tip with level 1 and
							// the flag set, while 3 shows level 3 with the flag cleared.
							bool bAtkLevel = CurTVPriceList[FatherTVTypeIndex].iFreeSFansLevel == 2 ? true : false;
							int iAtkLevel = bAtkLevel ? 1 : CurTVPriceList[FatherTVTypeIndex].iFreeSFansLevel;
							SuperFansTipWnd tipWnd = new SuperFansTipWnd(lPid, iAtkLevel, sBadgeName,bAtkLevel);
							tipWnd.ShowWnd();
							return;
						}

						if (sContent == null)
						{
							sContent = "";
						}

						// Only plain spaces are removed before the length check, so content made
						// of tabs or line breaks still counts as non-empty.
						if (sContent.Replace(" ", "").Length == 0)
						{
							TipWnd tipWnd = new TipWnd();
							tipWnd.ShowWnd("不能发送空消息！");
							return;
						}

						if (!IfCanSpeakOfFrequently())
						{
							// Remaining ban seconds for the toast, rounded down after adding one.
							// For example, CurBanTime 5.3 gives (int)(21 − 5.3 + 1) = 16.
							int iTipSec = (int)(BAN_SPEAK_TIME - CurBanTime + 1);
							string tipWords = "说得太快啦，休息" + iTipSec + "秒吧~";
							ToastWnd toastWnd = new ToastWnd();
							toastWnd.ShowToastWindow(tipWords);
							return;
						}

						SendOnTVBarrageReq req = new SendOnTVBarrageReq();
						req.tUserId = global::MsgBus.CenterInfo.Instance().UserId(false);
						req.lPid = lPid;
						req.lSid = lSid;
						req.lTid = lTid;
						req.lOnTVId = CurTVPanelInfo.tInfo.lOnTVId;
						req.tBarrage = new OnTVBarrage();
						req.tBarrage.lUid = loginProxy.LoginArgs.lUid;
						req.tBarrage.sContent = sContent;
						req.tBarrage.iTVType = FatherTVTypeIndex;
						req.tBarrage.iTVColor = SonTVTypeIndex;
						req.lPrice = CurTVPriceList[FatherTVTypeIndex].iPrice;

						Zenterix.MessageBus.CmdNet.TafReq cmdNet = new Zenterix.MessageBus.CmdNet.TafReq();
						cmdNet.Pack = WupHelper.MakeupPacket<SendOnTVBarrageReq>(req, "revenueui", "sendOnTVBarrage");
						cmdNet.act += SendBarrageRspDeal;
						cmdNet.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.Tag_Async;
						Zenterix.MessageBus.NetImpl.Impl.NetRequest(cmdNet);

						//每次份发弹幕后清除弹幕数据
						sContent = "";

						Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog("ZENTERIX.SendOnTVBarrageReq", false);
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
					}
					catch (Exception)
					{
					}
				}));
			}
		}

		/// <summary>
		/// Turns the barrage reply into user feedback. Success shows a toast only in BARRAGE or
		/// AUTO mode, a low balance offers the recharge dialog, and other known codes and any
		/// unknown code show a tip window with matching text.
		/// </summary>
		private void SendBarrageRspDeal(UniPacket pack)
		{
			try
			{
				if (pack == null)
				{
					return;
				}

				var rspp = WupHelper.PacketToResp<SendOnTVBarrageRsp>(pack);
				if (rspp == null)
				{
					return;
				}

				bool bShowTipInfo = false;
				string errorText = "";

				if (rspp.iRet == 0)
				{
					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							if (CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_BARRAGE)
							{
								string text = "弹幕已收到~\r稍后将公布幸运观众！";
								ToastWnd toastWnd = new ToastWnd();
								toastWnd.ShowToastWindow(text);
							}
							else if (CurTvMode == (int)EOnTVAwardMode.ETV_AWARD_MODE_AUTO)
							{
								string text = "弹幕已收到~\r稍后将公布幸运观众！";
								ToastWnd toastWnd = new ToastWnd();
								toastWnd.ShowToastWindow(text);
							}
						}
						catch (Exception)
						{
						}
					});
				}
				else if (rspp.iRet == (int)ESendPropRetValue.ACCOUNT_BEAN_NOT_ENOUGH)
				{
					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							BeanNotEnough wnd = new BeanNotEnough() { Owner = GetVideoPlayWindow() };
							bool? result = wnd.ShowDialog();
							if (result.HasValue && result.Value == true)
							{
								if (result == true)
								{
									GoRecharge();
								}
							}
						}
						catch { }
					});
				}
				else if (rspp.iRet == (int)ESendPropRetValue.OVER_MAX_LEN)
				{
					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							string text = "最多发10条弹幕~";
							ToastWnd toastWnd = new ToastWnd();
							toastWnd.ShowToastWindow(text);
						}
						catch { }
					});
				}
				else if (rspp.iRet == (int)ESendPropRetValue.DISABLE_TALK)
				{
					bShowTipInfo = true;
					errorText = "您已被禁言，无法发送电视弹幕";
				}
				else if (rspp.iRet == (int)ESendPropRetValue.SEND_FREQUENTLY)
				{
					bShowTipInfo = true;
					errorText = "您发送频率太快，请稍后发送！";
				}
				else
				{
					bShowTipInfo = true;
					errorText = "购票出现未知错误，请联系客服人员！";
				}

				if (bShowTipInfo)
				{
					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							TipWnd tipWnd = new TipWnd();
							tipWnd.ShowWnd(errorText);
						}
						catch { }
					});
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Gate shared by the send commands. It requires login args, IsLogin, a panel in start
		/// state, a non-zero anchor and a user who is not the anchor. It shows the matching prompt
		/// or window for each failure and returns true only when every check passes.
		/// </summary>
		private bool CheckLoginState()
		{
			if (loginProxy == null || loginProxy.LoginArgs == null)
			{
				Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog("LoginProxy Is Exception", true);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
				Zenterix.Utility.DebugInfo.DebugView.WriteLine("LoginProxy Is Exception");
				return false;
			}

			if (!Instance().IsLogin)
			{
				Zenterix.MessageBus.CmdLogin.ReqLoginWnd cmdLogin = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLogin);
				return false;
			}

			// Entry closes once a TV leaves the start state, so sending during running or result
			// is refused.
			if (CurTVPanelInfo.iState != (int)EOnTVState.ETV_STATE_START)
			{
				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					try
					{
						TipWnd tipWnd = new TipWnd();
						tipWnd.ShowWnd("已经开始了，下次再来吧");
					}
					catch { }
				});
				return false;
			}

			if (lPid == 0)
			{
				return false;
			}
			else if (lPid == loginProxy.LoginArgs.lUid)
			{
				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					try
					{
						TipWnd tipWnd = new TipWnd();
						tipWnd.ShowWnd("哦，你是主播耶！不能参与哦！");
					}
					catch { }
				});
				return false;
			}

			return true;
		}

		// 订阅并赠送
		private RelayCommand _subscribeAndGiftSendCmd = null;
		/// <summary>
		/// 订阅并赠送
		/// </summary>
		public RelayCommand SubscribeAndGiftSendCmd
		{
			get
			{
				// Works only when iPartic2 is 2. The first time, a confirmation dialog owned by
				// the gift window must be accepted; that choice is remembered and later clicks
				// subscribe directly. The subscription runs with bIsGiftSend true, so the gift
				// follows on success. The click event is reported whether or not the dialog was
				// accepted.
				return _subscribeAndGiftSendCmd ?? (_subscribeAndGiftSendCmd = new RelayCommand(() =>
				{
					try
					{
						if (!CheckLoginState())
						{
							return;
						}

						if (CurTVPanelInfo.tInfo.tSettingInfo.iPartic2 != 2)
						{
							return;
						}

						if (bSubscribeAndGiftSendClicked == false)
						{
							DispatcherHelper.CheckBeginInvokeOnUI(() =>
							{
								try
								{
									SubscribeAndGiftSendWnd msgWnd = new SubscribeAndGiftSendWnd() { Owner = GifgWnd };
									bool? result = msgWnd.ShowDialog();

									if (result.HasValue && result.Value == true)
									{
										if (result == true)
										{
											bSubscribeAndGiftSendClicked = true;

											ReqSubscribe(true);
										}
									}
								}
								catch { }
							});
						}
						else
						{
							ReqSubscribe(true);
						}

						Zenterix.MessageBus.CmdReport.ClickEvent cmdLog = new Zenterix.MessageBus.CmdReport.ClickEvent();
						cmdLog.sEventKey = "live/uptv/giftfollow";
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
					}
					catch (Exception)
					{
					}
				}));
			}
		}

		public void ShowSuperFanWindow()
		{
			// Posts a request to open the super-fan window; showing it is left to the message
			// receiver.
			try
			{
				Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd openSuperFansWnd = new Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd();
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(openSuperFansWnd);
			}
			catch { }
		}

		//发送电视礼物命令
		private RelayCommand _giftSendCmd = null;
		///<summary>
		///投递电视礼物命令
		///</summary>
		public RelayCommand GiftSendCmd
		{
			get
			{
				// Checks login and panel state, then the badge gate of the participation mode.
				// FANWHC2 needs a badge level above 0, or offers the join-fans dialog;
				// SUPERFANSWHC2 needs a positive super-fan flag, or requests the super-fan window.
				// It then sends the first vPack entry whose iTVColor equals GiftTypeIndex.
				return _giftSendCmd ?? (_giftSendCmd = new RelayCommand(() =>
				{
					try
					{
						if (!CheckLoginState())
						{
							return;
						}

						if (CurTVPanelInfo.tInfo.tSettingInfo.iPartic2 == (int)EOnTVPartic2.ETV_PARTIC2_FANWHC2)
						{
							if (iBadgeLevel <= 0)
							{
								DispatcherHelper.CheckBeginInvokeOnUI(() =>
								{
									try
									{
										BFansModel1Visible = false;

										ToBeFansWnd wnd = new ToBeFansWnd() { Owner = GetVideoPlayWindow() };
										bool? result = wnd.ShowDialog();

										if (result.HasValue && result.Value == true)
										{
											if (result == true)
											{
												ToBeFansClick();
											}
										}
									}
									catch { }
								});

								return;
							}
						}

						if (CurTVPanelInfo.tInfo.tSettingInfo.iPartic2 == (int)EOnTVPartic2.ETV_PARTIC2_SUPERFANSWHC2)
						{
							// 不是超级粉丝，弹出提示框
							if (iSFFlag <= 0)
							{
								try
								{
									Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd openSuperFansWnd = new Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd();
									Zenterix.MessageBus.CommImpl.Impl.PostMessage(openSuperFansWnd);
								}
								catch { }

								return;
							}
						}

						int iNum = 0;
						int iGiftId = 0;
						for (int i = 0; i < CurTVPanelInfo.tInfo.tSettingInfo.vPack.Count; ++i)
						{
							if (CurTVPanelInfo.tInfo.tSettingInfo.vPack[i].iTVColor == GiftTypeIndex)
							{
								iNum = CurTVPanelInfo.tInfo.tSettingInfo.vPack[i].iItemNum;
								iGiftId = CurTVPanelInfo.tInfo.tSettingInfo.vPack[i].iItemId;
								break;
							}
						}

						// No matching pack entry leaves both values at 0, and so does an entry
						// with a zero id or count; the user is told to pick a package.
						if (iGiftId == 0 || iNum == 0)
						{
							TipWnd tipWnd = new TipWnd();
							tipWnd.ShowWnd("送礼失败，请正确选择礼物套餐");
							return;
						}

						GiftSendOperation(iNum, iGiftId, 1);
					}
					catch (Exception)
					{
					}
				}));
			}
		}

		/// <summary>
		/// Forwards the gift with the current channel ids. oprateIndex is 1 from GiftSendCmd and 2
		/// from ToBeFansClick.
		/// </summary>
		private void GiftSendOperation(int giftNum, int giftId, int oprateIndex)
		{
			try
			{
				SendGiftHelper.ReqSendGift(lPid, lTid, lSid, giftId, giftNum, oprateIndex);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Popups are owned by the tool window when one exists, otherwise by the application's main
		/// window.
		/// </summary>
		public System.Windows.Window GetVideoPlayWindow()
		{
			try
			{
				System.Windows.Window wnd = global::MsgBus.CenterInfo.Instance().toolWindow;

				if (wnd != null)
				{
					return wnd;
				}
			}
			catch (Exception)
			{
			}

			return System.Windows.Application.Current.MainWindow;
		}

		// 跳到充值页
		private void GoRecharge()
		{
			// Navigates to the pay page when logged in, otherwise asks for the login window.
			try
			{
				if (loginProxy != null && loginProxy.LoginArgs.bLogin)
				{
					global::MsgBus.LocalCommImpl.Instance().PostMessage(
						global::MsgBus.LocalCommDefine.MODULE_DO_NAV_PAY,
						null);
				}
				else
				{
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLogin.ReqLoginWnd());
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Item count and item id needed to join the anchor's fan group. They come from
		/// ReqToBeFansCondition, are zeroed by CleanState and are used by ToBeFansClick.
		/// </summary>
		private int _iToBeFansGiftNum = 0;
		/// <summary>
		/// 成为粉丝道具数量
		/// </summary>
		public int IToBeFansGiftNum
		{
			get { return _iToBeFansGiftNum; }
			set
			{
				Set("IToBeFansGiftNum", ref _iToBeFansGiftNum, value);
			}
		}
		private int _iToBeFansGiftId = 0;
		/// <summary>
		/// 成为粉丝道具id
		/// </summary>
		public int IToBeFansGiftId
		{
			get { return _iToBeFansGiftId; }
			set
			{
				Set("IToBeFansGiftId", ref _iToBeFansGiftId, value);
			}
		}

		bool _bFansModel1Visible = false;
		/// <summary>
		/// 粉丝电视模式
		/// </summary>
		public bool BFansModel1Visible
		{
			get { return _bFansModel1Visible; }
			set
			{
				Set("BFansModel1Visible", ref _bFansModel1Visible, value);
			}
		}

		//获取成为粉丝的条件
		private void ReqToBeFansCondition(long tid, long sid, long pid)
		{
			// Fetches the join-fans item for the anchor from the live service; nothing is sent
			// when pid is 0. The result is stored on the UI thread.
			try
			{
				if (pid == 0)
				{
					return;
				}

				BadgeItemReq req = new BadgeItemReq();
				req.tUserId = global::MsgBus.CenterInfo.Instance().UserId(false);
				req.lPid = pid;

				Zenterix.MessageBus.CmdNet.TafReq cmdNet = new Zenterix.MessageBus.CmdNet.TafReq();
				cmdNet.Pack = WupHelper.MakeupPacket<BadgeItemReq>(req, "liveui", "getBadgeItem");
				cmdNet.act += (obj) =>
				{
					UniPacket pack = obj as UniPacket;
					if (pack == null)
					{
						return;
					}

					BadgeItemRsp rsp = WupHelper.PacketToResp<BadgeItemRsp>(pack);
					if (rsp == null)
					{
						return;
					}

					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							IToBeFansGiftNum = rsp.iItemCount;
							IToBeFansGiftId = rsp.iItemType;
						}
						catch { }
					});
				};

				Zenterix.MessageBus.NetImpl.Impl.NetRequest(cmdNet);

				Zenterix.MessageBus.CmdLog.TafLog cmdLog_Req = new Zenterix.MessageBus.CmdLog.TafLog(
					string.Format("ZENTERIX.BadgeItemReq lPid={0}", req.lPid), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog_Req);
			}
			catch (Exception)
			{
			}
		}

		public void ToBeFansClick()
		{
			try
			{
				// Sends the join-fans item only when logged in, when the room is live and when the
				// user is not the anchor. pass stays true only when one of these checks chose an
				// error text, which is then shown in a tip window.
				if (loginProxy == null || loginProxy.LoginArgs == null)
				{
					Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog("LoginProxy Is Exception", true);
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
					Zenterix.Utility.DebugInfo.DebugView.WriteLine("LoginProxy Is Exception");
					return;
				}

				bool pass = true;
				string errorText = "";

				if (IsLogin == false)
				{
					errorText = "请先登陆后再操作！！";
				}
				else if (IsLiving == false)
				{
					errorText = "当前没有主播在直播间，不能赠送道具！";
				}
				else if (lPid == loginProxy.LoginArgs.lUid)
				{
					errorText = "对不起，你处于首麦状态，不能给自己送礼物！！";
				}
				else
				{
					pass = false;
					GiftSendOperation(IToBeFansGiftNum, IToBeFansGiftId, 2);
				}

				if (pass)
				{
					DispatcherHelper.CheckBeginInvokeOnUI(() =>
					{
						try
						{
							TipWnd tipWnd = new TipWnd();
							tipWnd.ShowWnd(errorText);
						}
						catch { }
					});
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// ontv顶部活动按钮是否显示
		/// </summary>
		void NotifyShowActivityButtons()
		{
			// Edge-triggered: the ONTV activity-button message is posted only when bTVCtrlVisible
			// differs from the last value posted.
			try
			{
				if (bTVCtrlVisibleOld == bTVCtrlVisible)
				{
					return;
				}
				bTVCtrlVisibleOld = bTVCtrlVisible;

				Zenterix.MessageBus.CmdWatchView.ShowActivityButtons cmdshowActivity = new Zenterix.MessageBus.CmdWatchView.ShowActivityButtons();
				cmdshowActivity.activityButtonType = Zenterix.MessageBus.CmdWatchView.ActivityButtonType.ONTV;
				cmdshowActivity.activityData.bShow = bTVCtrlVisible;
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdshowActivity);
			}
			catch (Exception)
			{
			}
		}

		void ReadSubscribeAndGiftSend()
		{
			// Loads the stored confirmation flag. If the XML store cannot be initialised, the flag
			// keeps its default of false.
			try
			{
				if (!xmlFunc.InitializeSubscribeAndGiftSend())
				{
					Zenterix.Utility.DebugInfo.DebugView.WriteLine("InitializeSubscribeAndGiftSend fail");
					return;
				}

				bSubscribeAndGiftSendClicked = xmlFunc.subscribeAndGiftSend.SubscribeAndGiftSend;
			}
			catch (Exception exp)
			{
				Zenterix.Utility.DebugInfo.DebugView.WriteLine(exp.Message);
			}
		}

		void SaveSubscribeAndGiftSend()
		{
			// Serialises the flag as a JCE struct and stores it Base64-encoded in the XML file.
			try
			{
				if (xmlFunc == null)
				{
					return;
				}

				JceOutputStream stream = new JceOutputStream();
				LocalSubscribeAndGiftSend data = new LocalSubscribeAndGiftSend();
				{
					data.SubscribeAndGiftSend = bSubscribeAndGiftSendClicked;
				}
				data.WriteTo(stream);

				string text = System.Convert.ToBase64String(stream.toByteArray());
				xmlFunc.SaveSubscribeAndGiftSendToXmlFile(text);
			}
			catch (Exception exp)
			{
				Zenterix.Utility.DebugInfo.DebugView.WriteLine(exp.Message);
			}
		}

		void ShowAccomanyOrderWnd()
		{
			// Reports a page-show event, then opens a new companion-order window owned by the
			// video play window.
			try
			{
				DispatcherHelper.CheckBeginInvokeOnUI(() =>
				{
					try
					{
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(
							new Zenterix.MessageBus.CmdReport.ReportEvent()
							{ sEventKey = "sys/pageshow/shangdianshi/peiwanroom" });

						accompnayWnd = new AccompnayModelWnd();
						accompnayWnd.Owner = GetVideoPlayWindow();
						accompnayWnd.Show();
					}
					catch { }
				});
			}
			catch (Exception)
			{
			}
		}
	}
}
