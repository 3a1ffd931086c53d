/*
 * Drives the express lottery panel of a room. getBoxPanelInfo fetches the panel state, DoPush
 * applies server pushes, and the results are exposed as bindable properties and commands for
 * ExpressLotteryWin and its box controls. Two prize pools are tracked side by side: SetBoxScoreBig
 * fills the plain properties and SetBoxScoreSmall fills the ones ending in 2, SetIsBigBox chooses
 * which pool is shown, and two one-second timers count down each pool's big record. DoStart, room
 * registration and login changes all run Cleanup and CleanState before a fresh fetch, on one
 * instance shared through Instance(). Gift sending is a chain: reqQuickSendGift validates and
 * confirms, ReqGetSequence gets an order id, and SendGiftReqToServer places the order and reports
 * the outcome.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.Converter.Interface;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.Login;
using Zenterix.WatchFrame.ExpressLotteryView.Win;
using Zenterix.WatchFrame.ExpressLotteryView.Xml;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Wup;
using Wup.Jce;

namespace Zenterix.WatchFrame.ExpressLotteryView.ViewModel
{
    /// <summary>
    /// The constructor is private and Instance() hands out one object, so every binding sees the
    /// same state. A reset in CleanState or in the window's Closed handler therefore affects
    /// whichever views are bound at that moment.
    /// </summary>
    internal class ExpressLotteryViewModel : ViewModelBase
    {
        /// <summary>
        /// Selects which page the window shows. GoPrizeBoxCmd switches to the prize history page
        /// and BackToMainCmd switches back. CleanState and the window's Closed handler both force
        /// Kind_Normal, so a reopened window always starts on the lottery page.
        /// </summary>
        public enum PanelViewKind
        {
            Kind_Normal = 0,
            Kind_MyPrizeBox = 1
        }

        /// <summary>
        /// Created on first use by Instance(), which checks it before and after taking
        /// LockInstance. Because it is static and public, the instance and all its cached images
        /// and counters outlive any single window.
        /// </summary>
        public static ExpressLotteryViewModel _instance = null;
        private static object LockInstance = new object();
        /// <summary>
        /// Loaded from pack resources on first use by GetPropImage and then shared by all callers.
        /// Being static, each is loaded at most once per process.
        /// </summary>
        private static BitmapImage fragmentImage = null;
        private static BitmapImage defaultGiftImage = null;
        /// <summary>
        /// Maps an avatar URL to the decoded image for url2BitmapImage. CleanState clears the two
        /// property caches below but not this one, so an image already downloaded for a URL is
        /// returned again without a new download.
        /// </summary>
        private Dictionary<string, BitmapImage> _cache = new Dictionary<string, BitmapImage>();
        private Dictionary<string, BitmapImage> _propImgCache = new Dictionary<string, BitmapImage>();
        private Dictionary<string, string> _propNameCache = new Dictionary<string, string>();

        private ExpressLotteryWin _mainWin;
        public event Action<bool> LoginEvent;
        /// <summary>
        /// Raw low and high gift lists copied from the last panel response. UpdataGiftInfo reads
        /// one of them according to iTabIndex, so switching tabs rebuilds the left and right
        /// collections without a new request.
        /// </summary>
        private List<GiftInfoItem> vLowGiftList = new List<GiftInfoItem>();
        private List<GiftInfoItem> vHigGiftList = new List<GiftInfoItem>();
        /// <summary>
        /// The gift sent by sendGiftCmd; the command passes this id to reqQuickSendGift together
        /// with the count from its parameter.
        /// </summary>
        public int iGiftId = 20293;
        public int iSuperGiftId = 20291;
        public string sMoreInfoUrl = "https://blog.example/product/287";
        public bool IsShowPayMsgBox { get; set; } = true;
        private int _nSendGiftId = 20293;
        private string _sSendGiftName = "";
        /// <summary>
        /// Local settings object, initialised in InitConfig. reqQuickSendGift asks it whether the
        /// payment confirmation box should be skipped for a uid, and saves that choice when the
        /// user ticks it.
        /// </summary>
        private XmlFunc xmlFunc;
        private string _sGiftName = "";
        private string _sStatusMsg = "";
        private string _sGiftName2 = "";
        private string _sStatusMsg2 = "";
        private string _sSuperGiftName = "碎片";
        private string _sAnchorName = " ";
        private PanelViewKind _eViewKind;
        /// <summary>
        /// Captured when the instance is built; InitializeLoginProxy subscribes to its EventLogin,
        /// so login and logout notices reach this view model.
        /// </summary>
        public LoginProxy loginProxy = NetImpl.Impl.loginProxy;
        /// <summary>
        /// Assigned from outside by the box and prize views. The code calls animation, reset and
        /// scroll methods on them, so they must be set before those paths run.
        /// </summary>
        public ExpressBoxControl _expressBoxCtrl { get; set; }
        public MyPrizeBoxPannel _prizeBoxCtrl { get; set; }
        private BitmapImage _imgSendGift;
        private int _nGiftId;
        private bool _bShowSwitchTab;
        private int _nGiftId2;
        private bool _bShowSwitchTab2;

        private ObservableCollection<AllPrizeRecordItem> _vAllPrizeRecordList = new ObservableCollection<AllPrizeRecordItem>();
        private ObservableCollection<GiftInfoItem> _vLeftGiftItemList = new ObservableCollection<GiftInfoItem>();
        private ObservableCollection<GiftInfoItem> _vRightGiftItemList = new ObservableCollection<GiftInfoItem>();
        private bool _bAnchor;
        /// <summary>
        /// Ids of the room that is currently open, set by DoStart and by the TafRegister handler.
        /// lPid goes into the panel request and is sent as lPresenterUid when a gift is ordered.
        /// JumpChannel compares lTid and lSid with its target so that it does not switch to the
        /// room already open.
        /// </summary>
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public bool IsLogin { get; set; }
        /// <summary>
        /// The value last announced through ShowActivityButtons. NotifyShowActivityButtons posts
        /// only when bIsShowExpressLottery differs from it. Since it starts false, an initial hide
        /// is not posted.
        /// </summary>
        private bool _bIsShowExpressLotteryOld;
        private bool _bIsShowExpressLottery;
        private int _iBoxFlag;
        private bool _bIsBigBox;
        private int _iNextTimestamp;
        private int _iNextTimestamp2;
        private int _iTabIndex;
        private bool _bHaveNewAward;
        private bool _bHaveNewAwardByWin;
        private bool _bGiftScrollCartoonIng;
        private int _iStartPage;
        private bool _bIsEndPage;
        private int _iLeftExpressBox;

        private int _iRemainRefreshTime;
        private int _iRemainTime;
        private ulong _iRemainTick;

        private int _iRemainRefreshTime2;
        private int _iRemainTime2;
        private ulong _iRemainTick2;

        private int _iProgressByShip;
        private int _iProgressByShip2;
        private long _lJackpotScore;
        private long _lJackpotScore2;
        private int _iNextTime;
        private int _iNextTime2;
        private long _lLastJackpotScore;
        private long _lLastJackpotScore2;
        private long _lNewLastScore;
        private long _lNewLastScore2;
        private string _sLastNickName = " ";
        private string _sLastNickName2 = " ";
        private string _sLastPidNickName = " ";
        private string _sLastPidNickName2 = " ";
        private long _lLastJackpotScoreW;
        private long _lLastJackpotScoreW2;
        private long _iLastTime;
        private long _lLastNickUid;
        private long _lLastNickUid2;
        private long _lLastPid;
        private long _lLastPid2;
        private long _lLastSid;
        private long _lLastSid2;
        private long _lLastTid;
        private long _lLastTid2;
        private BitmapImage _imgLastAvatar;
        private BitmapImage _imgLastAvatar2;
        private int _iJackpotStatus;
        private int _iJackpotStatus2;
        private int _iSuperCount;
        private int _iSuperCount2;
        /// <summary>
        /// Defaults of 10 used until the first pool data arrives; after that SetBoxScoreBig and
        /// SetBoxScoreSmall recompute them as lMaxScore divided by the item value.
        /// </summary>
        private int _iSuperMaxCount = 10;
        private int _iSuperMaxCount2 = 10;
        private long _lMinScore;
        private long _lMinScore2;
        private long _lMaxScore;
        private long _lMaxScore2;
        private long _lJackpotOverScore;
        private bool _bBoxTipsPopVisible;
        private string _sOpensTime = " ";
        private string _sOpensTime2 = " ";

        /// <summary>
        /// Big-record state for each pool. It is filled by SetBigRecordBig and SetBigRecordSmall
        /// and counted down by the two one-second timers, which compare elapsed ticks with
        /// iBigRecordCountDown.
        /// </summary>
        private int _iBigRecordFlag;
        private int _iBigRecordFlag2;
        private int _iBigRecordVersion;
        private int _iBigRecordVersion2;
        private int _iBigRecordItemType;
        private int _iBigRecordItemType2;
        private int _iBigRecordCountDown;
        private int _iBigRecordCountDown2;
        private int _iBigRecordRemainRefreshTime;
        private int _iBigRecordRemainRefreshTime2;
        private ulong _iBigRecordRemainTick;
        private ulong _iBigRecordRemainTick2;
        private bool _bBigRecordTimerZoom;
        private bool _bBigRecordTimerZoom2;
        private long _lBigRecordUserUid;
        private long _lBigRecordUserUid2;
        private string _sBigRecordUserNickName = "";
        private string _sBigRecordUserNickName2 = "";
        private BitmapImage _imgBigRecordUserAvatar;
        private BitmapImage _imgBigRecordUserAvatar2;
        private string _sBigRecordPidNickName = "";
        private string _sBigRecordPidNickName2 = "";

        private BitmapImage _imgBigRecordPidAvatar;
        private BitmapImage _imgBigRecordPidAvatar2;

        private long _lBigRecordLastPid;
        private long _lBigRecordLastPid2;
        private long _lBigRecordLastSid;
        private long _lBigRecordLastSid2;
        private long _lBigRecordLastTid;
        private long _lBigRecordLastTid2;
        /// <summary>
        /// Threshold in seconds. At or below it, the big-record countdown sets its zoom flag; above
        /// it, the flag is cleared.
        /// </summary>
        private int _nBigRecordTimerZoom = 60;

        /// <summary>
        /// Width of the chip progress bar. It starts at 15 and UpdataChipProgress later sets it to
        /// 0, to a value from 15 to 173, or to 173.
        /// </summary>
        private double _dCurValueWidth = 15;
        private int _iChipCount;
        private int _iChipMax;

        private ObservableCollection<MyPrizeRecordItem> _vMyPrizeRecordList = new ObservableCollection<MyPrizeRecordItem>();


        /// <summary>
        /// When true, getBoxPanelInfo returns at once and InitializeTestData fills the collections
        /// with sample items instead of server data.
        /// </summary>
        private bool _testDebug;

        /// <summary>
        /// Set from the panel response when its iVersion is above 3. While it is true, the panel
        /// callback stops before touching any property and all three DoPush cases return before
        /// decoding.
        /// </summary>
        private bool _biggerVer;


        /// <summary>
        /// Backs rand(), which only feeds the random counts in InitializeTestData.
        /// </summary>
        private Random _rnd = new Random();
        private System.Timers.Timer eventTimer = new System.Timers.Timer();
        /// <summary>
        /// Periodic panel refresh. The constructor gives it a 30-second one-shot interval, so each
        /// Start produces a single call to TimeToRefresh_Elapesd.
        /// </summary>
        private System.Timers.Timer _refreshTick = new System.Timers.Timer();
        private System.Timers.Timer _checkBigRecordTimer = new System.Timers.Timer();
        private System.Timers.Timer _checkBigRecordTimer2 = new System.Timers.Timer();

        /// <summary>
        /// Win32 device-context helpers: GetDC returns a device context for a window handle,
        /// ReleaseDC must be called for each handle obtained that way, and GetDeviceCaps reads a
        /// capability value from it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        /// <summary>
        /// Every bindable property from here on uses the MvvmLight Set helper. Set stores the value
        /// and raises PropertyChanged only when the new value differs from the old one, so writing
        /// an equal value, or the same collection reference, notifies nothing.
        /// </summary>
        public PanelViewKind eViewKind
        {
            get { return _eViewKind; }
            set { Set("eViewKind", ref _eViewKind, value); }
        }

        public int nSendGiftId
        {
            get { return _nSendGiftId; }
            set { Set("nSendGiftId", ref _nSendGiftId, value); }
        }

        public string sSendGiftName
        {
            get { return _sSendGiftName; }
            set { Set("sSendGiftName", ref _sSendGiftName, value); }
        }

        public BitmapImage imgSendGift
        {
            get { return _imgSendGift; }
            set { Set("imgSendGift", ref _imgSendGift, value); }
        }

        public int nGiftId
        {
            get { return _nGiftId; }
            set { Set("nGiftId", ref _nGiftId, value); }
        }

        public bool bShowSwitchTab
        {
            get { return _bShowSwitchTab; }
            set { Set("bShowSwitchTab", ref _bShowSwitchTab, value); }
        }

        public string sGiftName
        {
            get { return _sGiftName; }
            set { Set("sGiftName", ref _sGiftName, value); }
        }

        public string sStatusMsg
        {
            get { return _sStatusMsg; }
            set { Set("sStatusMsg", ref _sStatusMsg, value); }
        }

        public int nGiftId2
        {
            get { return _nGiftId2; }
            set { Set("nGiftId2", ref _nGiftId2, value); }
        }

        public bool bShowSwitchTab2
        {
            get { return _bShowSwitchTab2; }
            set { Set("bShowSwitchTab2", ref _bShowSwitchTab2, value); }
        }

        public string sGiftName2
        {
            get { return _sGiftName2; }
            set { Set("sGiftName2", ref _sGiftName2, value); }
        }

        public string sStatusMsg2
        {
            get { return _sStatusMsg2; }
            set { Set("sStatusMsg2", ref _sStatusMsg2, value); }
        }

        public string sSuperGiftName
        {
            get { return _sSuperGiftName; }
            set { Set("sSuperGiftName", ref _sSuperGiftName, value); }
        }

        public string sAnchorName
        {
            get { return _sAnchorName; }
            set { Set("sAnchorName", ref _sAnchorName, value); }
        }

        public bool bAnchor
        {
            get { return _bAnchor; }
            set { Set("bAnchor", ref _bAnchor, value); }
        }

        public bool bIsShowExpressLottery
        {
            get { return _bIsShowExpressLottery; }
            set { Set("bIsShowExpressLottery", ref _bIsShowExpressLottery, value); }
        }

        public int iBoxFlag
        {
            get { return _iBoxFlag; }
            set { Set("iBoxFlag", ref _iBoxFlag, value); }
        }

        public bool bIsBigBox
        {
            get { return _bIsBigBox; }
            set { Set("bIsBigBox", ref _bIsBigBox, value); }
        }

        public int iNextTimestamp
        {
            get { return _iNextTimestamp; }
            set { Set("iNextTimestamp", ref _iNextTimestamp, value); }
        }

        public int iNextTimestamp2
        {
            get { return _iNextTimestamp2; }
            set { Set("iNextTimestamp2", ref _iNextTimestamp2, value); }
        }

        public int iTabIndex
        {
            get { return _iTabIndex; }
            set { Set("iTabIndex", ref _iTabIndex, value); }
        }

        public bool bHaveNewAward
        {
            get { return _bHaveNewAward; }
            set { Set("bHaveNewAward", ref _bHaveNewAward, value); }
        }

        public bool bHaveNewAwardByWin
        {
            get { return _bHaveNewAwardByWin; }
            set { Set("bHaveNewAwardByWin", ref _bHaveNewAwardByWin, value); }
        }

        public bool bGiftScrollCartoonIng
        {
            get { return _bGiftScrollCartoonIng; }
            set { Set("bGiftScrollCartoonIng", ref _bGiftScrollCartoonIng, value); }
        }

        public int iStartPage
        {
            get { return _iStartPage; }
            set { Set("iStartPage", ref _iStartPage, value); }
        }

        public bool bIsEndPage
        {
            get { return _bIsEndPage; }
            set { Set("bIsEndPage", ref _bIsEndPage, value); }
        }

        public int iLeftExpressBox
        {
            get { return _iLeftExpressBox; }
            set { Set("iLeftExpressBox", ref _iLeftExpressBox, value); }
        }

        public int iRemainRefreshTime
        {
            get { return _iRemainRefreshTime; }
            set { Set("iRemainRefreshTime", ref _iRemainRefreshTime, value); }
        }

        public int iRemainTime
        {
            get { return _iRemainTime; }
            set { Set("iRemainTime", ref _iRemainTime, value); }
        }

        public ulong iRemainTick
        {
            get { return _iRemainTick; }
            set { Set("iRemainTick", ref _iRemainTick, value); }
        }

        public int iRemainRefreshTime2
        {
            get { return _iRemainRefreshTime2; }
            set { Set("iRemainRefreshTime2", ref _iRemainRefreshTime2, value); }
        }

        public int iRemainTime2
        {
            get { return _iRemainTime2; }
            set { Set("iRemainTime2", ref _iRemainTime2, value); }
        }

        public ulong iRemainTick2
        {
            get { return _iRemainTick2; }
            set { Set("iRemainTick2", ref _iRemainTick2, value); }
        }

        public int iProgressByShip
        {
            get { return _iProgressByShip; }
            set { Set("iProgressByShip", ref _iProgressByShip, value); }
        }

        public int iProgressByShip2
        {
            get { return _iProgressByShip2; }
            set { Set("iProgressByShip2", ref _iProgressByShip2, value); }
        }

        public ObservableCollection<AllPrizeRecordItem> vAllPrizeRecordList
        {
            get { return _vAllPrizeRecordList; }
            set { Set("vAllPrizeRecordList", ref _vAllPrizeRecordList, value); }
        }

        public ObservableCollection<GiftInfoItem> vLeftGiftItemList
        {
            get { return _vLeftGiftItemList; }
            set { Set("vLeftGiftItemList", ref _vLeftGiftItemList, value); }
        }

        public ObservableCollection<GiftInfoItem> vRightGiftItemList
        {
            get { return _vRightGiftItemList; }
            set { Set("vRightGiftItemList", ref _vRightGiftItemList, value); }
        }

        public long lJackpotScore
        {
            get { return _lJackpotScore; }
            set { Set("lJackpotScore", ref _lJackpotScore, value); }
        }

        public long lJackpotScore2
        {
            get { return _lJackpotScore2; }
            set { Set("lJackpotScore2", ref _lJackpotScore2, value); }
        }

        public int iNextTime
        {
            get { return _iNextTime; }
            set { Set("iNextTime", ref _iNextTime, value); }
        }

        public int iNextTime2
        {
            get { return _iNextTime2; }
            set { Set("iNextTime2", ref _iNextTime2, value); }
        }

        public long lLastJackpotScore
        {
            get { return _lLastJackpotScore; }
            set { Set("lLastJackpotScore", ref _lLastJackpotScore, value); }
        }

        public long lLastJackpotScore2
        {
            get { return _lLastJackpotScore2; }
            set { Set("lLastJackpotScore2", ref _lLastJackpotScore2, value); }
        }

        public long lNewLastScore
        {
            get { return _lNewLastScore; }
            set { Set("lNewLastScore", ref _lNewLastScore, value); }
        }

        public long lNewLastScore2
        {
            get { return _lNewLastScore2; }
            set { Set("lNewLastScore2", ref _lNewLastScore2, value); }
        }

        public long lLastJackpotScoreW
        {
            get { return _lLastJackpotScoreW; }
            set { Set("lLastJackpotScoreW", ref _lLastJackpotScoreW, value); }
        }

        public long lLastJackpotScoreW2
        {
            get { return _lLastJackpotScoreW2; }
            set { Set("lLastJackpotScoreW2", ref _lLastJackpotScoreW2, value); }
        }

        public long iLastTime
        {
            get { return _iLastTime; }
            set { Set("iLastTime", ref _iLastTime, value); }
        }

        public long lLastNickUid
        {
            get { return _lLastNickUid; }
            set { Set("lLastNickUid", ref _lLastNickUid, value); }
        }

        public long lLastNickUid2
        {
            get { return _lLastNickUid2; }
            set { Set("lLastNickUid2", ref _lLastNickUid2, value); }
        }

        public string sLastNickName
        {
            get { return _sLastNickName; }
            set { Set("sLastNickName", ref _sLastNickName, value); }
        }

        public string sLastNickName2
        {
            get { return _sLastNickName2; }
            set { Set("sLastNickName2", ref _sLastNickName2, value); }
        }

        public string sLastPidNickName
        {
            get { return _sLastPidNickName; }
            set { Set("sLastPidNickName", ref _sLastPidNickName, value); }
        }

        public string sLastPidNickName2
        {
            get { return _sLastPidNickName2; }
            set { Set("sLastPidNickName2", ref _sLastPidNickName2, value); }
        }

        public long lLastPid
        {
            get { return _lLastPid; }
            set { Set("lLastPid", ref _lLastPid, value); }
        }

        public long lLastPid2
        {
            get { return _lLastPid2; }
            set { Set("lLastPid2", ref _lLastPid2, value); }
        }

        public long lLastSid
        {
            get { return _lLastSid; }
            set { Set("lLastSid", ref _lLastSid, value); }
        }

        public long lLastSid2
        {
            get { return _lLastSid2; }
            set { Set("lLastSid2", ref _lLastSid2, value); }
        }

        public long lLastTid
        {
            get { return _lLastTid; }
            set { Set("lLastTid", ref _lLastTid, value); }
        }

        public long lLastTid2
        {
            get { return _lLastTid2; }
            set { Set("lLastTid2", ref _lLastTid2, value); }
        }

        public BitmapImage imgLastAvatar
        {
            get { return _imgLastAvatar; }
            set { Set("imgLastAvatar", ref _imgLastAvatar, value); }
        }

        public BitmapImage imgLastAvatar2
        {
            get { return _imgLastAvatar2; }
            set { Set("imgLastAvatar2", ref _imgLastAvatar2, value); }
        }

        public int iJackpotStatus
        {
            get { return _iJackpotStatus; }
            set { Set("iJackpotStatus", ref _iJackpotStatus, value); }
        }

        public int iJackpotStatus2
        {
            get { return _iJackpotStatus2; }
            set { Set("iJackpotStatus2", ref _iJackpotStatus2, value); }
        }

        public int iSuperCount
        {
            get { return _iSuperCount; }
            set { Set("iSuperCount", ref _iSuperCount, value); }
        }

        public int iSuperCount2
        {
            get { return _iSuperCount2; }
            set { Set("iSuperCount2", ref _iSuperCount2, value); }
        }

        public int iSuperMaxCount
        {
            get { return _iSuperMaxCount; }
            set { Set("iSuperMaxCount", ref _iSuperMaxCount, value); }
        }

        public int iSuperMaxCount2
        {
            get { return _iSuperMaxCount2; }
            set { Set("iSuperMaxCount2", ref _iSuperMaxCount2, value); }
        }

        public long lMinScore
        {
            get { return _lMinScore; }
            set { Set("lMinScore", ref _lMinScore, value); }
        }

        public long lMinScore2
        {
            get { return _lMinScore2; }
            set { Set("lMinScore2", ref _lMinScore2, value); }
        }

        public long lMaxScore
        {
            get { return _lMaxScore; }
            set { Set("lMaxScore", ref _lMaxScore, value); }
        }

        public long lMaxScore2
        {
            get { return _lMaxScore2; }
            set { Set("lMaxScore2", ref _lMaxScore2, value); }
        }

        public long lJackpotOverScore
        {
            get { return _lJackpotOverScore; }
            set { Set("lJackpotOverScore", ref _lJackpotOverScore, value); }
        }

        public bool bBoxTipsPopVisible
        {
            get { return _bBoxTipsPopVisible; }
            set { Set("bBoxTipsPopVisible", ref _bBoxTipsPopVisible, value); }
        }

        public string sOpensTime
        {
            get { return _sOpensTime; }
            set { Set("sOpensTime", ref _sOpensTime, value); }
        }

        public string sOpensTime2
        {
            get { return _sOpensTime2; }
            set { Set("sOpensTime2", ref _sOpensTime2, value); }
        }

        public int iBigRecordFlag
        {
            get { return _iBigRecordFlag; }
            set { Set("iBigRecordFlag", ref _iBigRecordFlag, value); }
        }

        public int iBigRecordFlag2
        {
            get { return _iBigRecordFlag2; }
            set { Set("iBigRecordFlag2", ref _iBigRecordFlag2, value); }
        }

        public int iBigRecordVersion
        {
            get { return _iBigRecordVersion; }
            set { Set("iBigRecordVersion", ref _iBigRecordVersion, value); }
        }

        public int iBigRecordVersion2
        {
            get { return _iBigRecordVersion2; }
            set { Set("iBigRecordVersion2", ref _iBigRecordVersion2, value); }
        }

        public int iBigRecordItemType
        {
            get { return _iBigRecordItemType; }
            set { Set("iBigRecordItemType", ref _iBigRecordItemType, value); }
        }

        public int iBigRecordItemType2
        {
            get { return _iBigRecordItemType2; }
            set { Set("iBigRecordItemType2", ref _iBigRecordItemType2, value); }
        }

        public int iBigRecordCountDown
        {
            get { return _iBigRecordCountDown; }
            set { Set("iBigRecordCountDown", ref _iBigRecordCountDown, value); }
        }

        public int iBigRecordCountDown2
        {
            get { return _iBigRecordCountDown2; }
            set { Set("iBigRecordCountDown2", ref _iBigRecordCountDown2, value); }
        }

        public int iBigRecordRemainRefreshTime
        {
            get { return _iBigRecordRemainRefreshTime; }
            set { Set("iBigRecordRemainRefreshTime", ref _iBigRecordRemainRefreshTime, value); }
        }

        public int iBigRecordRemainRefreshTime2
        {
            get { return _iBigRecordRemainRefreshTime2; }
            set { Set("iBigRecordRemainRefreshTime2", ref _iBigRecordRemainRefreshTime2, value); }
        }

        public ulong iBigRecordRemainTick
        {
            get { return _iBigRecordRemainTick; }
            set { Set("iBigRecordRemainTick", ref _iBigRecordRemainTick, value); }
        }

        public ulong iBigRecordRemainTick2
        {
            get { return _iBigRecordRemainTick2; }
            set { Set("iBigRecordRemainTick2", ref _iBigRecordRemainTick2, value); }
        }

        public bool bBigRecordTimerZoom
        {
            get { return _bBigRecordTimerZoom; }
            set { Set("bBigRecordTimerZoom", ref _bBigRecordTimerZoom, value); }
        }

        public bool bBigRecordTimerZoom2
        {
            get { return _bBigRecordTimerZoom2; }
            set { Set("bBigRecordTimerZoom2", ref _bBigRecordTimerZoom2, value); }
        }

        public long lBigRecordUserUid
        {
            get { return _lBigRecordUserUid; }
            set { Set("lBigRecordUserUid", ref _lBigRecordUserUid, value); }
        }

        public long lBigRecordUserUid2
        {
            get { return _lBigRecordUserUid2; }
            set { Set("lBigRecordUserUid2", ref _lBigRecordUserUid2, value); }
        }

        public string sBigRecordUserNickName
        {
            get { return _sBigRecordUserNickName; }
            set { Set("sBigRecordUserNickName", ref _sBigRecordUserNickName, value); }
        }

        public string sBigRecordUserNickName2
        {
            get { return _sBigRecordUserNickName2; }
            set { Set("sBigRecordUserNickName2", ref _sBigRecordUserNickName2, value); }
        }

        public BitmapImage imgBigRecordUserAvatar
        {
            get { return _imgBigRecordUserAvatar; }
            set { Set("imgBigRecordUserAvatar", ref _imgBigRecordUserAvatar, value); }
        }

        public BitmapImage imgBigRecordUserAvatar2
        {
            get { return _imgBigRecordUserAvatar2; }
            set { Set("imgBigRecordUserAvatar2", ref _imgBigRecordUserAvatar2, value); }
        }

        public string sBigRecordPidNickName
        {
            get { return _sBigRecordPidNickName; }
            set { Set("sBigRecordPidNickName", ref _sBigRecordPidNickName, value); }
        }

        public string sBigRecordPidNickName2
        {
            get { return _sBigRecordPidNickName2; }
            set { Set("sBigRecordPidNickName2", ref _sBigRecordPidNickName2, value); }
        }

        public BitmapImage imgBigRecordPidAvatar
        {
            get { return _imgBigRecordPidAvatar; }
            set { Set("imgBigRecordPidAvatar", ref _imgBigRecordPidAvatar, value); }
        }

        public BitmapImage imgBigRecordPidAvatar2
        {
            get { return _imgBigRecordPidAvatar2; }
            set { Set("imgBigRecordPidAvatar2", ref _imgBigRecordPidAvatar2, value); }
        }

        public long lBigRecordLastPid
        {
            get { return _lBigRecordLastPid; }
            set { Set("lBigRecordLastPid", ref _lBigRecordLastPid, value); }
        }

        public long lBigRecordLastPid2
        {
            get { return _lBigRecordLastPid2; }
            set { Set("lBigRecordLastPid2", ref _lBigRecordLastPid2, value); }
        }

        public long lBigRecordLastSid
        {
            get { return _lBigRecordLastSid; }
            set { Set("lBigRecordLastSid", ref _lBigRecordLastSid, value); }
        }

        public long lBigRecordLastSid2
        {
            get { return _lBigRecordLastSid2; }
            set { Set("lBigRecordLastSid2", ref _lBigRecordLastSid2, value); }
        }

        public long lBigRecordLastTid
        {
            get { return _lBigRecordLastTid; }
            set { Set("lBigRecordLastTid", ref _lBigRecordLastTid, value); }
        }

        public long lBigRecordLastTid2
        {
            get { return _lBigRecordLastTid2; }
            set { Set("lBigRecordLastTid2", ref _lBigRecordLastTid2, value); }
        }

        public double dCurValueWidth
        {
            get { return _dCurValueWidth; }
            set { Set("dCurValueWidth", ref _dCurValueWidth, value); }
        }

        public int iChipCount
        {
            get { return _iChipCount; }
            set { Set("iChipCount", ref _iChipCount, value); }
        }

        public int iChipMax
        {
            get { return _iChipMax; }
            set { Set("iChipMax", ref _iChipMax, value); }
        }

        public ObservableCollection<MyPrizeRecordItem> vMyPrizeRecordList
        {
            get { return _vMyPrizeRecordList; }
            set { Set("vMyPrizeRecordList", ref _vMyPrizeRecordList, value); }
        }

        /// <summary>
        /// The order matters. InitConfig must create xmlFunc before any gift flow can read it,
        /// InitializeAction registers for room registration messages, and InitializeLoginProxy
        /// subscribes to login events. The timers are wired last.
        /// </summary>
        private ExpressLotteryViewModel()
        {
            InitConfig();
            InitializeAction();
            InitializeLoginProxy();

            _refreshTick.Interval = 30 * 1000;//30秒 请求一次数据
            _refreshTick.Elapsed += TimeToRefresh_Elapesd;
            // AutoReset false makes this a one-shot timer: after one elapse it stays idle until
            // Start is called again, and the handler does not restart it.
            _refreshTick.AutoReset = false;

            // Both big-record timers start here and fire every second for each pool. Each tick
            // only recomputes countdown properties and does not depend on whether the window is
            // open.
            _checkBigRecordTimer.Interval = 1000;
            _checkBigRecordTimer.Elapsed += CheckBigRecordTimer_Elapsed;
            _checkBigRecordTimer.Start();

            _checkBigRecordTimer2.Interval = 1000;
            _checkBigRecordTimer2.Elapsed += CheckBigRecordTimer_Elapsed2;
            _checkBigRecordTimer2.Start();
        }

        /// <summary>
        /// Runs on a timer thread, so the work is queued to the UI thread. A refresh is requested
        /// only while the window exists and is visible, and getBoxPanelInfo still applies its
        /// one-second throttle because no force flag is passed.
        /// </summary>
        private void TimeToRefresh_Elapesd(object sender, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (_mainWin != null && _mainWin.IsVisible)
                    {
                        getBoxPanelInfo();
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the panel with sample data when _testDebug is set, and shows the entry button
        /// through SetShowExpressLottery. Every count comes from rand(), so each run shows
        /// different numbers.
        /// </summary>
        private void InitializeTestData()
        {
            if (!_testDebug)
                return;
            SetShowExpressLottery(true);

            // Nine sample ids; the loop puts indexes 0-3 in the left list and 4-8 in the right
            // list, giving 4 and 5 items. Each count is 0 or 999 depending on whether rand() is
            // even.
            int[] propIdAry = { 4, 20045, 20114, 20206, 20208, 20211, 20229, 20267, 12 };
            ObservableCollection<GiftInfoItem> tempLeft = new ObservableCollection<GiftInfoItem>();
            ObservableCollection<GiftInfoItem> tempRight = new ObservableCollection<GiftInfoItem>();
            for (var i = 0; i < 9; i++)
            {
                GiftInfoItem item = new GiftInfoItem();
                item.iItemType = propIdAry[i];
                item.iItemCount = rand() % 2 == 0 ? 0 : 999;
                if (i >= 4)
                    tempRight.Add(item);
                else
                    tempLeft.Add(item);
            }
            vLeftGiftItemList = tempLeft;
            vRightGiftItemList = tempRight;

            ObservableCollection<AllPrizeRecordItem> temp;
            temp = new ObservableCollection<AllPrizeRecordItem>();
            for (var i = 0; i < 5; i++)
            {
                AllPrizeRecordItem item = new AllPrizeRecordItem();
                item.iItemType = 4;
                item.iItemCount = rand() % 999;
                item.sNickName = "SBBBBBBBBBBB";
                item.sPidNickName = "测试主播";
                item.iGiftBoxCount = rand() % 2;
                // The second assignment overwrites the random one, so every sample record has a
                // box count of 1.
                item.iGiftBoxCount = 1;
                temp.Add(item);
            }
            // Assigned to the backing field rather than the property, so no PropertyChanged is
            // raised for vAllPrizeRecordList here.
            this._vAllPrizeRecordList = temp;

            ObservableCollection<MyPrizeRecordItem> vObservMyPrizeRecordList;
            vObservMyPrizeRecordList = new ObservableCollection<MyPrizeRecordItem>();
            for (var i = 0; i < 5; i++)
            {
                MyPrizeRecordItem item = new MyPrizeRecordItem();
                item.vGiftItemList = new ObservableCollection<GiftInfoItem>();

                item.iTimeStamp = DateTime.Now.Ticks;
                item.iGiftBoxCount = rand() % 2;
                item.iGiftBoxCount = rand() % 10;
                for (var j = 0; j < 6; j++)
                {
                    GiftInfoItem giftItem = new GiftInfoItem();
                    giftItem.iItemType = propIdAry[j];
                    giftItem.iItemCount = rand() % 2 == 0 ? 0 : 999;
                    item.vGiftItemList.Add(giftItem);
                }
                vObservMyPrizeRecordList.Add(item);
            }
            this.vMyPrizeRecordList = vObservMyPrizeRecordList;
        }

        private void InitConfig()
        {
            // Creates the local settings object and loads its stored values. reqQuickSendGift
            // depends on this being done before the first gift is sent.
            xmlFunc = new XmlFunc();
            xmlFunc.InitializeSetting();
        }


        /// <summary>
        /// Entry point for a room start or stop. The entry is hidden first. When bLiving is true
        /// the new ids are stored before Cleanup and CleanState, and a forced fetch then bypasses
        /// the one-second throttle. When bLiving is false, only the state is reset and nothing is
        /// fetched.
        /// </summary>
        internal void DoStart(long lpid, long ltid, long lsid, bool bLiving)
        {
            try
            {
                bIsShowExpressLottery = false;
                if (bLiving)
                {
                    lTid = ltid;
                    lSid = lsid;
                    lPid = lpid;
                    Cleanup();
                    CleanState();
                    getBoxPanelInfo(true);
                }
                else
                {
                    Cleanup();
                    CleanState();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles a pushed packet. The uri is offset so that cases 0, 1 and 3 select the record
        /// push, the personal prize notice and the two-pool score update, and any other value is
        /// ignored. Decoding happens on the calling thread; only the property changes are queued to
        /// the UI thread. All three cases stop early once _biggerVer is set.
        /// </summary>
        internal void DoPush(long lUri, List<byte> vData)
        {
            try
            {
                switch ((lUri - 1031001))
                {
                    case 0://抽奖盒
                        {
                            if (_biggerVer)
                            {
                                return;
                            }
                            // The Jce stream is read from a copy of the byte list. A malformed
                            // packet throws here and ends in the outer catch with no UI change.
                            JceInputStream jis = new JceInputStream(vData.ToArray());
                            var pack = new ZENTERIX.PrizeRecord();
                            pack.ReadFrom(jis);

                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    var item = this.vAllPrizeRecordList;
                                    if (item == null)
                                        item = new ObservableCollection<AllPrizeRecordItem>();
                                    // Keeps at most five records, newest first. With five present,
                                    // the last one is removed before the new one is inserted at
                                    // index 0, so the count stays at five.
                                    if (item.Count >= 5)
                                    {
                                        item.RemoveAt(item.Count - 1);
                                    }

                                    AllPrizeRecordItem insertItem = new AllPrizeRecordItem();
                                    insertItem.iItemType = pack.vRecvItem.ElementAt(0).iItemType;
                                    insertItem.iItemCount = pack.vRecvItem.ElementAt(0).iItemCount;
                                    insertItem.sNickName = pack.sSendName;
                                    insertItem.sPidNickName = pack.sRecvName;
                                    insertItem.iGiftBoxType = pack.iGiftBoxType;
                                    insertItem.iGiftBoxCount = pack.iGiftBoxCount;

                                    item.Insert(0, insertItem);
                                    // Normally this is the same collection instance, so Set raises
                                    // nothing. The view updates from the collection's own change
                                    // events instead, and the property fires only when a new
                                    // collection replaced a null one.
                                    this.vAllPrizeRecordList = item;
                                }
                                catch
                                {
                                }
                            });
                        }
                        break;
                    case 1://中奖通知
                        {
                            if (_biggerVer)
                            {
                                return;
                            }
                            JceInputStream jis = new JceInputStream(vData.ToArray());
                            var pack = new ZENTERIX.PrizeRecord();
                            pack.ReadFrom(jis);
                            // Prize notices for other users are dropped; only a notice whose lUid
                            // equals the logged-in uid updates flags, chips or animations.
                            if (pack.lUid != NetImpl.Impl.loginProxy.LoginArgs.lUid)
                                break;

                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    // bHaveNewAward always turns on, while bHaveNewAwardByWin
                                    // turns on only if no window is open and then stays on.
                                    // GoPrizeBoxCmd and logout clear both.
                                    bHaveNewAward = true;
                                    bHaveNewAwardByWin = bHaveNewAwardByWin || _mainWin == null;

                                    UpdataChipProgress(pack.tChipInfo.iChipCount, pack.tChipInfo.iChipMax);

                                    // Animation choice: a box type of 2 while tab 1 is selected
                                    // plays the single-sign animation. A box type equal to the
                                    // selected tab plays the group animation with all received
                                    // items. Any other combination updates only flags and chips.
                                    if (pack.iGiftBoxType == 2 && iTabIndex == 1)
                                    {
                                        _expressBoxCtrl.AddSignGiftAnimation(99999, 0, 0, 0);
                                    }
                                    else if (pack.iGiftBoxType == iTabIndex)
                                    {
                                        List<GiftInfoItem> giftInfoItems = new List<GiftInfoItem>();
                                        for (int i = 0; i < pack.vRecvItem.Count; i++)
                                        {
                                            GiftInfoItem item = new GiftInfoItem();
                                            item.iItemType = pack.vRecvItem.ElementAt(i).iItemType;
                                            item.iItemCount = pack.vRecvItem.ElementAt(i).iItemCount;
                                            giftInfoItems.Add(item);
                                        }
                                        // For box type 0 or 1, ten or more boxes stop at index 3;
                                        // otherwise at 0. For example, type 1 with count 10 gives
                                        // 3, and type 0 with count 9 gives 0.
                                        int nAimIndex = 0; // 停止位置
                                        if (pack.iGiftBoxType == 0 && pack.iGiftBoxCount >= 10)
                                            nAimIndex = 3;
                                        else if (pack.iGiftBoxType == 1 && pack.iGiftBoxCount >= 10)
                                            nAimIndex = 3;
                                        _expressBoxCtrl?.AddGroupGiftAnimation(giftInfoItems, nAimIndex, pack.iGiftBoxCount);
                                    }
                                }
                                catch
                                {
                                }
                            });
                        }
                        break;
                    case 3://高级盒
                        {
                            if (_biggerVer)
                            {
                                return;
                            }
                            var jis = new JceInputStream(vData.ToArray());
                            var pack = new ZENTERIX.BoxScoreV2();
                            pack.ReadFrom(jis);
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    // Push data is applied with bReq false. Either pool whose
                                    // lNewScore is -1 keeps its old values, and SetIsBigBox reuses
                                    // the iBoxFlag stored by the last panel response.
                                    SetBoxScoreBig(pack.stBoxScore1, false);
                                    SetBoxScoreSmall(pack.stBoxScore2, false);
                                    SetIsBigBox(iBoxFlag, pack.stBoxScore1, pack.stBoxScore2);
                                }
                                catch
                                {
                                }
                            });
                        }
                        break;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Subscribes to room registration messages. Unregistering only resets state. Registering
        /// copies the anchor flag, presenter nick and the three room ids before resetting, so the
        /// following getBoxPanelInfo asks for the new lPid.
        /// </summary>
        private void InitializeAction()
        {
            CommImpl.Impl.Register(typeof(TafRegister), (obj) =>
            {
                try
                {
                    if ((obj as TafRegister).bRegister == false)
                    {
                        Cleanup();
                        CleanState();
                    }
                    else
                    {
                        this.bAnchor = NetImpl.Impl.tafRegister.bAnchor;
                        this.sAnchorName = NetImpl.Impl.loginProxy.PresenterNick;
                        lTid = NetImpl.Impl.tafRegister.lTid;
                        lSid = NetImpl.Impl.tafRegister.lSid;
                        lPid = NetImpl.Impl.tafRegister.lPid;

                        Cleanup();
                        CleanState();
                        getBoxPanelInfo();
                    }
                }
                catch
                {
                }
            });
        }
        /// <summary>
        /// Returns the panel to its initial state: first page, tab 0, big-pool record flag cleared,
        /// entry hidden, normal view and empty property caches. Closing the window is queued to the
        /// UI thread, and its Closed handler then unregisters from the gift-box group and repeats
        /// part of this reset.
        /// </summary>
        private void CleanState()
        {
            try
            {
                bIsEndPage = false;
                iStartPage = 0;
                iTabIndex = 0;

                this.iBigRecordFlag = 0;
                this.iBigRecordVersion2 = 0;

                SetShowExpressLottery(false);
                eViewKind = PanelViewKind.Kind_Normal;
                _propImgCache.Clear();
                _propNameCache.Clear();
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (_mainWin != null)
                    {
                        _mainWin.Close();
                    }
                });
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Subscribes before reading the current login state, so a login event raised afterwards is
        /// not missed. When LoginArgs is still null, IsLogin keeps its default false. A failure is
        /// logged through the message bus rather than thrown.
        /// </summary>
        private void InitializeLoginProxy()
        {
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
                TafLog log = new TafLog(e.Message.ToString(), false);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Only LoginSuccess and Logout are handled; any other notice type and a null argument are
        /// ignored. Both branches set IsLogin immediately and queue the reset and refresh to the UI
        /// thread.
        /// </summary>
        private void LoginProxy_EventLogin(object sender, Zenterix.MessageBus.Login.LoginEventArgs e)
        {
            try
            {
                if (e == null)
                    return;
                if (e.NoticeType == LoginNotice.LoginNoticeType.LoginSuccess)//登录成功
                {
                    IsLogin = true;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        CleanState();
                        getBoxPanelInfo();
                    });

                    // Raised on the thread that delivered the login event, right after the UI work
                    // is queued, so a subscriber can run before CleanState and the refresh have
                    // happened.
                    LoginEvent?.Invoke(true);
                }
                else if (e.NoticeType == LoginNotice.LoginNoticeType.Logout)
                {
                    IsLogin = false;

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            CleanState();
                            this.bHaveNewAward = false;
                            this.bHaveNewAwardByWin = false;
                            getBoxPanelInfo();
                        }
                        catch (Exception)
                        {
                        }
                    });

                    LoginEvent?.Invoke(false);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tick readings returned by CheckReqTime for the last allowed request of each kind.
        /// Starting at 0, the first unforced request passes as soon as the system has been up for
        /// more than a second.
        /// </summary>
        ulong lastBoxPanelReqTime;
        ulong lastUserPrizeRecordReqTime;
        /// <summary>
        /// Page index used by the prize record throttle; -1 means no page recorded yet.
        /// </summary>
        private int lastReqPage = -1;

        private void GetExpressLotteryAsync()
        {
        }

        /// <summary>
        /// Used as the owner of the lottery window. It returns the tool window from CenterInfo when
        /// one exists, and falls back to the application's main window when there is none or
        /// reading it throws.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window wnd = global::MsgBus.CenterInfo.Instance().toolWindow;
                if (wnd != null)
                    return wnd;
            }
            catch (Exception)
            {
            }

            return Application.Current.MainWindow;
        }

        private RelayCommand _MainBtnClickCmd;
        /// <summary>
        /// Created once and cached. Without a nonzero uid and a true login flag it posts
        /// ReqLoginWnd to ask for login and opens nothing; otherwise it opens or re-shows the
        /// window.
        /// </summary>
        public RelayCommand MainBtnClickCmd
        {
            get
            {
                return _MainBtnClickCmd ?? (_MainBtnClickCmd = new RelayCommand(() =>
                {
                    try
                    {
                        long lUid = NetImpl.Impl.loginProxy.LoginArgs.lUid;
                        bool bLogin = NetImpl.Impl.loginProxy.LoginArgs.bLogin;
                        if (lUid == 0 || bLogin == false)
                        {
                            ReqLoginWnd sendMsg = new ReqLoginWnd();
                            MessageBus.CommImpl.Impl.PostMessage(sendMsg);
                            return;
                        }

                        showMainWindow();
                    }
                    catch
                    {
                    }
                }));
            }
        }
        private RelayCommand _MainCloseCmd;
        /// <summary>
        /// Only activates the application's main window; it does not close or reset the lottery
        /// window.
        /// </summary>
        public RelayCommand MainCloseCmd
        {
            get
            {
                return _MainCloseCmd ?? (_MainCloseCmd = new RelayCommand(() =>
                {
                    try
                    {
                        Application.Current.MainWindow.Activate();
                    }
                    catch
                    {
                    }
                }));
            }
        }
        private RelayCommand _HelpCmd;
        /// <summary>
        /// Opens sMoreInfoUrl through the shell when the string is non-empty. Errors from
        /// Process.Start are swallowed. MoreInfoCmd below does the same.
        /// </summary>
        public RelayCommand HelpCmd
        {
            get
            {
                return _HelpCmd ?? (_HelpCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (sMoreInfoUrl.Length > 0)
                            Process.Start(new ProcessStartInfo(sMoreInfoUrl));
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand _MoreInfoCmd;
        public RelayCommand MoreInfoCmd
        {
            get
            {
                return _MoreInfoCmd ?? (_MoreInfoCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (sMoreInfoUrl.Length > 0)
                            Process.Start(new ProcessStartInfo(sMoreInfoUrl));
                    }
                    catch
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Requests the panel state for lPid. Without bForce, calls less than a second apart are
        /// dropped through CheckReqTime. The callback arrives off the UI thread, returns on a null
        /// or undecodable packet, and otherwise queues the update of pools, chips, gift lists and
        /// the five public records to the UI thread.
        /// </summary>
        void getBoxPanelInfo(bool bForce = false)
        {
            if (_testDebug)
                return;
            if (!bForce)
            {
                var result = CheckReqTime(lastBoxPanelReqTime);
                if (result == 0)
                    return;
                lastBoxPanelReqTime = result;
            }
            ZENTERIX.GetBoxPanelInfoReq req = new ZENTERIX.GetBoxPanelInfoReq();
            req.tUserId = CenterInfo.Instance().UserId(false);
            req.lPid = lPid;

            TafReq tafReq = new TafReq();
            // The packet names the servant and function to call. The callback receives the raw
            // response packet, which WupHelper decodes into GetBoxPanelInfoRsp.
            tafReq.Pack = WupHelper.MakeupPacket(req, "revenueui", "getBoxPanelInfo");
            tafReq.act = (obj) =>
            {
                try
                {
                    var packet = obj;
                    if (packet == null)
                        return;
                    ZENTERIX.GetBoxPanelInfoRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetBoxPanelInfoRsp>(packet);
                    if (rsp == null)
                        return;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            // Any iVersion above 3 sets _biggerVer and stops here, leaving earlier
                            // values on screen. It also silences the DoPush cases until a later
                            // response reports version 3 or below.
                            _biggerVer = rsp.iVersion > 3;
                            if (_biggerVer == true)
                            {
                                return;
                            }

                            // A negative iRetCode hides the entry button and leaves every other
                            // property untouched. Zero or above shows it and continues.
                            SetShowExpressLottery(rsp.iRetCode >= 0);

                            if (rsp.iRetCode < 0)
                                return;

                            SetBoxScoreBig(rsp.tScoreInfo, true);
                            SetBoxScoreSmall(rsp.tScoreInfo2, true);

                            // The flag must be stored before SetIsBigBox reads it. DoPush case 3
                            // later passes this stored value, because pushes carry no flag of
                            // their own.
                            iBoxFlag = rsp.iBoxFlag;

                            SetIsBigBox(iBoxFlag, rsp.tScoreInfo, rsp.tScoreInfo2);

                            UpdataChipProgress(rsp.tChipInfo.iChipCount, rsp.tChipInfo.iChipMax);

                            // Both raw lists are rebuilt from scratch, so an empty list in the
                            // response empties the matching tab. UpdataGiftInfo then re-splits the
                            // selected tab.
                            vLowGiftList.Clear();
                            vHigGiftList.Clear();
                            for (int i = 0; i < rsp.vLowGiftList.Count; i++)
                            {
                                GiftInfoItem item = new GiftInfoItem();
                                item.iItemType = rsp.vLowGiftList.ElementAt(i).iItemType;
                                item.iItemCount = rsp.vLowGiftList.ElementAt(i).iItemCount;
                                vLowGiftList.Add(item);
                            }
                            for (int i = 0; i < rsp.vHighGiftList.Count; i++)
                            {
                                GiftInfoItem item = new GiftInfoItem();
                                item.iItemType = rsp.vHighGiftList.ElementAt(i).iItemType;
                                item.iItemCount = rsp.vHighGiftList.ElementAt(i).iItemCount;
                                vHigGiftList.Add(item);
                            }
                            UpdataGiftInfo();
                            // At most the first five records are looked at, and records without
                            // received items are skipped. Six records whose second one is empty
                            // yield four entries.
                            int nCount = rsp.vRecordList.Count;
                            nCount = nCount > 5 ? 5 : nCount;
                            ObservableCollection<AllPrizeRecordItem> temp = new ObservableCollection<AllPrizeRecordItem>();
                            for (int i = 0; i < nCount; i++)
                            {
                                if (rsp.vRecordList.ElementAt(i).vRecvItem.Count == 0)
                                    continue;
                                AllPrizeRecordItem item = new AllPrizeRecordItem();
                                item.iItemType = rsp.vRecordList.ElementAt(i).vRecvItem.ElementAt(0).iItemType;
                                item.iItemCount = rsp.vRecordList.ElementAt(i).vRecvItem.ElementAt(0).iItemCount;
                                item.sNickName = rsp.vRecordList.ElementAt(i).sSendName;
                                item.sPidNickName = rsp.vRecordList.ElementAt(i).sRecvName;
                                item.iGiftBoxType = rsp.vRecordList.ElementAt(i).iGiftBoxType;
                                item.iGiftBoxCount = rsp.vRecordList.ElementAt(i).iGiftBoxCount;
                                temp.Add(item);
                            }
                            this.vAllPrizeRecordList = temp;
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
                catch
                {
                }
            };
            NetImpl.Impl.NetRequest(tafReq);
        }

        /// <summary>
        /// Loads one page of the user's own prize records; nothing is sent unless a nonzero uid is
        /// logged in. A request for the same page as lastReqPage is subject to the one-second
        /// throttle, while a different page is sent straight away.
        /// </summary>
        void getUserPrizeRecordList(int iStart, int iCount = 10)
        {
            long lUid = NetImpl.Impl.loginProxy.LoginArgs.lUid;
            bool bLogin = NetImpl.Impl.loginProxy.LoginArgs.bLogin;
            if (lUid == 0 || bLogin == false)
                return;
            if (lastReqPage == iStart)
            {
                var result = CheckReqTime(lastUserPrizeRecordReqTime);
                if (result == 0)
                    return;
                lastUserPrizeRecordReqTime = result;
                lastReqPage = iStart;
            }
            ZENTERIX.UserPrizeRecordListReq req = new ZENTERIX.UserPrizeRecordListReq();
            req.tUserId = CenterInfo.Instance().UserId(false);
            // The page index becomes an offset, and one extra record is requested to learn whether
            // more pages exist. Page 2 with the default count 10 asks for offset 20 and 11
            // records.
            req.iStart = iStart * iCount;
            req.iCount = iCount + 1;

            TafReq tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "revenueui", "getUserPrizeRecordList");
            tafReq.act = (obj) =>
            {
                try
                {
                    var packet = obj;
                    if (packet == null)
                        return;
                    ZENTERIX.UserPrizeRecordListRsp rsp = WupHelper.PacketToResp<ZENTERIX.UserPrizeRecordListRsp>(packet);
                    if (rsp == null)
                        return;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            ObservableCollection<MyPrizeRecordItem> temp = new ObservableCollection<MyPrizeRecordItem>();
                            int count = iCount;
                            // Getting fewer than iCount+1 records marks the end page and shows all
                            // of them. With 11 back, only 10 are shown and bIsEndPage stays false,
                            // which keeps GoNextPageCmd enabled.
                            if (rsp.vRecordList.Count < (iCount + 1))
                            {
                                count = rsp.vRecordList.Count;
                                bIsEndPage = true;
                            }
                            else
                            {
                                bIsEndPage = false;
                            }

                            for (int i = 0; i < count; i++)
                            {
                                MyPrizeRecordItem item = new MyPrizeRecordItem();
                                item.vGiftItemList = new ObservableCollection<GiftInfoItem>();
                                // The server timestamp is multiplied by 1000 before being stored
                                // for display.
                                item.iTimeStamp = rsp.vRecordList.ElementAt(i).iTimeStamp * 1000;
                                item.iGiftBoxCount = rsp.vRecordList.ElementAt(i).iGiftBoxCount;
                                item.iGiftBoxType = rsp.vRecordList.ElementAt(i).iGiftBoxType;
                                for (int j = 0; j < rsp.vRecordList.ElementAt(i).vRecvItem.Count; j++)
                                {
                                    GiftInfoItem giftItem = new GiftInfoItem();
                                    giftItem.iItemType = rsp.vRecordList.ElementAt(i).vRecvItem[j].iItemType;
                                    giftItem.iItemCount = rsp.vRecordList.ElementAt(i).vRecvItem[j].iItemCount;
                                    item.vGiftItemList.Add(giftItem);
                                }
                                temp.Add(item);
                            }
                            this.vMyPrizeRecordList = temp;
                            // The list is replaced as a whole, so the prize view is scrolled back
                            // to its first row after each page load.
                            if (_prizeBoxCtrl != null)
                                _prizeBoxCtrl.ScrollToTop();
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
                catch
                {
                }
            };
            NetImpl.Impl.NetRequest(tafReq);
        }

        /// <summary>
        /// Returns a cached image for a URL already seen. Otherwise it downloads the image
        /// synchronously on the calling thread, which is the UI thread for the pool setters, and
        /// caches it. An empty URL or a failed download returns defaultUserImage, which is null
        /// unless the caller supplies one.
        /// </summary>
        public BitmapImage url2BitmapImage(string url, BitmapImage defaultUserImage = null)
        {
            BitmapImage image = null;
            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    if (_cache.ContainsKey(url))
                    {
                        return _cache[url];
                    }
                    BitmapImage bitmapImage = new BitmapImage();
                    using (WebResponse webResponse = WebRequest.Create(url).GetResponse())
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        bitmapImage.BeginInit();
                        // OnLoad makes the decoder read the whole stream inside EndInit, so the
                        // image stays usable after the using blocks dispose the response stream.
                        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        bitmapImage.StreamSource = stream;
                        bitmapImage.EndInit();
                    }
                    // Only successful downloads are cached; a failure is retried the next time the
                    // same URL is asked for.
                    _cache[url] = bitmapImage;
                    image = _cache[url];
                }
            }
            catch (Exception)
            {
            }
            if (image == null)
            {
                image = defaultUserImage;
            }
            return image;
        }

        /// <summary>
        /// Maps count/max onto a bar of up to 173 pixels, and any nonzero width is raised to at
        /// least 15 so it stays visible. For 3 of 10 the width is 51.9; for 1 of 100 it is 1.73,
        /// raised to 15; for 0 it stays 0; for 20 of 10 it is capped at 173.
        /// </summary>
        public void UpdataChipProgress(int count, int max)
        {
            this.iChipCount = count;
            this.iChipMax = max;
            double offsetWidth = Math.Min((double)iChipCount / (double)iChipMax * 173d, 173);

            if (offsetWidth > 0)
            {
                offsetWidth = Math.Max(offsetWidth, 15);
            }
            this.dCurValueWidth = offsetWidth;
        }

        /// <summary>
        /// Builds the two columns for the selected tab: tab 0 uses the low list and any other index
        /// uses the high list. Each column is padded to at least three slots with empty items whose
        /// type and count are 0. New collections are assigned, so the bound lists refresh.
        /// </summary>
        public void UpdataGiftInfo()
        {
            ObservableCollection<GiftInfoItem> tempLeft = new ObservableCollection<GiftInfoItem>();
            ObservableCollection<GiftInfoItem> tempRight = new ObservableCollection<GiftInfoItem>();
            if (iTabIndex == 0)
            {
                for (int i = 0; i < vLowGiftList.Count; i++)
                {
                    GiftInfoItem item = new GiftInfoItem();
                    item.iItemType = vLowGiftList.ElementAt(i).iItemType;
                    item.iItemCount = vLowGiftList.ElementAt(i).iItemCount;
                    // Indexes below Count/2 go left and the rest go right, so an odd count puts
                    // the extra item on the right. Five items give 2 left and 3 right; the left
                    // then gets one empty slot.
                    if (i >= vLowGiftList.Count / 2)
                        tempRight.Add(item);
                    else
                        tempLeft.Add(item);
                }
            }
            else
            {

                for (int i = 0; i < vHigGiftList.Count; i++)
                {
                    GiftInfoItem item = new GiftInfoItem();
                    item.iItemType = vHigGiftList.ElementAt(i).iItemType;
                    item.iItemCount = vHigGiftList.ElementAt(i).iItemCount;
                    if (i >= vHigGiftList.Count / 2)
                        tempRight.Add(item);
                    else
                        tempLeft.Add(item);
                }
            }

            while (tempLeft.Count < 3)
            {
                GiftInfoItem item = new GiftInfoItem();
                item.iItemType = 0;
                item.iItemCount = 0;
                tempLeft.Add(item);
            }

            while (tempRight.Count < 3)
            {
                GiftInfoItem item = new GiftInfoItem();
                item.iItemType = 0;
                item.iItemCount = 0;
                tempRight.Add(item);
            }

            if ((tempLeft.Count != 3) && (tempLeft.Count > 1) && (tempLeft.Count < 4))
            {
                int j = 0;
                int count = tempLeft.Count;
                while (tempLeft.Count < 4)
                {
                    GiftInfoItem item = new GiftInfoItem();
                    item.iItemType = tempLeft.ElementAt(j % count).iItemType;
                    item.iItemCount = tempLeft.ElementAt(j % count).iItemCount;
                    j++;
                    tempLeft.Add(item);;
                }
            }

            if ((tempRight.Count != 3) && (tempRight.Count > 1) && (tempRight.Count < 4))
            {
                int j = 0;
                int count = tempRight.Count;
                while (tempRight.Count < 4)
                {
                    GiftInfoItem item = new GiftInfoItem();
                    item.iItemType = tempRight.ElementAt(j % count).iItemType;
                    item.iItemCount = tempRight.ElementAt(j % count).iItemCount;
                    j++;
                    tempRight.Add(item);
                }
            }

            this.vLeftGiftItemList = tempLeft;
            this.vRightGiftItemList = tempRight;
        }

        /// <summary>
        /// Thin pass-through to PropertyImpl, which supplies the display name for a gift id.
        /// </summary>
        public string GetPropName(int iSendGiftId)
        {
            return PropertyImpl.GetPropName(iSendGiftId);
        }


        /// <summary>
        /// Id 88888 always maps to the bundled fragment image. Any other id is looked up in
        /// PropertyImpl, and the bundled default gift image is returned when the lookup gives null.
        /// Both bundled images are loaded once and kept in static fields.
        /// </summary>
        public BitmapImage GetPropImage(int iSendGiftId)
        {
            if (iSendGiftId == 88888)
            {
                if (fragmentImage == null)
                {
                    fragmentImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.ExpressLotteryView;Component/Resources/common/giftFragment.png"));
                }
                return fragmentImage;
            }
            else
            {
                BitmapImage image = PropertyImpl.GetPropertyImageById(iSendGiftId);
                if(image == null)
                {
                    if(defaultGiftImage == null)
                    {
                        defaultGiftImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.ExpressLotteryView;Component/Resources/common/defaultGift.png"));
                    }
                    return defaultGiftImage;
                }
                return image;
            }
        }

        /// <summary>
        /// If the window already exists it is only shown again, with no new request and no second
        /// registration. Otherwise a new window is created, owned by GetVideoPlayWindow, the panel
        /// data is requested subject to the throttle, the Closed handler is attached, and the
        /// window is shown and registered for gift-box pushes.
        /// </summary>
        private void showMainWindow()
        {
            try
            {
                if (_mainWin != null)
                {
                    _mainWin.Show();
                }

                if (_mainWin == null)
                {
                    _mainWin = new ExpressLotteryWin();
                    _mainWin.Owner = GetVideoPlayWindow();
                    getBoxPanelInfo();
                    // On close, the gift-box group registration is dropped and _mainWin is
                    // cleared, so the next MainBtnClickCmd builds a fresh window. Paging, tab,
                    // view kind and property caches are reset as well.
                    _mainWin.Closed += (s, e) =>
                    {
                        try
                        {
                            this.RegisterGiftboxserver(false);
                            _mainWin = null;
                            bIsEndPage = false;
                            iStartPage = 0;
                            iTabIndex = 0;
                            eViewKind = PanelViewKind.Kind_Normal;
                            _propImgCache.Clear();
                            _propNameCache.Clear();
                        }
                        catch
                        {
                        }
                    };

                    _mainWin.Show();

                    // Registration follows Show. It returns false without registering when
                    // CenterInfo reports no login, and the window stays open anyway.
                    RegisterGiftboxserver(true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Joins or leaves the shared gift-box group on the websocket channel and logs the room ids
        /// with the direction. Returns false without doing anything when not logged in or when the
        /// call throws, and true otherwise.
        /// </summary>
        public bool RegisterGiftboxserver(bool register)
        {
            try
            {
                TafGlobalCommonRegister register_info = new TafGlobalCommonRegister();
                if (CenterInfo.Instance().bLogined == false)
                    return false;

                MessageBus.NetImpl.Impl.WsRegGlobalGroup("comm:giftboxserver", register);
                string info = string.Format("comm:giftboxserver pid={0}, tid={1}, sid={2}, register={3}", lPid, lTid, lSid, register);
                MessageBus.CommImpl.Impl.PostMessage(new TafLog(info, false));

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        private RelayCommand<object> _switchTabIndex;
        /// <summary>
        /// The parameter is the tab index as text; Convert.ToInt32 on its string form turns "1"
        /// into 1. A null or non-numeric parameter throws and the catch leaves the tab unchanged.
        /// After switching, the gift columns are rebuilt and the box control is reset.
        /// </summary>
        public RelayCommand<object> switchTabIndex
        {
            get
            {
                return _switchTabIndex ?? (_switchTabIndex = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        iTabIndex = Convert.ToInt32(obj.ToString());
                        UpdataGiftInfo();
                        if (_expressBoxCtrl != null)
                            _expressBoxCtrl.ReSetting();
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand<object> _clickLastAnchor;
        /// <summary>
        /// This command and the three after it jump to the room stored for one winner: the last
        /// winner of the big pool, of the small pool, and the big-record presenter of each pool.
        /// All four go through JumpChannel, which ignores empty ids and the current room.
        /// </summary>
        public RelayCommand<object> clickLastAnchor
        {
            get
            {
                return _clickLastAnchor ?? (_clickLastAnchor = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        JumpLastAnchor();
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand<object> _clickLastAnchor2;
        public RelayCommand<object> clickLastAnchor2
        {
            get
            {
                return _clickLastAnchor2 ?? (_clickLastAnchor2 = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        JumpLastAnchor2();
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand<object> _clickBigRecordLastAnchor;
        public RelayCommand<object> clickBigRecordLastAnchor
        {
            get
            {
                return _clickBigRecordLastAnchor ?? (_clickBigRecordLastAnchor = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        JumpBigRecordLastAnchor();
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand<object> _clickBigRecordLastAnchor2;
        public RelayCommand<object> clickBigRecordLastAnchor2
        {
            get
            {
                return _clickBigRecordLastAnchor2 ?? (_clickBigRecordLastAnchor2 = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        JumpBigRecordLastAnchor2();
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand<object> _BackToMainCmd;
        /// <summary>
        /// Only switches the page back to the lottery view; the prize record list and page index
        /// are kept for the next visit.
        /// </summary>
        public RelayCommand<object> BackToMainCmd
        {
            get
            {
                return _BackToMainCmd ?? (_BackToMainCmd = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        eViewKind = PanelViewKind.Kind_Normal;
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand<object> _GoPrizeBoxCmd;
        /// <summary>
        /// Opening the prize history clears both new-award flags and loads the page held in
        /// iStartPage, which is 0 after any reset.
        /// </summary>
        public RelayCommand<object> GoPrizeBoxCmd
        {
            get
            {
                return _GoPrizeBoxCmd ?? (_GoPrizeBoxCmd = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        eViewKind = PanelViewKind.Kind_MyPrizeBox;
                        this.bHaveNewAward = false;
                        this.bHaveNewAwardByWin = false;
                        getUserPrizeRecordList(iStartPage);
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand<object> _GoFirstPageCmd;
        /// <summary>
        /// Returns to page 0 and clears the end flag before loading. The page differs from
        /// lastReqPage only when another page was shown last, so the throttle can drop a repeat
        /// click within a second.
        /// </summary>
        public RelayCommand<object> GoFirstPageCmd
        {
            get
            {
                return _GoFirstPageCmd ?? (_GoFirstPageCmd = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        iStartPage = 0;
                        bIsEndPage = false;
                        getUserPrizeRecordList(iStartPage);
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand<object> _GoLastPageCmd;
        /// <summary>
        /// Moves one page back when not already on page 0 and clears the end flag, since a page
        /// before the end always has a following page. On page 0 it just reloads page 0.
        /// </summary>
        public RelayCommand<object> GoLastPageCmd
        {
            get
            {
                return _GoLastPageCmd ?? (_GoLastPageCmd = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        if (iStartPage > 0)
                        {
                            iStartPage--;
                            bIsEndPage = false;
                        }
                        getUserPrizeRecordList(iStartPage);
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private RelayCommand<object> _GoNextPageCmd;
        /// <summary>
        /// Advances only while bIsEndPage is false. That flag is set by the response of the
        /// previous page, so clicking before a response arrives uses the previous page's flag.
        /// </summary>
        public RelayCommand<object> GoNextPageCmd
        {
            get
            {
                return _GoNextPageCmd ?? (_GoNextPageCmd = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        if (!bIsEndPage)
                        {
                            iStartPage++;
                            getUserPrizeRecordList(iStartPage);
                        }
                    }
                    catch
                    {
                    }
                }));
            }
        }
        private RelayCommand<object> _sendGiftCmd;
        /// <summary>
        /// The parameter is the count as text; for example "10" sends iGiftId ten times. A null or
        /// non-numeric parameter throws and nothing is sent.
        /// </summary>
        public RelayCommand<object> sendGiftCmd
        {
            get
            {
                return _sendGiftCmd ?? (_sendGiftCmd = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        int count = Convert.ToInt32(obj.ToString());
                        reqQuickSendGift(this.iGiftId, count);
                    }
                    catch
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Checks run in this order: positive id and count, available login data, nonzero uid
        /// (otherwise a login request is posted), a nonzero lPid, and a lPid different from the
        /// user. Only then is the order placed, either directly or after the user confirms.
        /// </summary>
        public void reqQuickSendGift(int iCode, int iCount)
        {
            try
            {
                if (iCode <= 0 || iCount <= 0)
                    return;

                var loginProxy = NetImpl.Impl.loginProxy;
                if (loginProxy == null || loginProxy.LoginArgs == null)
                    return;

                if (loginProxy.LoginArgs.lUid == 0)
                {
                    ReqLoginWnd sendMsg = new ReqLoginWnd();
                    MessageBus.CommImpl.Impl.PostMessage(sendMsg);
                    return;
                }

                if (lPid == 0)
                {
                    ShowTipBox("前没有主播在直播间，不能赠送道具！");
                    return;
                }
                if (lPid == loginProxy.LoginArgs.lUid)
                {
                    ShowTipBox("对不起，你处于首麦状态，不能给自己送礼物！");
                    return;
                }

                // When the stored setting for this uid does not say to skip, a confirmation box
                // with gift name and count is posted, and the order continues only from its
                // callback. A stored true sends the order at once.
                if (!xmlFunc.IsPayShowMsg(loginProxy.LoginArgs.lUid))
                {
                    MessageBoxOnceExReq showReq = new MessageBoxOnceExReq();
                    showReq.MsgText = string.Format("是否送出 {0}X{1}，并参与大吉市？", PropertyImpl.GetPropName(iCode), iCount);
                    showReq.act += (ret) =>
                    {
                        // The result is read as bits. Bit 1 confirms the send; bit 2, checked only
                        // together with bit 1, stores the choice so later sends skip the box. A
                        // result of 3 sends and saves, 1 sends only, and 2 or 0 does nothing.
                        if ((ret & 1) == 1)
                        {
                            if ((ret & 2) == 2)
                            {
                                xmlFunc.SavePayShowMsg(loginProxy.LoginArgs.lUid, true);
                            }
                            SendModel model = new SendModel() { iItemId = iCode, iItemCount = iCount };
                            ReqGetSequence(loginProxy, model);
                        }
                    };
                    MessageBus.CommImpl.Impl.PostMessage(showReq);

                }
                else
                {
                    SendModel model = new SendModel() { iItemId = iCode, iItemCount = iCount };
                    ReqGetSequence(loginProxy, model);
                }
            }
            catch (Exception e1)
            {
                TafLog log = new TafLog(e1.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Asks the sequence service for an order id before the gift order. The model travels with
        /// the request as TempObj and comes back as the callback's second argument. Both a
        /// successful and a failed reply lead to SendGiftReqToServer, the latter with a locally
        /// generated id.
        /// </summary>
        private void ReqGetSequence(LoginProxy loginProxy, SendModel model)
        {
            try
            {
                GetSequenceReq req = new GetSequenceReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.iSeqNum = 1;
                req.iFromType = (int)PayFromType.HUANGFAN;
                req.iBusinessType = (int)PayBusinessType.ECOMMERCE;

                // The signature is the MD5 hex of uid, sequence number, source type and business
                // type written back to back, followed by a fixed suffix. The suffix differs
                // between the test and production environments, as reported by IsTestEnviroment.
                string text = "";
                if (NetImpl.Impl.IsTestEnviroment())
                {
                    text = string.Format("{0}{1}{2}{3}TEST_SIGN_SECRET_PLACEHOLDER", req.tId.lUid, req.iSeqNum, req.iFromType, req.iBusinessType);
                }
                else
                {
                    text = string.Format("{0}{1}{2}{3}PROD_SIGN_SECRET_PLACEHOLDER", req.tId.lUid, req.iSeqNum, req.iFromType, req.iBusinessType);
                }

                req.sSgin = GetMD5String(text);
                
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "sequenceui", "getSequence");
                tafReq.TempObj = model;
                tafReq.eReqMode = TafReq.ReqModeTag.wx_internet_first;
                tafReq.act2 += (obj, param) =>
                {
                    try
                    {
                        SendModel modelTemp = param as SendModel;
                        if (modelTemp == null)
                            return;
                        var rsp = WupHelper.PacketToResp<GetSequenceRsp>(obj);
                        string orderId = "";
                        // A reply counts as usable only with iRetCode 0 and a non-empty sSeq.
                        // Anything else, including a null decode, falls back to GetNativePayId, so
                        // an order is still placed with a client-made id.
                        if (rsp != null && rsp.iRetCode == 0 && !string.IsNullOrEmpty(rsp.sSeq))//获取seq成功
                        {
                            orderId = rsp.sSeq;
                            MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("rspcode={0}, seq={1}", rsp.iRetCode, rsp.sSeq), false));
                        }
                        else//获取seq失败
                        {
                            orderId = GetNativePayId();
                            MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("orderid={0}", orderId), false));
                        }
                        SendGiftReqToServer(loginProxy, modelTemp, orderId);
                    }
                    catch (Exception)
                    {
                    }
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception e1)
            {
                TafLog log = new TafLog(e1.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Builds the gift order from the current room ids, the model's item and count, and the
        /// login token and passport. It posts it using the same request mode as ReqGetSequence. The
        /// reply is shown to the user and logged; a null decode shows nothing.
        /// </summary>
        private void SendGiftReqToServer(LoginProxy loginProxy, SendModel model, string orderId)
        {
            try
            {
                SendCardPackageItemReq req = new SendCardPackageItemReq();
                req.tId = CenterInfo.Instance().UserId(false);
                // The request's lSid field receives lTid and lSubSid receives lSid, and the same
                // count is sent as both the item count and the group count.
                req.lSid = this.lTid;
                req.lSubSid = this.lSid;
                req.iItemCount = model.iItemCount;
                req.iItemCountByGroup = model.iItemCount;
                req.iItemType = model.iItemId;
                req.iFromType = (int)PayFromType.HUANGFAN;
                req.iTemplateType = (int)WupTemplateType.normal;
                req.lPresenterUid = lPid;
                req.iPayPloy = GetPayPloy();//付费道具下单策略
                req.iPayByFreeItem = 0;
                // The order id is upper-cased before sending, so a server sequence and a local id
                // are both sent in capitals.
                req.sPayId = orderId.ToUpper();//订单ID
                req.sToken = loginProxy.LoginArgs.sToken;//用户登陆token
                req.sPassport = loginProxy.LoginArgs.sPassport;
                TafReq tafReq = new TafReq();
                tafReq.eReqMode = TafReq.ReqModeTag.wx_internet_first;
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "sendCardPackageItem");
                tafReq.act += (obj) =>
                {
                    var rsp = WupHelper.PacketToResp<SendCardPackageItemRsp>(obj);
                    if (rsp != null)
                    {
                        ShowPayRespBox(rsp.iPayRespCode, rsp.sMsg);
                        MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("rspcode={0}, type={1}, count={2}, group={3}, puid={4}", rsp.iPayRespCode, rsp.iItemType, rsp.iItemCount, rsp.iItemGroup, rsp.lPresenterUid), false));
                    }
                };
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception e1)
            {
                TafLog log = new TafLog(e1.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Builds a 32-character id: a 14-digit local time, "09", "001", "0" and the last 12 hex
        /// digits of a new GUID. The GUID's default format has hyphens and no braces, so after
        /// removing hyphens it has 32 hex digits and the length check always passes. An exception
        /// yields an empty string.
        /// </summary>
        private static string GetNativePayId()
        {
            try
            {
                string time = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                string channelId = "09";//扣费渠道编号
                string productId = "001";
                string startNo = "0";

                string uuid = Guid.NewGuid().ToString().Replace("-", "").Replace("{", "").Replace("}", "");
                if (uuid.Length >= 12)
                {
                    uuid = uuid.Substring(uuid.Length - 12);
                }

                return string.Format("{0}{1}{2}{3}{4}", time, channelId, productId, startNo, uuid);
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Supplies the iPayPloy value placed on every gift order; the body returns 223.
        /// </summary>
        private int GetPayPloy()
        {
            try
            {
                return 223;
            }
            catch (Exception)
            {
            }
            return 255;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the text with MD5 and writes each of the 16 bytes as two
        /// lower-case hex digits, giving 32 characters. Any exception is logged and an empty string
        /// is returned, which then becomes the request signature.
        /// </summary>
        private string GetMD5String(string text)
        {
            try
            {
                MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
                byte[] result = md5CSP.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < result.Length; i++)
                {
                    sBuilder.Append(result[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }
            catch (Exception e1)
            {
                TafLog log = new TafLog(e1.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// Posts an information box with the cancel button hidden. The box is shown by whichever
        /// handler receives MessageBoxReq, so this call returns at once.
        /// </summary>
        private void ShowTipBox(string tipText)
        {
            try
            {
                MessageBoxReq req = new MessageBoxReq();
                req.MsgText = tipText;
                req.CancelVisible = false;
                CommImpl.Impl.PostMessage(req);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Code 0 is silent and code 26 posts the phone-binding request instead of a text box. Any
        /// other code shows the server's message when one is present, and otherwise the text mapped
        /// by GetPropRetCode.
        /// </summary>
        private void ShowPayRespBox(int code, string rspText)
        {
            try
            {
                string tipText = GetPropRetCode(code);
                if (code == 0)
                    return;
                if (code == 26)//实名认证
                {
                    LocalCommImpl.Instance().PostMessage(LocalCommDefine.ShowPayBindPhone, null);
                    return;
                }

                if (!string.IsNullOrEmpty(rspText))
                    tipText = rspText;

                ShowTipBox(tipText);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps known payment codes to failure texts. Any code not listed, such as 1 or 17, falls
        /// through to the generic failure text set at the start.
        /// </summary>
        private string GetPropRetCode(int code)
        {
            string tipText = "道具赠送失败";
            switch (code)
            {
                case 0: tipText = "消费成功!"; break;
                case 2: tipText = "道具赠送失败：扣费失败!"; break;
                case 3: tipText = "道具赠送失败：金豆不足!"; break;
                case 4: tipText = "道具赠送失败：等级不够!"; break;
                case 5: tipText = "道具赠送失败：没到时限!"; break;
                case 6: tipText = "道具赠送失败：付费道具关闭!"; break;
                case 7: tipText = "道具赠送失败：扣道具信息返回!"; break;
                case 8: tipText = "道具赠送失败：无效类型信息!"; break;
                case 9: tipText = "道具赠送失败：数量超出限制!"; break;
                case 10: tipText = "道具赠送失败：UDB验证失败!"; break;
                case 11: tipText = "道具赠送失败：防刷验证失败!"; break;
                case 12: tipText = "道具赠送失败：参数错误!"; break;
                case 13: tipText = "道具赠送失败：没有足够资源(针对免费道具)!"; break;
                case 14: tipText = "道具赠送失败：金豆冻结!"; break;
                case 15: tipText = "道具赠送失败：超出频率限制!"; break;
                case 16: tipText = "道具赠送失败：订单已经存在!"; break;
            }
            return tipText;
        }

        /// <summary>
        /// Returns a non-negative value below int.MaxValue; InitializeTestData takes it modulo
        /// small numbers for sample counts.
        /// </summary>
        public int rand()
        {
            return _rnd.Next(0, int.MaxValue);
        }
        /// <summary>
        /// The outer check avoids taking the lock once the instance exists. The inner check, made
        /// under the lock, stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static ExpressLotteryViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new ExpressLotteryViewModel();
                    }

                }
            }
            return _instance;
        }

        /// <summary>
        /// Throttle helper: returns the current tick when more than 1000 ms have passed since
        /// lastTickCount, and 0 otherwise, and callers treat 0 as too soon. With last 5000, a
        /// reading of 5800 returns 0 and 6200 returns 6200, which the caller stores as the new last
        /// time.
        /// </summary>
        public ulong CheckReqTime(ulong lastTickCount)
        {
            ulong curTickCount = Win32.GetTickCount64();
            if ((curTickCount - lastTickCount) > 1 * 1000)
                return curTickCount;
            return 0;
        }

        /// <summary>
        /// Measures the text with the named typeface at the given size. The width is truncated to
        /// an int and 10 is added. A measured 87.6 gives 97; with maxWidth 90 the result is capped
        /// to 90, and a maxWidth of 0 or below means no cap. Any exception returns 0.
        /// </summary>
        public int GetTextWidth(string stringInfo, int fontSize, int maxWidth = -1)
        {
            try
            {
                Typeface typeFace = new Typeface("微软雅黑");
                FormattedText fText = new FormattedText(stringInfo, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeFace, fontSize, Brushes.White);
                int resultWidth = (int)fText.WidthIncludingTrailingWhitespace + 10;
                if (maxWidth > 0 && resultWidth > maxWidth)
                    return maxWidth;
                return resultWidth;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// The property must be written before NotifyShowActivityButtons runs, because the notifier
        /// compares the new value with the last one it announced.
        /// </summary>
        private void SetShowExpressLottery(bool bshow)
        {
            bIsShowExpressLottery = bshow;
            NotifyShowActivityButtons();
        }

        /// <summary>
        /// Without small-pool data the big pool is always chosen. Otherwise the remaining times,
        /// statuses and next timestamps of both pools are passed to the overload. A null big pool
        /// throws inside the try and leaves bIsBigBox unchanged.
        /// </summary>
        private void SetIsBigBox(int iFlag, ZENTERIX.BoxScore tBoxScoreBig, ZENTERIX.BoxScore tBoxScoreSmall)
        {
            try
            {
                if (tBoxScoreSmall == null)
                {
                    bIsBigBox = true;
                }
                else
                {
                    SetIsBigBox(iFlag, tBoxScoreBig.iRemainTime, tBoxScoreSmall.iRemainTime,
                        tBoxScoreBig.iStatus, tBoxScoreSmall.iStatus, tBoxScoreBig.iNextTimestamp, tBoxScoreSmall.iNextTimestamp);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Picks the pool to show by the first rule that matches: flag 0 gives the big pool, then a
        /// running big countdown, then a running small countdown, then a big status of 2, then a
        /// small status of 2. Otherwise the pool with the earlier or equal next timestamp wins. For
        /// example, timestamps 1000 and 900 with nothing running select the small pool.
        /// </summary>
        public void SetIsBigBox(int iFlag, int iTime, int iTime2, int iStatus, int iStatus2, int iTimestamp, int iTimestamp2)
        {
            try
            {
                var bOldIsBigBox = bIsBigBox;
                if (iFlag == 0)
                {
                    bIsBigBox = true;
                }
                else if (iTime > 0)//大的开奖
                {
                    bIsBigBox = true;
                }
                else if (iTime2 > 0)//小盒子的开奖
                {
                    bIsBigBox = false;
                }
                else if (iStatus == 2)//大盒子动画
                {
                    bIsBigBox = true;
                }
                else if (iStatus2 == 2)//小盒子动画
                {
                    bIsBigBox = false;
                }
                else
                {
                    bIsBigBox = iTimestamp <= iTimestamp2;
                }
                // A log entry is posted only when the choice actually flips, with the old and new
                // value.
                if (bOldIsBigBox != bIsBigBox)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("{0}:{1} {2} bOldIsBigBox={3},bIsBigBox={4}", "", "SetIsBigBox", "改变大小奖池",
                        bOldIsBigBox, bIsBigBox), false));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 大奖池
        /// </summary>
        /// <param name="tBoxSoreInfo"></param>
        /// <param name="bReq"></param>
        private void SetBoxScoreBig(ZENTERIX.BoxScore tBoxSoreInfo, bool bReq)
        {
            // Applies one big-pool score to the plain properties. Push data whose lNewScore is -1
            // is skipped, while requested data is always applied. The last winner fields change
            // only when the data carries a winner uid. Counts, progress and the big record are
            // derived from the item value, and the open-hours text is rebuilt only for requested
            // data.
            try
            {
                if (!bReq && tBoxSoreInfo.lNewScore == -1)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("{0}:{1} {2} tBoxSoreInfo.lNewScore={3}", "", "SetBoxScoreBig", "大奖池不更新数据,直接返回",
                        tBoxSoreInfo.lNewScore), false));
                    return;
                }
                sGiftName = tBoxSoreInfo.sGiftName;
                // The switch tab is shown only when the pool's gift name equals this exact
                // literal; any other name hides it.
                if (sGiftName == "高级盒")
                {
                    bShowSwitchTab = true;
                }
                else
                {
                    bShowSwitchTab = false;
                }
                sStatusMsg = tBoxSoreInfo.sStatusMsg;
                nGiftId = tBoxSoreInfo.iItemType;
                lJackpotScore = tBoxSoreInfo.lNewScore; //奖池总额
                iJackpotStatus = (int)tBoxSoreInfo.iStatus; //奖池状态
                iNextTime = tBoxSoreInfo.iNextTime;
                // An item value of 0 is replaced by 1 on the received object before any division,
                // so the counts below cannot divide by zero.
                if (tBoxSoreInfo.iItemValue == 0)
                {
                    tBoxSoreInfo.iItemValue = 1;
                }
                // Without a winner uid, the previous winner's name, score and room ids stay as
                // they were, so the jump command keeps targeting the last known winner.
                if (tBoxSoreInfo.lUid != 0)
                {
                    sLastPidNickName = tBoxSoreInfo.sPidNickName;
                    sLastNickName = tBoxSoreInfo.sNickName;
                    lLastNickUid = tBoxSoreInfo.lUid;
                    lLastJackpotScore = tBoxSoreInfo.lLastScore;
                    // Whole ten-thousands, truncated: a last score of 125000 gives 12.
                    // lNewLastScore is the last new score divided by the item value in the same
                    // integer way.
                    lLastJackpotScoreW = lLastJackpotScore / 10000;
                    lNewLastScore = tBoxSoreInfo.lNewLastScore / tBoxSoreInfo.iItemValue;
                    lLastTid = tBoxSoreInfo.lTid;
                    lLastSid = tBoxSoreInfo.lSid;
                    lLastPid = tBoxSoreInfo.lPid;
                }
                lMinScore = tBoxSoreInfo.lMinScore;
                lMaxScore = tBoxSoreInfo.lMaxScore;
                // Downloaded synchronously on the UI thread unless cached. A failure leaves the
                // avatar null because no default image is passed.
                imgLastAvatar = url2BitmapImage(tBoxSoreInfo.sAvatar);
                // The number of full items the pool holds, capped at the maximum. With score 2500,
                // item value 1000 and max 10000, iSuperCount is 2 and iSuperMaxCount is 10; with
                // score 12000 it is capped at 10.
                if (lJackpotScore > lMaxScore)
                {
                    iSuperCount = (int)(lMaxScore / tBoxSoreInfo.iItemValue);
                }
                else
                {
                    iSuperCount = (int)(lJackpotScore / tBoxSoreInfo.iItemValue);
                }
                iSuperMaxCount = (int)(lMaxScore / tBoxSoreInfo.iItemValue);
                iNextTimestamp = tBoxSoreInfo.iNextTimestamp;
                // The remaining time is kept only when there is a last winner, and then the
                // current tick is stored as its start. Without a winner both values are forced to
                // 0.
                iRemainRefreshTime = iRemainTime = (int)tBoxSoreInfo.iRemainTime;
                if (iRemainRefreshTime != 0)
                {
                    if (lLastNickUid == 0)
                    {
                        iRemainRefreshTime = 0;
                        iRemainTime = 0;
                    }
                    else
                    {
                        iRemainTick = Win32.GetTickCount64();
                    }
                }

                // Progress to the next full item, in tenths. With score 2500 and item value 1000,
                // 2500 mod 1000 is 500 and 500*10/1000 gives 5. A score at or above the maximum
                // shows a full 10.
                if (lJackpotScore >= tBoxSoreInfo.lMaxScore)
                {
                    iProgressByShip = 10;
                }
                else
                {
                    int jackpot = (int)lJackpotScore % (int)tBoxSoreInfo.iItemValue;
                    iProgressByShip = (jackpot * 10) / (int)tBoxSoreInfo.iItemValue;
                }
                SetBigRecordBig(tBoxSoreInfo.tBigRecord);
                MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("{0}:{1} {2}, sGiftName={3},sStatusMsg={4},lNewScore={5}, iStatus={6}, iNextTime={7},iNextTimestamp={8},iRemainTime={9}, real_iRemainTime={10}, "
                    + "tBigRecord.iFlag={11},tBigRecord.iVersion={12},tBigRecord.iCountDown={13} ", "", "SetBoxScoreBig", bReq ? "主动请求的大奖池信息" : "推送更新的大奖池信息",
                    tBoxSoreInfo.sGiftName, tBoxSoreInfo.sStatusMsg, tBoxSoreInfo.lNewScore, tBoxSoreInfo.iStatus, tBoxSoreInfo.iNextTime, tBoxSoreInfo.iNextTimestamp, tBoxSoreInfo.iRemainTime, iRemainTime,
                    tBoxSoreInfo.tBigRecord.iFlag, tBoxSoreInfo.tBigRecord.iVersion, tBoxSoreInfo.tBigRecord.iCountDown), false));
                // With active hours 11 and 15 the text becomes " 11、15点", keeping the leading
                // space of the initial value. An empty list uses the fixed default text instead.
                if (bReq)
                {
                    sOpensTime = " ";
                    if (tBoxSoreInfo.vActiveHour.Count > 0)
                    {
                        for (int i = 0; i < tBoxSoreInfo.vActiveHour.Count; i++)
                        {
                            if (i == tBoxSoreInfo.vActiveHour.Count - 1)
                            {
                                sOpensTime += string.Format("{0}点", tBoxSoreInfo.vActiveHour.ElementAt(i));
                            }
                            else
                            {
                                sOpensTime += string.Format("{0}、", tBoxSoreInfo.vActiveHour.ElementAt(i));
                            }
                        }
                    }
                    else
                    {
                        sOpensTime = "11、15、19、22、0点";
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates the big pool's record countdown. A null record clears flag and version. A record
        /// with flag 1 is applied only when its version is not older than the stored one. Any other
        /// flag is copied as is and resets the version, so the next flag-1 record is accepted
        /// whatever its version.
        /// </summary>
        private void SetBigRecordBig(ZENTERIX.BigRecord tBigRecord)
        {
            try
            {
                if (tBigRecord == null)
                {
                    iBigRecordFlag = 0;
                    iBigRecordVersion = 0;
                    return;
                }
                if (1 == tBigRecord.iFlag)
                {
                    // An older version is ignored so that a late push cannot bring back a record
                    // that was already replaced; an equal version is applied again.
                    if (tBigRecord.iVersion < iBigRecordVersion)
                        return;

                    iBigRecordVersion = tBigRecord.iVersion;
                    iBigRecordRemainRefreshTime = iBigRecordCountDown = tBigRecord.iCountDown;
                    iBigRecordItemType = tBigRecord.iItemType;
                    // A zero countdown clears the flag, so a record without time left is not shown
                    // even though its other fields are stored.
                    if (iBigRecordRemainRefreshTime != 0)
                    {
                        iBigRecordRemainTick = Win32.GetTickCount64();
                        iBigRecordFlag = tBigRecord.iFlag;
                    }
                    else
                        iBigRecordFlag = 0;

                    if (iBigRecordRemainRefreshTime > _nBigRecordTimerZoom)
                    {
                        //大于60秒，显示正常字体
                        bBigRecordTimerZoom = false;
                    }
                    else
                    {
                        bBigRecordTimerZoom = true;
                    }

                    lBigRecordUserUid = tBigRecord.lUid;
                    // A record without a user shows the placeholder text for both names and clears
                    // both avatars.
                    if (lBigRecordUserUid == 0)
                    {
                        sBigRecordUserNickName = "虚位以待";
                        imgBigRecordUserAvatar = null;
                        sBigRecordPidNickName = "虚位以待";
                        imgBigRecordPidAvatar = null;
                    }
                    else
                    {
                        sBigRecordUserNickName = tBigRecord.sUidNickName;
                        imgBigRecordUserAvatar = url2BitmapImage(tBigRecord.sUidAvatar);
                        sBigRecordPidNickName = tBigRecord.sPidNickName;
                        imgBigRecordPidAvatar = url2BitmapImage(tBigRecord.sPidAvatar);
                    }

                    // The jump target comes from the record's presenter info, which
                    // clickBigRecordLastAnchor later passes to JumpChannel.
                    lBigRecordLastTid = tBigRecord.tPresenterInfo.lTid;
                    lBigRecordLastSid = tBigRecord.tPresenterInfo.lSid;
                    lBigRecordLastPid = tBigRecord.tPresenterInfo.lUid;
                }
                else
                {
                    iBigRecordVersion = 0;
                    iBigRecordFlag = tBigRecord.iFlag;
                }
            }
            catch (Exception)
            {
                iBigRecordFlag = 0;
                iBigRecordVersion = 0;
            }
        }

        /// <summary>
        /// 小奖池
        /// </summary>
        /// <param name="tBoxSoreInfo"></param>
        private void SetBoxScoreSmall(ZENTERIX.BoxScore tBoxSoreInfo, bool bReq)
        {
            // Small-pool mirror of SetBoxScoreBig, writing the properties ending in 2 and using
            // SetBigRecordSmall. Unlike the big version, a null pool returns at once instead of
            // ending in the catch. The same -1 skip, item-value guard, winner rule, count and
            // progress formulas apply.
            try
            {
                if (tBoxSoreInfo == null)
                    return;
                if (!bReq && tBoxSoreInfo.lNewScore == -1)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("{0}:{1} {2} tBoxSoreInfo.lNewScore={3}", "", "SetBoxScoreSmall", "小奖池不更新数据,直接返回",
                        tBoxSoreInfo.lNewScore), false));
                    return;
                }
                sGiftName2 = tBoxSoreInfo.sGiftName;
                if (sGiftName2 == "高级盒")
                {
                    bShowSwitchTab2 = true;
                }
                else
                {
                    bShowSwitchTab2 = false;
                }
                sStatusMsg2 = tBoxSoreInfo.sStatusMsg;
                nGiftId2 = tBoxSoreInfo.iItemType;
                lJackpotScore2 = tBoxSoreInfo.lNewScore; //奖池总额
                iJackpotStatus2 = (int)tBoxSoreInfo.iStatus; //奖池状态
                iNextTime2 = tBoxSoreInfo.iNextTime;
                if (tBoxSoreInfo.iItemValue == 0)
                {
                    tBoxSoreInfo.iItemValue = 1;
                }
                if (tBoxSoreInfo.lUid != 0)
                {
                    sLastPidNickName2 = tBoxSoreInfo.sPidNickName;
                    sLastNickName2 = tBoxSoreInfo.sNickName;
                    lLastNickUid2 = tBoxSoreInfo.lUid;
                    lLastJackpotScore2 = tBoxSoreInfo.lLastScore;
                    lLastJackpotScoreW2 = lLastJackpotScore2 / 10000;
                    lNewLastScore2 = tBoxSoreInfo.lNewLastScore / tBoxSoreInfo.iItemValue;
                    lLastTid2 = tBoxSoreInfo.lTid;
                    lLastSid2 = tBoxSoreInfo.lSid;
                    lLastPid2 = tBoxSoreInfo.lPid;
                }
                lMinScore2 = tBoxSoreInfo.lMinScore;
                lMaxScore2 = tBoxSoreInfo.lMaxScore;
                imgLastAvatar2 = url2BitmapImage(tBoxSoreInfo.sAvatar);
                if (lJackpotScore2 > lMaxScore2)
                {
                    iSuperCount2 = (int)(lMaxScore2 / tBoxSoreInfo.iItemValue);
                }
                else
                {
                    iSuperCount2 = (int)(lJackpotScore2 / tBoxSoreInfo.iItemValue);
                }
                iSuperMaxCount2 = (int)(lMaxScore2 / tBoxSoreInfo.iItemValue);
                iNextTimestamp2 = tBoxSoreInfo.iNextTimestamp;
                iRemainRefreshTime2 = iRemainTime2 = (int)tBoxSoreInfo.iRemainTime;
                // As for the big pool: the countdown survives only when a last winner is known,
                // and its start tick is stored in iRemainTick2.
                if (iRemainRefreshTime2 != 0)
                {
                    if (lLastNickUid2 == 0)
                    {
                        iRemainRefreshTime2 = 0;
                        iRemainTime2 = 0;
                    }
                    else
                    {
                        iRemainTick2 = Win32.GetTickCount64();
                    }
                }

                // Same tenths formula as the big pool: score 750 with item value 500 gives
                // 250*10/500 = 5.
                if (lJackpotScore2 >= tBoxSoreInfo.lMaxScore)
                {
                    iProgressByShip2 = 10;
                }
                else
                {
                    int jackpot = (int)lJackpotScore2 % (int)tBoxSoreInfo.iItemValue;
                    iProgressByShip2 = (jackpot * 10) / (int)tBoxSoreInfo.iItemValue;
                }
                SetBigRecordSmall(tBoxSoreInfo.tBigRecord);
                MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("{0}:{1} {2}, sGiftName={3},sStatusMsg={4},lNewScore={5}, iStatus={6}, iNextTime={7},iNextTimestamp={8},iRemainTime={9}, real_iRemainTime={10}, "
                    + "tBigRecord.iFlag={11},tBigRecord.iVersion={12},tBigRecord.iCountDown={13} ", "", "SetBoxScoreSmall", bReq ? "主动请求的小奖池信息" : "推送更新的小奖池信息",
                    tBoxSoreInfo.sGiftName, tBoxSoreInfo.sStatusMsg, tBoxSoreInfo.lNewScore, tBoxSoreInfo.iStatus, tBoxSoreInfo.iNextTime, tBoxSoreInfo.iNextTimestamp, tBoxSoreInfo.iRemainTime, iRemainTime,
                    tBoxSoreInfo.tBigRecord.iFlag, tBoxSoreInfo.tBigRecord.iVersion, tBoxSoreInfo.tBigRecord.iCountDown), false));
                if (bReq)
                {
                    sOpensTime2 = " ";
                    if (tBoxSoreInfo.vActiveHour.Count > 0)
                    {
                        for (int i = 0; i < tBoxSoreInfo.vActiveHour.Count; i++)
                        {
                            if (i == tBoxSoreInfo.vActiveHour.Count - 1)
                            {
                                sOpensTime2 += string.Format("{0}点", tBoxSoreInfo.vActiveHour.ElementAt(i));
                            }
                            else
                            {
                                sOpensTime2 += string.Format("{0}、", tBoxSoreInfo.vActiveHour.ElementAt(i));
                            }
                        }
                    }
                    else
                    {
                        sOpensTime2 = "11、15、19、22、0点";
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Small-pool mirror of SetBigRecordBig, writing the properties ending in 2 with the same
        /// rules for null records, versions, zero countdowns, empty users and the jump target.
        /// </summary>
        private void SetBigRecordSmall(ZENTERIX.BigRecord tBigRecord)
        {
            try
            {
                if (tBigRecord == null)
                {
                    iBigRecordFlag2 = 0;
                    iBigRecordVersion2 = 0;
                    return;
                }
                if (1 == tBigRecord.iFlag)
                {
                    if (tBigRecord.iVersion < iBigRecordVersion2)
                        return;

                    iBigRecordVersion2 = tBigRecord.iVersion;
                    iBigRecordRemainRefreshTime2 = iBigRecordCountDown2 = tBigRecord.iCountDown;
                    iBigRecordItemType2 = tBigRecord.iItemType;
                    if (iBigRecordRemainRefreshTime2 != 0)
                    {
                        iBigRecordRemainTick2 = Win32.GetTickCount64();
                        iBigRecordFlag2 = tBigRecord.iFlag;
                    }
                    else
                        iBigRecordFlag2 = 0;

                    if (iBigRecordRemainRefreshTime2 > _nBigRecordTimerZoom)
                    {
                        //大于60秒，显示正常字体
                        bBigRecordTimerZoom2 = false;
                    }
                    else
                    {
                        bBigRecordTimerZoom2 = true;
                    }

                    lBigRecordUserUid2 = tBigRecord.lUid;
                    if (lBigRecordUserUid2 == 0)
                    {
                        sBigRecordUserNickName2 = "虚位以待";
                        imgBigRecordUserAvatar2 = null;
                        sBigRecordPidNickName2 = "虚位以待";
                        imgBigRecordPidAvatar2 = null;
                    }
                    else
                    {
                        sBigRecordUserNickName2 = tBigRecord.sUidNickName;
                        imgBigRecordUserAvatar2 = url2BitmapImage(tBigRecord.sUidAvatar);
                        sBigRecordPidNickName2 = tBigRecord.sPidNickName;
                        imgBigRecordPidAvatar2 = url2BitmapImage(tBigRecord.sPidAvatar);
                    }

                    lBigRecordLastTid2 = tBigRecord.tPresenterInfo.lTid;
                    lBigRecordLastSid2 = tBigRecord.tPresenterInfo.lSid;
                    lBigRecordLastPid2 = tBigRecord.tPresenterInfo.lUid;
                }
                else
                {
                    iBigRecordFlag2 = tBigRecord.iFlag;
                    iBigRecordVersion2 = 0;
                }
            }
            catch (Exception)
            {
                iBigRecordFlag2 = 0;
                iBigRecordVersion2 = 0;
            }
        }

        /// <summary>
        /// Posts the show or hide request for the activity button only when the visible state
        /// changes. Repeated calls with the same value, such as CleanState followed by a negative
        /// response, send nothing further.
        /// </summary>
        private void NotifyShowActivityButtons()
        {
            try
            {
                if (_bIsShowExpressLotteryOld == bIsShowExpressLottery)
                    return;
                _bIsShowExpressLotteryOld = bIsShowExpressLottery;
                MessageBus.CmdWatchView.ShowActivityButtons act = new MessageBus.CmdWatchView.ShowActivityButtons();
                act.activityButtonType = MessageBus.CmdWatchView.ActivityButtonType.ExpressLottery;
                act.activityData.bShow = bIsShowExpressLottery;
                MessageBus.CommImpl.Impl.PostMessage(act);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each of these four helpers passes one stored tid, sid and pid triple to JumpChannel; all
        /// of them may still be 0 when no winner or record has been seen.
        /// </summary>
        public void JumpLastAnchor()
        {
            JumpChannel(this.lLastTid, this.lLastSid, this.lLastPid);
        }
        public void JumpLastAnchor2()
        {
            JumpChannel(this.lLastTid2, this.lLastSid2, this.lLastPid2);
        }
        public void JumpBigRecordLastAnchor()
        {
            JumpChannel(this.lBigRecordLastTid, this.lBigRecordLastSid, this.lBigRecordLastPid);
        }
        public void JumpBigRecordLastAnchor2()
        {
            JumpChannel(this.lBigRecordLastTid2, this.lBigRecordLastSid2, this.lBigRecordLastPid2);
        }

        /// <summary>
        /// Does nothing when either target id is 0 or the target equals the current room. Otherwise
        /// the lottery window is closed before SwitchRoom, so its Closed handler unregisters the
        /// group first.
        /// </summary>
        public void JumpChannel(long lJmpTid, long lJmpSid, long lJmpPid)
        {
            try
            {
                if (lJmpTid == 0 || lJmpSid == 0)
                    return;
                if (lJmpTid == lTid && lJmpSid == lSid)
                    return;
                if (_mainWin != null)
                {
                    _mainWin.Close();
                    _mainWin = null;
                }
                CenterInfo.Instance().SwitchRoom(lJmpPid, lJmpTid, lJmpSid, "");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The countdown is derived from elapsed ticks rather than decremented, so a skipped tick
        /// does not drift. With a countdown of 90 and 30.4 s elapsed, 30 whole seconds give 60
        /// remaining, and the zoom flag turns on because 60 is not above the threshold. Once the
        /// elapsed time passes the countdown, both are set to 0.
        /// </summary>
        private void CheckBigRecordTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (iBigRecordCountDown > 0)
                    {
                        var nRemainTime = (int)(Win32.GetTickCount64() - iBigRecordRemainTick) / 1000;
                        if (nRemainTime <= iBigRecordCountDown)
                        {
                            iBigRecordRemainRefreshTime = (iBigRecordCountDown - nRemainTime);
                        }
                        else
                        {
                            iBigRecordRemainRefreshTime = iBigRecordCountDown = 0;
                        }

                        //显示60秒以内的倒计时
                        if (iBigRecordRemainRefreshTime > _nBigRecordTimerZoom)
                        {
                            //大于60秒，显示正常字体
                            bBigRecordTimerZoom = false;
                        }
                        else
                        {
                            bBigRecordTimerZoom = true;
                        }
                    }
                    else
                    {
                        // With no countdown left, every tick clears the flag and version, so the
                        // next flag-1 record is accepted whatever its version.
                        iBigRecordFlag = 0;
                        iBigRecordVersion = 0;
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same countdown as the big pool, but on the properties ending in 2, with the small pool's
        /// start tick and the same 60-second zoom threshold.
        /// </summary>
        private void CheckBigRecordTimer_Elapsed2(object sender, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (iBigRecordCountDown2 > 0)
                    {
                        var nRemainTime = (int)(Win32.GetTickCount64() - iBigRecordRemainTick2) / 1000;
                        if (nRemainTime <= iBigRecordCountDown2)
                        {
                            iBigRecordRemainRefreshTime2 = (iBigRecordCountDown2 - nRemainTime);
                        }
                        else
                        {
                            iBigRecordRemainRefreshTime2 = iBigRecordCountDown2 = 0;
                        }

                        //显示60秒以内的倒计时
                        if (iBigRecordRemainRefreshTime2 > _nBigRecordTimerZoom)
                        {
                            //大于60秒，显示正常字体
                            bBigRecordTimerZoom2 = false;
                        }
                        else
                        {
                            bBigRecordTimerZoom2 = true;
                        }
                    }
                    else
                    {
                        iBigRecordFlag2 = 0;
                        iBigRecordVersion2 = 0;
                    }
                });
            }
            catch
            {
            }
        }
    }
}
