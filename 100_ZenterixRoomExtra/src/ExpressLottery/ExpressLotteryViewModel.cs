/*
 * Runs a live-room lottery panel through one shared view model. It requests panel state with
 * getBoxPanelInfo and receives pushed prize and score updates through three registered network
 * signals. Both paths copy the data into bindable properties for a big pool and a second pool,
 * whose fields carry a 2 suffix. Room entry and exit arrive as dispatcher messages that start or
 * clear the state, and each login change cleans the state and requests it again. Network callbacks
 * and System.Timers handlers pass their work to DispatcherHelper.InvokeOnUIAsync before they touch
 * bound state. Gift sending may ask the user to confirm, and the per-user choice in _userListMap
 * is saved to and loaded from local settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using ZENTERIX;
using Wup;
using Wup.Jce;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.Dispatcher;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using BelvaTra.UILibrary.Helper;
using Zenterix.RoomExtra.UPLoad;
using Zenterix.MsgBus;
using Zenterix.RoomExtra.UPActivity;
using Zenterix.MsgBus.UPBusiness;
using System.Windows.Controls;
using Timer = System.Timers.Timer;
using Zenterix.RoomExtra.ExpressLottery.Win;
using Zenterix.RoomExtra.ExpressLottery.LocalProtocol;
using System.Diagnostics;

namespace Zenterix.RoomExtra.ExpressLottery
{
    /// <summary>
    /// One instance is shared through Instance(), and the parameterless constructor has no access
    /// modifier, so it is private. Every XAML binding, timer, network signal and dispatcher handler
    /// in this class works on that same object.
    /// </summary>
    class ExpressLotteryViewModel : ViewModelBase
    {
        /// <summary>
        /// The single lottery window. It is null while no window is open. showMainWindow creates
        /// it, and the window's Closed handler, JumpChannel and the ActivityWork handler set it
        /// back to null. CleanState closes it, and the Closed handler then does the clearing.
        /// </summary>
        private ExpressLotteryWin _mainWin = null;

        /// <summary>
        /// Set from outside through the public setter. Push handling and tab switching use it to
        /// play gift animations and to reset the box view. Some call sites check it for null first.
        /// </summary>
        public ExpressBoxControl _expressBoxCtrl{ get; set; }
        /// <summary>
        /// The personal prize list control, assigned from outside. getUserPrizeRecordList scrolls
        /// it to the top after each page loads, but only when it is not null.
        /// </summary>
        public MyPrizeBoxPannel _prizeBoxCtrl { get; set; }
        public bool IsLogin { get;set;}
        public enum PanelViewKind
        {
            Kind_Normal,
            Kind_MyPrizeBox
        }

        /// <summary>
        /// Backing field for the double-checked singleton in Instance(). LockInstance guards only
        /// its creation.
        /// </summary>
        public static ExpressLotteryViewModel _instance = null;
        private static object LockInstance = new object();

        #region Bind To XAML 

        private Dictionary<string, BitmapImage> _cache = new Dictionary<string, BitmapImage>();
        public bool IsShowPayMsgBox { get; set; } = true;
        private Dictionary<string, BitmapImage> _propImgCache = new Dictionary<string, BitmapImage>();
        private Dictionary<string, string> _propNameCache = new Dictionary<string, string>(); 

        /// <summary>
        /// Picks between the main panel and the personal prize box. GoPrizeBoxCmd and BackToMainCmd
        /// switch it, and CleanState and the window's Closed handler reset it to Kind_Normal.
        /// </summary>
        PanelViewKind _eViewKind = PanelViewKind.Kind_Normal;
        public PanelViewKind eViewKind
        {
            get
            {
                return _eViewKind;
            }
            set
            {
                Set(nameof(eViewKind), ref _eViewKind, value);
            }
        }

        private int _nSendGiftId = 20293;
        public int nSendGiftId
        {
            get
            {
                return _nSendGiftId;
            }
            set
            {
                Set(nameof(nSendGiftId), ref _nSendGiftId, value);
            }
        }

        private string _sSendGiftName = "";
        public string sSendGiftName
        {
            get
            {
                return _sSendGiftName;
            }
            set
            {
                Set(nameof(sSendGiftName), ref _sSendGiftName, value);
            }
        } 

        BitmapImage _imgSendGift = null;
        public BitmapImage imgSendGift
        {
            get
            {
                return _imgSendGift;
            }
            set
            {
                Set(nameof(imgSendGift), ref _imgSendGift, value);
            }
        }

        /// <summary>
        /// Item type of the big pool, copied from the score info in SetBoxScoreBig. nGiftId2 holds
        /// the same value for the second pool.
        /// </summary>
        int _nGiftId = 0;
        public int nGiftId
        {
            get
            {
                return _nGiftId;
            }
            set
            {
                Set(nameof(nGiftId), ref _nGiftId, value);
            }
        }

        /// <summary>
        /// SetBoxScoreBig sets this to true only when the pool's gift name equals the fixed
        /// box-name string it compares against. Any other name, including an empty one, sets it to
        /// false. bShowSwitchTab2 follows the same rule for the second pool.
        /// </summary>
        bool _bShowSwitchTab = false;
        public bool bShowSwitchTab
        {
            get
            {
                return _bShowSwitchTab;
            }
            set
            {
                Set(nameof(bShowSwitchTab), ref _bShowSwitchTab, value);
            }
        }

        string _sGiftName = "";
        public string sGiftName
        {
            get
            {
                return _sGiftName;
            }
            set
            {
                Set(nameof(sGiftName), ref _sGiftName, value);
            }
        }

        string _sStatusMsg = "";
        public string sStatusMsg
        {
            get
            {
                return _sStatusMsg;
            }
            set
            {
                Set(nameof(sStatusMsg), ref _sStatusMsg, value);
            }
        }

        /// <summary>
        /// Each property named with a trailing 2 mirrors the unsuffixed property of the same name.
        /// SetBoxScoreSmall and SetBigRecordSmall write the suffixed ones from the second score
        /// info, and SetBoxScoreBig and SetBigRecordBig write the unsuffixed ones.
        /// </summary>
        int _nGiftId2 = 0;
        public int nGiftId2
        {
            get
            {
                return _nGiftId2;
            }
            set
            {
                Set(nameof(nGiftId2), ref _nGiftId2, value);
            }
        }

        bool _bShowSwitchTab2 = false;
        public bool bShowSwitchTab2
        {
            get
            {
                return _bShowSwitchTab2;
            }
            set
            {
                Set(nameof(bShowSwitchTab2), ref _bShowSwitchTab2, value);
            }
        }

        string _sGiftName2 = "";
        public string sGiftName2
        {
            get
            {
                return _sGiftName2;
            }
            set
            {
                Set(nameof(sGiftName2), ref _sGiftName2, value);
            }
        }

        string _sStatusMsg2 = "";
        public string sStatusMsg2
        {
            get
            {
                return _sStatusMsg2;
            }
            set
            {
                Set(nameof(sStatusMsg2), ref _sStatusMsg2, value);
            }
        }

        string _sSuperGiftName = "碎片";
        public string sSuperGiftName
        {
            get
            {
                return _sSuperGiftName;
            }
            set
            {
                Set(nameof(sSuperGiftName), ref _sSuperGiftName, value);
            }
        }

        string _sAnchorName = " ";
        public string sAnchorName
        {
            get
            {
                return _sAnchorName;
            }
            set
            {
                Set(nameof(sAnchorName), ref _sAnchorName, value);
            }
        }

        bool _bAnchor = false;
        public bool bAnchor
        {
            get
            {
                return _bAnchor;
            }
            set
            {
                Set(nameof(bAnchor), ref _bAnchor, value);
            }
        }

        bool _bIsShowExpressLottery = false;
        public bool bIsShowExpressLottery
        {
            get
            {
                return _bIsShowExpressLottery;
            }
            set
            {
                Set(nameof(bIsShowExpressLottery), ref _bIsShowExpressLottery, value);
            }
        }

        /// <summary>
        /// Box flag from the last panel response. SetIsBigBox reads it on every later score push,
        /// and a value of 0 forces the big pool regardless of timers or status.
        /// </summary>
        int _iBoxFlag = 0;
        public int iBoxFlag
        {
            get
            {
                return _iBoxFlag;
            }
            set
            {
                Set(nameof(iBoxFlag), ref _iBoxFlag, value);
            }
        }

        /// <summary>
        /// Chosen by SetIsBigBox from the flag, the remaining times, the statuses and the next
        /// timestamps of both pools. A change in its value is logged.
        /// </summary>
        bool _bIsBigBox = false;
        public bool bIsBigBox
        {
            get
            {
                return _bIsBigBox;
            }
            set
            {
                Set(nameof(bIsBigBox), ref _bIsBigBox, value);
            }
        }

        int _iNextTimestamp = 0;
        public int iNextTimestamp
        {
            get
            {
                return _iNextTimestamp;
            }
            set
            {
                Set(nameof(iNextTimestamp), ref _iNextTimestamp, value);
            }
        }
        int _iNextTimestamp2 = 0;
        public int iNextTimestamp2
        {
            get
            {
                return _iNextTimestamp2;
            }
            set
            {
                Set(nameof(iNextTimestamp2), ref _iNextTimestamp2, value);
            }
        }


        /// <summary>
        /// Index of the selected tab. UpdataGiftInfo shows the low gift list when this is 0 and the
        /// high list for any other value. OnGiftBoxPrizeNoticeByUid compares it with the pushed box
        /// type to decide which animation to play.
        /// </summary>
        int _iTabIndex = 0;
        public int iTabIndex
        {
            get
            {
                return _iTabIndex;
            }
            set
            {
                Set(nameof(iTabIndex), ref _iTabIndex, value);
            }
        }

        /// <summary>
        /// Badge flags for new personal prizes. The push for the current user sets them, and
        /// opening the prize box or logging out clears them. The ByWin flag is set only when the
        /// push arrives while no window is open.
        /// </summary>
        bool _bHaveNewAward = false;
        public bool bHaveNewAward
        {
            get
            {
                return _bHaveNewAward;
            }
            set
            {
                Set(nameof(bHaveNewAward), ref _bHaveNewAward, value);
            }
        }
        bool _bHaveNewAwardByWin = false;
        public bool bHaveNewAwardByWin
        {
            get
            {
                return _bHaveNewAwardByWin;
            }
            set
            {
                Set(nameof(bHaveNewAwardByWin), ref _bHaveNewAwardByWin, value);
            }
        }

        bool _bGiftScrollCartoonIng = false;
        public bool bGiftScrollCartoonIng
        {
            get
            {
                return _bGiftScrollCartoonIng;
            }
            set
            {
                Set(nameof(bGiftScrollCartoonIng), ref _bGiftScrollCartoonIng, value);
            }
        }

        /// <summary>
        /// Zero-based page of the personal prize list. getUserPrizeRecordList turns it into a
        /// record offset of iStartPage times 10, so page 2 starts at record 20.
        /// </summary>
        int _iStartPage = 0;
        public int iStartPage
        {
            get
            {
                return _iStartPage;
            }
            set
            {
                Set(nameof(iStartPage), ref _iStartPage, value);
            }
        }

        /// <summary>
        /// True when the last page request returned fewer than iCount + 1 records. GoNextPageCmd
        /// will not move forward while this is true.
        /// </summary>
        bool _bIsEndPage = false;
        public bool bIsEndPage
        {
            get
            {
                return _bIsEndPage;
            }
            set
            {
                Set(nameof(bIsEndPage), ref _bIsEndPage, value);
            }
        }

        int _iLeftExpressBox = 0;
        public int iLeftExpressBox
        {
            get
            {
                return _iLeftExpressBox;
            }
            set
            {
                Set(nameof(iLeftExpressBox), ref _iLeftExpressBox, value);
            }
        }

        /// <summary>
        /// Seconds left on the big pool's countdown as last received. It is cleared to 0 when the
        /// pool has no last winner uid, and SetBoxScoreBig stores iRemainTick alongside it as the
        /// tick count at the moment of receipt.
        /// </summary>
        int _iRemainRefreshTime = 0;
        public int iRemainRefreshTime {
            get
            {
                return _iRemainRefreshTime;
            }
            set
            {
                Set(nameof(iRemainRefreshTime), ref _iRemainRefreshTime, value);
            }
        }

        int _iRemainTime = 0;
        public int iRemainTime
        {
            get
            {
                return _iRemainTime;
            }
            set
            {
                Set(nameof(iRemainTime), ref _iRemainTime, value);
            }
        }

        ulong _iRemainTick = 0;
        public ulong iRemainTick
        {
            get
            {
                return _iRemainTick;
            }
            set
            {
                Set(nameof(iRemainTick), ref _iRemainTick, value);
            }
        }

        int _iRemainRefreshTime2 = 0;
        public int iRemainRefreshTime2
        {
            get
            {
                return _iRemainRefreshTime2;
            }
            set
            {
                Set(nameof(iRemainRefreshTime2), ref _iRemainRefreshTime2, value);
            }
        }

        int _iRemainTime2 = 0;
        public int iRemainTime2
        {
            get
            {
                return _iRemainTime2;
            }
            set
            {
                Set(nameof(iRemainTime2), ref _iRemainTime2, value);
            }
        }

        ulong _iRemainTick2 = 0;
        public ulong iRemainTick2
        {
            get
            {
                return _iRemainTick2;
            }
            set
            {
                Set(nameof(iRemainTick2), ref _iRemainTick2, value);
            }
        }

        /// <summary>
        /// Progress within the current item unit, from 0 to 10, computed in SetBoxScoreBig from the
        /// remainder of the score divided by the item value. It is 10 once the score reaches the
        /// pool's maximum.
        /// </summary>
        int _iProgressByShip = 0;
        public int iProgressByShip
        {
            get
            {
                return _iProgressByShip;
            }
            set
            {
                Set(nameof(iProgressByShip), ref _iProgressByShip, value);
            }
        }
        int _iProgressByShip2 = 0;
        public int iProgressByShip2
        {
            get
            {
                return _iProgressByShip2;
            }
            set
            {
                Set(nameof(iProgressByShip2), ref _iProgressByShip2, value);
            }
        }

        /// <summary>
        /// Recent wins across all users, newest first. Both the panel response and the push handler
        /// cap the list at 5 entries.
        /// </summary>
        ObservableCollection<AllPrizeRecordItem> _vAllPrizeRecordList = new ObservableCollection<AllPrizeRecordItem>();
        public ObservableCollection<AllPrizeRecordItem> vAllPrizeRecordList
        {
            get
            {
                return _vAllPrizeRecordList;
            }
            set
            {
                Set(nameof(vAllPrizeRecordList), ref _vAllPrizeRecordList, value);
            }
        }

        /// <summary>
        /// Left and right halves of the gift grid for the current tab. UpdataGiftInfo rebuilds them
        /// and pads each half to at least three slots.
        /// </summary>
        ObservableCollection<GiftInfoItem> _vLeftGiftItemList = new ObservableCollection<GiftInfoItem>();
        public ObservableCollection<GiftInfoItem> vLeftGiftItemList
        {
            get
            {
                return _vLeftGiftItemList;
            }
            set
            {
                Set(nameof(vLeftGiftItemList), ref _vLeftGiftItemList, value);
            }
        }

        ObservableCollection<GiftInfoItem> _vRightGiftItemList = new ObservableCollection<GiftInfoItem>();
        public ObservableCollection<GiftInfoItem> vRightGiftItemList
        {
            get
            {
                return _vRightGiftItemList;
            }
            set
            {
                Set(nameof(vRightGiftItemList), ref _vRightGiftItemList, value);
            }
        }

        /// <summary>
        /// Current pool score, taken directly from lNewScore. A pushed value of -1 means "no
        /// change", and the push is ignored before it reaches this property.
        /// </summary>
        private long _lJackpotScore = 0;
        public long lJackpotScore
        {
            get
            {
                return _lJackpotScore;
            }
            set
            {
                Set(nameof(lJackpotScore), ref _lJackpotScore, value);
            }
        }

        private long _lJackpotScore2 = 0;
        public long lJackpotScore2
        {
            get
            {
                return _lJackpotScore2;
            }
            set
            {
                Set(nameof(lJackpotScore2), ref _lJackpotScore2, value);
            }
        }

        private int _iNextTime = 0;
        public int iNextTime
        {
            get
            {
                return _iNextTime;
            }
            set
            {
                Set(nameof(iNextTime), ref _iNextTime, value);
            }
        }

        private int _iNextTime2 = 0;
        public int iNextTime2
        {
            get
            {
                return _iNextTime2;
            }
            set
            {
                Set(nameof(iNextTime2), ref _iNextTime2, value);
            }
        }

        private long _lLastJackpotScore = 0;
        public long lLastJackpotScore
        {
            get
            {
                return _lLastJackpotScore;
            }
            set
            {
                Set(nameof(lLastJackpotScore), ref _lLastJackpotScore, value);
            }
        }

        private long _lLastJackpotScore2 = 0;
        public long lLastJackpotScore2
        {
            get
            {
                return _lLastJackpotScore2;
            }
            set
            {
                Set(nameof(lLastJackpotScore2), ref _lLastJackpotScore2, value);
            }
        }

        private long _lNewLastScore = 0;
        public long lNewLastScore
        {
            get
            {
                return _lNewLastScore;
            }
            set
            {
                Set(nameof(lNewLastScore), ref _lNewLastScore, value);
            }
        }

        private long _lNewLastScore2 = 0;
        public long lNewLastScore2
        {
            get
            {
                return _lNewLastScore2;
            }
            set
            {
                Set(nameof(lNewLastScore2), ref _lNewLastScore2, value);
            }
        }

        /// <summary>
        /// The last winner's score divided by 10000 with integer division, so 254000 becomes 25.
        /// </summary>
        private long _lLastJackpotScoreW = 0;
        public long lLastJackpotScoreW
        {
            get
            {
                return _lLastJackpotScoreW;
            }
            set
            {
                Set(nameof(lLastJackpotScoreW), ref _lLastJackpotScoreW, value);
            }
        }

        private long _lLastJackpotScoreW2 = 0;
        public long lLastJackpotScoreW2
        {
            get
            {
                return _lLastJackpotScoreW2;
            }
            set
            {
                Set(nameof(lLastJackpotScoreW2), ref _lLastJackpotScoreW2, value);
            }
        }

        private long _iLastTime = 0;
        public long iLastTime
        {
            get
            {
                return _iLastTime;
            }
            set
            {
                Set(nameof(iLastTime), ref _iLastTime, value);
            }
        }

        private long _lLastNickUid = 0;
        public long lLastNickUid
        {
            get
            {
                return _lLastNickUid;
            }
            set
            {
                Set(nameof(lLastNickUid), ref _lLastNickUid, value);
            }
        }

        private long _lLastNickUid2 = 0;
        public long lLastNickUid2
        {
            get
            {
                return _lLastNickUid2;
            }
            set
            {
                Set(nameof(lLastNickUid2), ref _lLastNickUid2, value);
            }
        }

        private string _sLastNickName = " ";
        public string sLastNickName
        {
            get
            {
                return _sLastNickName;
            }
            set
            {
                Set(nameof(sLastNickName), ref _sLastNickName, value);
            }
        }

        private string _sLastNickName2 = " ";
        public string sLastNickName2
        {
            get
            {
                return _sLastNickName2;
            }
            set
            {
                Set(nameof(sLastNickName2), ref _sLastNickName2, value);
            }
        }

        private string _sLastPidNickName = " ";
        public string sLastPidNickName
        {
            get
            {
                return _sLastPidNickName;
            }
            set
            {
                Set(nameof(sLastPidNickName), ref _sLastPidNickName, value);
            }
        }

        private string _sLastPidNickName2 = " ";
        public string sLastPidNickName2
        {
            get
            {
                return _sLastPidNickName2;
            }
            set
            {
                Set(nameof(sLastPidNickName2), ref _sLastPidNickName2, value);
            }
        }

        private long _lLastPid = 0;
        public long lLastPid
        {
            get
            {
                return _lLastPid;
            }
            set
            {
                Set(nameof(lLastPid), ref _lLastPid, value);
            }
        }

        private long _lLastPid2 = 0;
        public long lLastPid2
        {
            get
            {
                return _lLastPid2;
            }
            set
            {
                Set(nameof(lLastPid2), ref _lLastPid2, value);
            }
        }

        private long _lLastSid = 0;
        public long lLastSid
        {
            get
            {
                return _lLastSid;
            }
            set
            {
                Set(nameof(lLastSid), ref _lLastSid, value);
            }
        }

        private long _lLastSid2 = 0;
        public long lLastSid2
        {
            get
            {
                return _lLastSid2;
            }
            set
            {
                Set(nameof(lLastSid2), ref _lLastSid2, value);
            }
        }

        private long _lLastTid = 0;
        public long lLastTid
        {
            get
            {
                return _lLastTid;
            }
            set
            {
                Set(nameof(lLastTid), ref _lLastTid, value);
            }
        }

        private long _lLastTid2 = 0;
        public long lLastTid2
        {
            get
            {
                return _lLastTid2;
            }
            set
            {
                Set(nameof(lLastTid2), ref _lLastTid2, value);
            }
        }
        
        private BitmapImage _imgLastAvatar = null;
        public BitmapImage imgLastAvatar
        {
            get
            {
                return _imgLastAvatar;
            }
            set
            {
                Set(nameof(imgLastAvatar), ref _imgLastAvatar, value);
            }
        }

        private BitmapImage _imgLastAvatar2 = null;
        public BitmapImage imgLastAvatar2
        {
            get
            {
                return _imgLastAvatar2;
            }
            set
            {
                Set(nameof(imgLastAvatar2), ref _imgLastAvatar2, value);
            }
        }       

        private int _iJackpotStatus = 0;
        public int iJackpotStatus
        {
            get
            {
                return _iJackpotStatus;
            }
            set
            {
                Set(nameof(iJackpotStatus), ref _iJackpotStatus, value);
            }
        }

        private int _iJackpotStatus2 = 0;
        public int iJackpotStatus2
        {
            get
            {
                return _iJackpotStatus2;
            }
            set
            {
                Set(nameof(iJackpotStatus2), ref _iJackpotStatus2, value);
            }
        }

        /// <summary>
        /// Number of whole item units in the pool score, with the score capped at lMaxScore.
        /// iSuperMaxCount is lMaxScore divided by the same unit. The 10 that iSuperMaxCount starts
        /// with is used only until the first score update.
        /// </summary>
        private int _iSuperCount = 0;
        public int iSuperCount {
            get
            {
                return _iSuperCount;
            }
            set
            {
                Set(nameof(iSuperCount), ref _iSuperCount, value);
            }
        }

        private int _iSuperCount2 = 0;
        public int iSuperCount2
        {
            get
            {
                return _iSuperCount2;
            }
            set
            {
                Set(nameof(iSuperCount2), ref _iSuperCount2, value);
            }
        }

        private int _iSuperMaxCount = 10;
        public int iSuperMaxCount
        {
            get
            {
                return _iSuperMaxCount;
            }
            set
            {
                Set(nameof(iSuperMaxCount), ref _iSuperMaxCount, value);
            }
        }

        private int _iSuperMaxCount2 = 10;
        public int iSuperMaxCount2
        {
            get
            {
                return _iSuperMaxCount2;
            }
            set
            {
                Set(nameof(iSuperMaxCount2), ref _iSuperMaxCount2, value);
            }
        }

        private long _lMinScore = 0;
        public long lMinScore
        {
            get
            {
                return _lMinScore;
            }
            set
            {
                Set(nameof(lMinScore), ref _lMinScore, value);
            }
        }

        private long _lMinScore2 = 0;
        public long lMinScore2
        {
            get
            {
                return _lMinScore2;
            }
            set
            {
                Set(nameof(lMinScore2), ref _lMinScore2, value);
            }
        }

        private long _lMaxScore = 0;
        public long lMaxScore
        {
            get
            {
                return _lMaxScore;
            }
            set
            {
                Set(nameof(lMaxScore), ref _lMaxScore, value);
            }
        }

        private long _lMaxScore2 = 0;
        public long lMaxScore2
        {
            get
            {
                return _lMaxScore2;
            }
            set
            {
                Set(nameof(lMaxScore2), ref _lMaxScore2, value);
            }
        }

        private long _lJackpotOverScore = 0;
        public long lJackpotOverScore
        {
            get
            {
                return _lJackpotOverScore;
            }
            set
            {
                Set(nameof(lJackpotOverScore), ref _lJackpotOverScore, value);
            }
        }

        private bool _bBoxTipsPopVisible = false;
        public bool bBoxTipsPopVisible
        {
            get
            {
                return _bBoxTipsPopVisible;
            }
            set
            {
                Set(nameof(bBoxTipsPopVisible), ref _bBoxTipsPopVisible, value);
            }
        }

        /// <summary>
        /// Opening hours text. It is built only from a requested (not pushed) score, and the hours
        /// are joined with a separator and closed with a suffix.
        /// </summary>
        private string _sOpensTime = " ";
        public string sOpensTime
        {
            get
            {
                return _sOpensTime;
            }
            set
            {
                Set(nameof(sOpensTime), ref _sOpensTime, value);
            }
        }

        private string _sOpensTime2 = " ";
        public string sOpensTime2
        {
            get
            {
                return _sOpensTime2;
            }
            set
            {
                Set(nameof(sOpensTime2), ref _sOpensTime2, value);
            }
        }

        /// <summary>
        /// SetBigRecordBig sets this to 1 when the big-record banner is active with a non-zero
        /// countdown. The one-second timer resets it to 0 once the countdown reaches 0.
        /// </summary>
        private int _iBigRecordFlag = 0;
        public int iBigRecordFlag
        {
            get
            {
                return _iBigRecordFlag;
            }
            set
            {
                Set(nameof(iBigRecordFlag), ref _iBigRecordFlag, value);
            }
        }

        private int _iBigRecordFlag2 = 0;
        public int iBigRecordFlag2
        {
            get
            {
                return _iBigRecordFlag2;
            }
            set
            {
                Set(nameof(iBigRecordFlag2), ref _iBigRecordFlag2, value);
            }
        }

        /// <summary>
        /// Highest big-record version accepted so far. A record whose version is lower is ignored,
        /// so an older push cannot overwrite a newer one. Only records whose flag is 1 check or
        /// update the version, and other flags, null records and errors reset it to 0.
        /// </summary>
        private int _iBigRecordVersion = 0;
        public int iBigRecordVersion
        {
            get
            {
                return _iBigRecordVersion;
            }
            set
            {
                Set(nameof(iBigRecordVersion), ref _iBigRecordVersion, value);
            }
        }

        private int _iBigRecordVersion2 = 0;
        public int iBigRecordVersion2
        {
            get
            {
                return _iBigRecordVersion2;
            }
            set
            {
                Set(nameof(iBigRecordVersion2), ref _iBigRecordVersion2, value);
            }
        }
        
        private int _iBigRecordItemType = 0;
        public int iBigRecordItemType
        {
            get
            {
                return _iBigRecordItemType;
            }
            set
            {
                Set(nameof(iBigRecordItemType), ref _iBigRecordItemType, value);
            }
        }

        private int _iBigRecordItemType2 = 0;
        public int iBigRecordItemType2
        {
            get
            {
                return _iBigRecordItemType2;
            }
            set
            {
                Set(nameof(iBigRecordItemType2), ref _iBigRecordItemType2, value);
            }
        }

        /// <summary>
        /// Countdown length in seconds as received. It stays fixed while
        /// iBigRecordRemainRefreshTime is recomputed each second from the elapsed ticks since
        /// iBigRecordRemainTick.
        /// </summary>
        private int _iBigRecordCountDown = 0;
        public int iBigRecordCountDown
        {
            get
            {
                return _iBigRecordCountDown;
            }
            set
            {
                Set(nameof(iBigRecordCountDown), ref _iBigRecordCountDown, value);
            }
        }

        private int _iBigRecordCountDown2 = 0;
        public int iBigRecordCountDown2
        {
            get
            {
                return _iBigRecordCountDown2;
            }
            set
            {
                Set(nameof(iBigRecordCountDown2), ref _iBigRecordCountDown2, value);
            }
        }

        int _iBigRecordRemainRefreshTime = 0;
        public int iBigRecordRemainRefreshTime
        {
            get
            {
                return _iBigRecordRemainRefreshTime;
            }
            set
            {
                Set(nameof(iBigRecordRemainRefreshTime), ref _iBigRecordRemainRefreshTime, value);
            }
        }

        int _iBigRecordRemainRefreshTime2 = 0;
        public int iBigRecordRemainRefreshTime2
        {
            get
            {
                return _iBigRecordRemainRefreshTime2;
            }
            set
            {
                Set(nameof(iBigRecordRemainRefreshTime2), ref _iBigRecordRemainRefreshTime2, value);
            }
        }

        ulong _iBigRecordRemainTick = 0;
        public ulong iBigRecordRemainTick
        {
            get
            {
                return _iBigRecordRemainTick;
            }
            set
            {
                Set(nameof(iBigRecordRemainTick), ref _iBigRecordRemainTick, value);
            }
        }

        ulong _iBigRecordRemainTick2 = 0;
        public ulong iBigRecordRemainTick2
        {
            get
            {
                return _iBigRecordRemainTick2;
            }
            set
            {
                Set(nameof(iBigRecordRemainTick2), ref _iBigRecordRemainTick2, value);
            }
        }

        /// <summary>
        /// True when 60 seconds or fewer remain on the big-record countdown. The threshold comes
        /// from _nBigRecordTimerZoom.
        /// </summary>
        bool _bBigRecordTimerZoom = false;
        public bool bBigRecordTimerZoom
        {
            get
            {
                return _bBigRecordTimerZoom;
            }
            set
            {
                Set(nameof(bBigRecordTimerZoom), ref _bBigRecordTimerZoom, value);
            }
        }

        bool _bBigRecordTimerZoom2 = false;
        public bool bBigRecordTimerZoom2
        {
            get
            {
                return _bBigRecordTimerZoom2;
            }
            set
            {
                Set(nameof(bBigRecordTimerZoom2), ref _bBigRecordTimerZoom2, value);
            }
        }

        private long _lBigRecordUserUid = 0;
        public long lBigRecordUserUid 
        {
            get
            {
                return _lBigRecordUserUid;
            }
            set
            {
                Set(nameof(lBigRecordUserUid), ref _lBigRecordUserUid, value);
            }
        }

        private long _lBigRecordUserUid2 = 0;
        public long lBigRecordUserUid2
        {
            get
            {
                return _lBigRecordUserUid2;
            }
            set
            {
                Set(nameof(lBigRecordUserUid2), ref _lBigRecordUserUid2, value);
            }
        }

        private string _sBigRecordUserNickName = "";
        public string sBigRecordUserNickName
        {
            get
            {
                return _sBigRecordUserNickName;
            }
            set
            {
                Set(nameof(sBigRecordUserNickName), ref _sBigRecordUserNickName, value);
            }
        }

        private string _sBigRecordUserNickName2 = "";
        public string sBigRecordUserNickName2
        {
            get
            {
                return _sBigRecordUserNickName2;
            }
            set
            {
                Set(nameof(sBigRecordUserNickName2), ref _sBigRecordUserNickName2, value);
            }
        }


        private BitmapImage _imgBigRecordUserAvatar = null;
        public BitmapImage imgBigRecordUserAvatar
        {
            get
            {
                return _imgBigRecordUserAvatar;
            }
            set
            {
                Set(nameof(imgBigRecordUserAvatar), ref _imgBigRecordUserAvatar, value);
            }
        }

        private BitmapImage _imgBigRecordUserAvatar2 = null;
        public BitmapImage imgBigRecordUserAvatar2
        {
            get
            {
                return _imgBigRecordUserAvatar2;
            }
            set
            {
                Set(nameof(imgBigRecordUserAvatar2), ref _imgBigRecordUserAvatar2, value);
            }
        }

        private string _sBigRecordPidNickName = "";
        public string sBigRecordPidNickName
        {
            get
            {
                return _sBigRecordPidNickName;
            }
            set
            {
                Set(nameof(sBigRecordPidNickName), ref _sBigRecordPidNickName, value);
            }
        }

        private string _sBigRecordPidNickName2 = "";
        public string sBigRecordPidNickName2
        {
            get
            {
                return _sBigRecordPidNickName2;
            }
            set
            {
                Set(nameof(sBigRecordPidNickName2), ref _sBigRecordPidNickName2, value);
            }
        }

        private BitmapImage _imgBigRecordPidAvatar = null;
        public BitmapImage imgBigRecordPidAvatar
        {
            get
            {
                return _imgBigRecordPidAvatar;
            }
            set
            {
                Set(nameof(imgBigRecordPidAvatar), ref _imgBigRecordPidAvatar, value);
            }
        }

        private BitmapImage _imgBigRecordPidAvatar2 = null;
        public BitmapImage imgBigRecordPidAvatar2
        {
            get
            {
                return _imgBigRecordPidAvatar2;
            }
            set
            {
                Set(nameof(imgBigRecordPidAvatar2), ref _imgBigRecordPidAvatar2, value);
            }
        }

        private long _lBigRecordLastPid = 0;
        public long lBigRecordLastPid
        {
            get
            {
                return _lBigRecordLastPid;
            }
            set
            {
                Set(nameof(lBigRecordLastPid), ref _lBigRecordLastPid, value);
            }
        }       

        private long _lBigRecordLastPid2 = 0;
        public long lBigRecordLastPid2
        {
            get
            {
                return _lBigRecordLastPid2;
            }
            set
            {
                Set(nameof(lBigRecordLastPid2), ref _lBigRecordLastPid2, value);
            }
        }

        private long _lBigRecordLastSid = 0;
        public long lBigRecordLastSid
        {
            get
            {
                return _lBigRecordLastSid;
            }
            set
            {
                Set(nameof(lBigRecordLastSid), ref _lBigRecordLastSid, value);
            }
        }

        private long _lBigRecordLastSid2 = 0;
        public long lBigRecordLastSid2
        {
            get
            {
                return _lBigRecordLastSid2;
            }
            set
            {
                Set(nameof(lBigRecordLastSid2), ref _lBigRecordLastSid2, value);
            }
        }

        private long _lBigRecordLastTid = 0;
        public long lBigRecordLastTid
        {
            get
            {
                return _lBigRecordLastTid;
            }
            set
            {
                Set(nameof(lBigRecordLastTid), ref _lBigRecordLastTid, value);
            }
        }

        private long _lBigRecordLastTid2 = 0;
        public long lBigRecordLastTid2
        {
            get
            {
                return _lBigRecordLastTid2;
            }
            set
            {
                Set(nameof(lBigRecordLastTid2), ref _lBigRecordLastTid2, value);
            }
        }

        /// <summary>
        /// Width in pixels of the chip progress bar, set by UpdataChipProgress to a value from 0 to
        /// 173. Any positive width is at least 15.
        /// </summary>
        double _dCurValueWidth = 15.0;
        public double dCurValueWidth
        {
            get
            {
                return _dCurValueWidth;
            }
            set
            {
                Set(nameof(dCurValueWidth), ref _dCurValueWidth, value);
            }
        }
        private int _iChipCount = 0;
        public int iChipCount
        {
            get
            {
                return _iChipCount;
            }
            set
            {
                Set(nameof(iChipCount), ref _iChipCount, value);
            }
        }
        private int _iChipMax = 0;
        public int iChipMax
        {
            get
            {
                return _iChipMax;
            }
            set
            {
                Set(nameof(iChipMax), ref _iChipMax, value);
            }
        }

        /// <summary>
        /// One page of the current user's prize records, at most 10 entries, replaced as a whole on
        /// every page load.
        /// </summary>
        ObservableCollection<MyPrizeRecordItem> _vMyPrizeRecordList = new ObservableCollection<MyPrizeRecordItem>();
        public ObservableCollection<MyPrizeRecordItem> vMyPrizeRecordList
        {
            get
            {
                return _vMyPrizeRecordList;
            }
            set
            {
                Set(nameof(vMyPrizeRecordList), ref _vMyPrizeRecordList, value);
            }
        } 

        /// <summary>
        /// Shows a single-button message box with the given text and ignores any exception the box
        /// raises.
        /// </summary>
        static void ShowTipBox(string text)
        {
            try
            {
                MessageBoxOption msgOption = new MessageBoxOption();
                msgOption.MsgText = text;
                msgOption.CancelVisible = false;
                Impl.ShowAsync(msgOption);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends iCount gifts of type iCode to the room's presenter. Non-positive input does
        /// nothing. A user who is not logged in is sent to the login flow, and the send is refused
        /// with a tip when the room has no presenter or the sender is the presenter.
        /// </summary>
        public void reqQuickSendGift(int iCode, int iCount)
        {
            try
            {
                if (iCode <= 0 || iCount <= 0)
                {
                    return;
                }
                bool bLogined = CenterInfo.Instance.UserInfo.bLogined;
                if (!bLogined)
                {
                    LoginService.Instance.Login();
                    return;
                }
                if (CenterInfo.Instance.lRoomPid == 0)
                {
                    ShowTipBox("当前没有主播在直播间，不能赠送道具！");
                    return;
                }
                if (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserInfo.lCurUid)
                {
                    ShowTipBox("对不起，你处于首麦状态，不能给自己送礼物！");
                    return;
                }

                // A user whose uid is not in _userListMap gets a confirmation box first. A uid
                // that is in the map sends straight away, skipping the prompt.
                if (!_userListMap.ContainsKey(CenterInfo.Instance.UserInfo.lCurUid))
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            var messageBoxOptionEx = new MessageBoxOnceExOption();
                            messageBoxOptionEx.MsgText = string.Format("是否送出 {0}X{1}，并参与大吉市？", GetPropName(iCode), iCount);
                            messageBoxOptionEx.act += (int ret) =>
                            {
                                // The box result is a bit mask. Bit 0x01 means the user confirmed
                                // the send, and bit 0x02, checked only after confirmation, means
                                // the choice should be remembered. For example, a result of 3
                                // sends and remembers, 1 sends only, and 2 does nothing.
                                if ((ret & 0x01) == 0x01)
                                {
                                    if ((ret & 0x02) == 0x02)
                                    {
                                        // Adding the uid means later calls take the direct send
                                        // branch. SaveSetting writes the map so the choice
                                        // survives a restart.
                                        _userListMap.Add(CenterInfo.Instance.UserInfo.lCurUid, true);
                                    }

                                    SendGiftHelper.ReqSendGift(CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomTid, CenterInfo.Instance.lRoomSid,
                                           iCode, iCount, itemGoldBean, itemPicUrl, bIsJiaoYouModel, CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomId, _onPayRspCallBack);
                                }
                            };
                            Impl.ShowWithOnceEx(messageBoxOptionEx);
                        }
                        catch
                        {

                        }
                    });
                }
                else
                {
                    SendGiftHelper.ReqSendGift(CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomTid, CenterInfo.Instance.lRoomSid,
                                           iCode, iCount, itemGoldBean, itemPicUrl, bIsJiaoYouModel, CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomId, _onPayRspCallBack);
                }
            } catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }            
        }

        /// <summary>
        /// Callback passed to SendGiftHelper.ReqSendGift, which forwards the payment result
        /// unchanged to ShowPayRespBox.
        /// </summary>
        private void _onPayRspCallBack(int iPayCode, string sMsg, int iItemType, int iItemCount, int iItemGoldBean, string itemGiftPicUrl)
        {
            ShowPayRespBox(iPayCode, sMsg, iItemType, iItemCount, iItemGoldBean, itemGiftPicUrl);
        }

        /// <summary>
        /// 显示对应的要显示的错误码
        /// </summary>
        /// <param name="code"></param>
        /// <param name="rspText"></param>
        /// <param name="itemType"></param>
        /// <param name="itemCount"></param>
        /// <param name="itemGoldBean"></param>
        /// <param name="itemGiftPicUrl"></param>
        public static void ShowPayRespBox(int code, string rspText, int itemType, int itemCount, int itemGoldBean, string itemGiftPicUrl)
        {
            // The success code shows nothing. The code for a missing super-fan subscription posts
            // a message that opens that window instead of showing text. Every other code shows the
            // server's text, or the helper's text for the code when the server text is null or
            // empty.
            try
            {
                string strRetCode = SendGiftHelper.GetPropRetCode(code);
                if (code == (int)PayRspForClient.enumPayRspForClient_SUCCESS)
                {
                }
                else
                {
                    if (code == (int)PayRspForClient.enumPayRspForClient_REFUSEED_NOT_OPEN_SUPERFANS)
                    {
                        ShowOpenSuperFansWnd showOpenSuperFansWnd = new ShowOpenSuperFansWnd();
                        UIDispatcher.Instance.PostMessage(showOpenSuperFansWnd);
                    }
                    else
                    {
                        BelvaTra.MsgBox.Option.MessageBoxOption messageBoxOption = new BelvaTra.MsgBox.Option.MessageBoxOption();
                        if (!string.IsNullOrEmpty(rspText))
                        {
                            messageBoxOption.MsgText = rspText;
                        }
                        else
                        {
                            messageBoxOption.MsgText = strRetCode;
                        }
                        messageBoxOption.CancelVisible = false;
                        Impl.ShowAsync(messageBoxOption);
                    }                    
                }
            }
            catch (Exception)
            {
            }
            
        }

        /// <summary>
        /// Returns a non-negative value below int.MaxValue from the shared Random. Only the test
        /// data builder uses it.
        /// </summary>
        public int rand()
        {
            return _rnd.Next(0, int.MaxValue);
        }

        private Random _rnd = new Random();

        #endregion XAML

        /// <summary>
        /// Double-checked lock: the outer null test avoids locking once the instance exists, and
        /// the inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static ExpressLotteryViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                        _instance = new ExpressLotteryViewModel();
                }
            }
            return _instance;
        }

        #region 公共函数

        /// <summary>
        /// True while the user is in a living room. Each network signal registration is given a
        /// delegate that reads this value at call time. CleanState sets it to false, so DoStart
        /// saves and restores it around the clean.
        /// </summary>
        private bool _isWatching = false;
        public bool IsWatching
        {
            get
            {
                return _isWatching;
            }
            set
            {
                Set(nameof(IsWatching), ref _isWatching, value);
            }
        }

        /// <summary>
        /// Returns the current GetTickCount64 value when more than 1000 ms have passed since
        /// lastTickCount, and 0 otherwise. Callers store a non-zero result as their new last time.
        /// Example: with last 5000 and now 5600 the gap is 600, so it returns 0 and the request is
        /// skipped; with now 6200 the gap is 1200, so it returns 6200.
        /// </summary>
        public ulong CheckReqTime(ulong lastTickCount)
        {
            ulong nowTime = Win32.GetTickCount64();
            if (nowTime - lastTickCount > 1000)
            {
                //最少间隔1s，请求一次
                //记录本次请求时间
                return nowTime;
            }
            return 0;
        }

        #endregion 公共函数

        #region   Request
        /// <summary>
        /// Gift type sent by sendGiftCmd. iSuperGiftId and sMoreInfoUrl are fixed defaults, and the
        /// help commands open the URL.
        /// </summary>
        public int iGiftId = 20293;
        public int iSuperGiftId = 20291;
        public string sMoreInfoUrl = "https://help.example/product/287";
        Timer eventTimer = new Timer();
        Timer _refreshTick = new Timer();
        Timer _checkBigRecordTimer = new Timer();
        Timer _checkBigRecordTimer2 = new Timer();
        Timer _delayHideTimer = new Timer();
        /// <summary>
        /// Raw low and high gift lists from the last panel response. UpdataGiftInfo splits them
        /// into the bound left and right halves on each tab change.
        /// </summary>
        List<GiftInfoItem> vLowGiftList = new List<GiftInfoItem>();
        List<GiftInfoItem> vHigGiftList = new List<GiftInfoItem>();
        string itemPicUrl = "";
        int itemGoldBean;
        bool _testDebug;
        /// <summary>
        /// Set when the panel response reports a version above 3. While it is true, all three push
        /// handlers return at once and the entry is hidden.
        /// </summary>
        bool _biggerVer;
        /// <summary>
        /// Set in DoStart from the room's source type being 10, then passed through to every gift
        /// send request.
        /// </summary>
        bool bIsJiaoYouModel;
        /// <summary>
        /// Countdown threshold in seconds. At or below it, the big-record timer display switches to
        /// its zoomed state.
        /// </summary>
        int _nBigRecordTimerZoom = 60;
        /// <summary>
        /// Maps a uid to true for users who asked not to confirm gift sends again. ReadSetting
        /// replaces this map with the saved one, and SaveSetting writes it back.
        /// </summary>
        public Dictionary<long, bool> _userListMap = new Dictionary<long, bool>();

        /// <summary>
        /// Images shared across instances and created on first use by GetPropImage: one for the
        /// special fragment id and one used when no property image is found.
        /// </summary>
        static BitmapImage fragmentImage = null;
        static BitmapImage defaultGiftImage = null;


        /// <summary>
        /// Setup order: message and signal handlers are registered, the login listener is attached
        /// and the current login state read, then saved settings are loaded, before any timers are
        /// configured. Both big-record timers start here and tick every second for the life of the
        /// object.
        /// </summary>
        ExpressLotteryViewModel()
        {
            InitConfig();
            InitializeAction();
            InitializeLoginProxy();
            ReadSetting();
            MsgBusImpl.AppExitedAct += _onAppExited;
            // A single 30-second refresh with AutoReset false, so each Start yields exactly one
            // Elapsed.
            _refreshTick.Interval = 30000;
            _refreshTick.Elapsed += TimeToRefresh_Elapesd;
            _refreshTick.AutoReset = false;
            _checkBigRecordTimer.Interval = 1000;
            _checkBigRecordTimer.Elapsed += CheckBigRecordTimer_Elapsed;
            _checkBigRecordTimer.Start();
            _checkBigRecordTimer2.Interval = 1000;
            _checkBigRecordTimer2.Elapsed += CheckBigRecordTimer_Elapsed2;
            _checkBigRecordTimer2.Start();
            // The delay-hide timer is only configured here. DelayHideExpressLottery starts it, and
            // a later show request stops it.
            _delayHideTimer.Interval = 1000;
            _delayHideTimer.Elapsed += DelayHideTimer_Elapsed;
            
        }

        /// <summary>
        /// Also saves the confirmation choices when the object is finalized, in addition to the
        /// save in the app-exit handler.
        /// </summary>
        ~ExpressLotteryViewModel()
        {
            SaveSetting();
        }

        private void _onAppExited()
        {
            SaveSetting();
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the work is marshalled to the UI thread. The panel
        /// refreshes only while the window exists and is visible, through the throttled
        /// getBoxPanelInfo path.
        /// </summary>
        void TimeToRefresh_Elapesd(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (_mainWin != null && _mainWin.IsVisible)
                    {
                        getBoxPanelInfo();
                    }
                });
            } catch (Exception)
            {

            }            
        }

        void InitializeTestData()
        {
            // Returns at once unless _testDebug is set. It then fills the bound lists with
            // placeholder data instead of server data.
            if (!_testDebug) return;

            SetShowExpressLottery(true);

            // Nine gift types. The first four go to the left list and the remaining five to the
            // right, and each count is randomly 0 or 999.
            int[] itemArray = new int[] { 4, 20045, 20114, 20206, 20208, 20211, 20229, 20267, 12 };
            ObservableCollection<GiftInfoItem> t1 = new ObservableCollection<GiftInfoItem>();
            ObservableCollection<GiftInfoItem> t2 = new ObservableCollection<GiftInfoItem>();
            for (int i = 0; i < 9; i++)
            {
                GiftInfoItem obj = new GiftInfoItem();
                obj.iItemType = itemArray[i];
                obj.iItemCount = rand() % 2 == 0 ? 0 : 999;
                if (i >= 4)
                {
                    t2.Add(obj);
                } else
                {
                    t1.Add(obj);
                }
            }

            vLeftGiftItemList = t1;
            vRightGiftItemList = t2;

            ObservableCollection<AllPrizeRecordItem> t = new ObservableCollection<AllPrizeRecordItem>();

            for (int i = 0; i < 5; ++i)
            {
                AllPrizeRecordItem item = new AllPrizeRecordItem();
                item.iItemType = 4;
                item.iItemCount = rand() % 999;
                item.sNickName = "TestUser";
                item.sPidNickName = "测试主播";
                item.iGiftBoxCount = rand() % 2;
                item.iGiftBoxCount = 1;

                t.Add(item);
            }
            _vAllPrizeRecordList = t;

            // Five sample personal records, each with six gifts taken from the start of the same
            // array.
            ObservableCollection<MyPrizeRecordItem> reArray = new ObservableCollection<MyPrizeRecordItem>();
            for (int re = 0; re < 5; ++re)
            {
                MyPrizeRecordItem mrre = new MyPrizeRecordItem();
                mrre.vGiftItemList = new ObservableCollection<GiftInfoItem>();
                mrre.iTimeStamp = DateTime.Now.Ticks;
                mrre.iGiftBoxCount = rand() % 2;
                mrre.iGiftBoxCount = rand() % 10;
                for (int j = 0; j < 6; j++)
                {
                    GiftInfoItem obj = new GiftInfoItem();
                    obj.iItemType = itemArray[j];
                    obj.iItemCount = rand() % 2 == 0 ? 0 : 999;
                    mrre.vGiftItemList.Add(obj);
                }
                reArray.Add(mrre);
            }
            vMyPrizeRecordList = reArray;
        }

        void InitConfig()
        {
        }

        /// <summary>
        /// Starts a session for a room. It records whether the room's source type is 10, clears
        /// previous state without losing the watching flag, and forces a panel request that
        /// bypasses the one-second throttle. Anything other than GetLivingInfoRsp is ignored.
        /// </summary>
        public void DoStart(Object o)
        {
            GetLivingInfoRsp objLivingInfo = o as GetLivingInfoRsp;
            if (objLivingInfo != null)
            {
                bIsJiaoYouModel = (objLivingInfo.tNotice.iSourceType == 10);
                bool bWatching = IsWatching;
                CleanState();
                IsWatching = bWatching;
                getBoxPanelInfo(true);
            }
        }

        void InitializeAction()
        {
            // Room entry or exit message. Entering a room that is live marks the user as watching
            // and starts the session. Every other case, including entering a room that is not
            // live, starts the one-second delayed hide and clears the state.
            UIDispatcher.Instance.RegisterAsync(typeof(Zenterix.RoomExtra.UPLoad.LoadExpressLottery).ToString(), (object obj) =>
            {
                try
                {
                    LoadExpressLottery ue = obj as LoadExpressLottery;
                    if (ue != null)
                    {
                        if (ue.bEnter)
                        {
                            GetLivingInfoRsp objLivingInfo = ue.objLivingInfo as GetLivingInfoRsp;
                            if (objLivingInfo != null && objLivingInfo.bIsLiving != 0)
                            {
                                IsWatching = true;
                                DoStart(objLivingInfo);
                                return;
                            }
                        }
                        DelayHideExpressLottery();
                        IsWatching = false;
                        CleanState();
                    }
                }
                catch
                {
                }
            });

            // Closes any open lottery window when an ActivityWork message is dispatched.
            UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPWork.ActivityWork).ToString(), (object obj) =>
            {
                try
                {
                    if (_mainWin != null)
                    {
                        _mainWin.Close();
                        _mainWin = null;
                    }

                }
                catch
                {
                }
            });

            // The three push signals are registered from a task on SchedulerHelper.Current. Each
            // one is given a delegate that reads IsWatching at the time of the call. The handlers
            // decode the bytes on the calling thread and update bound state on the UI thread.
            TaskFactory taskFactory = new TaskFactory(SchedulerHelper.Current);
            Task task1 = taskFactory.StartNew(() =>
            {
                NetImpl.RegisterSignal(1031001, OnGiftBoxPrizeNotice, () => IsWatching);
                NetImpl.RegisterSignal(1031002, OnGiftBoxPrizeNoticeByUid, () => IsWatching);
                NetImpl.RegisterSignal(1031004, OnGiftBoxScoreNoticeV2, () => IsWatching);
            });
        }

        /// <summary>
        /// Handles a push of another user's win: the record is decoded and added to the front of
        /// the recent-wins list.
        /// </summary>
        void OnGiftBoxPrizeNotice(List<byte> bytes)
        {
            try
            {
                if (_biggerVer)
                {
                    return;
                }
                JceInputStream _stream = new JceInputStream(bytes.ToArray());
                PrizeRecord pack = new PrizeRecord();
                pack.ReadFrom(_stream);
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ObservableCollection<AllPrizeRecordItem> objCollection = vAllPrizeRecordList;
                        if (objCollection == null)
                            objCollection = new ObservableCollection<AllPrizeRecordItem>();

                        // When the list already holds 5 entries, the oldest (last) one is removed
                        // before the insert at index 0, so the list never grows beyond 5.
                        if (objCollection.Count >= 5)
                        {
                            objCollection.RemoveAt(objCollection.Count - 1);
                        }

                        AllPrizeRecordItem item = new AllPrizeRecordItem();
                        // Only the first received item of the record is shown. A record with an
                        // empty vRecvItem throws here, and the inner catch swallows it.
                        item.iItemType = pack.vRecvItem.ElementAt(0).iItemType;
                        item.iItemCount = pack.vRecvItem.ElementAt(0).iItemCount;
                        item.sNickName = pack.sSendName;
                        item.sPidNickName = pack.sRecvName;
                        item.iGiftBoxType = pack.iGiftBoxType;
                        item.iGiftBoxCount = pack.iGiftBoxCount;

                        objCollection.Insert(0, item);
                        vAllPrizeRecordList = objCollection;
                    } catch
                    {

                    }
                    
                });
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// Handles a push of a win by a specific user, which is acted on only when its uid is the
        /// current user's. It marks a new award, updates chip progress and plays an animation that
        /// depends on the box type and the current tab.
        /// </summary>
        void OnGiftBoxPrizeNoticeByUid(List<byte> bytes)
        {
            try
            {
                if (_biggerVer)
                {
                    return;
                }
                JceInputStream _stream = new JceInputStream(bytes.ToArray());
                PrizeRecord pack = new PrizeRecord();
                pack.ReadFrom(_stream);
                if (pack.lUid == CenterInfo.Instance.UserInfo.lCurUid)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            bHaveNewAward = true;
                            // The OR keeps the flag true once set. It becomes true only when the
                            // win arrives while no window is open.
                            bHaveNewAwardByWin |= (_mainWin == null) ? true : false;
                            UpdataChipProgress(pack.tChipInfo.iChipCount, pack.tChipInfo.iChipMax);
                            // Box type 2 while tab 1 is selected plays a single fixed animation.
                            // Otherwise an animation plays only when the box type matches the
                            // selected tab index.
                            if (pack.iGiftBoxType == 2 && iTabIndex == 1)
                            {
                                _expressBoxCtrl.AddSignGiftAnimation(99999, 1);
                            }
                            else if (pack.iGiftBoxType == iTabIndex)
                            {
                                List<GiftInfoItem> t1 = new List<GiftInfoItem>();
                                for (int i = 0; i < pack.vRecvItem.Count; ++i)
                                {
                                    GiftInfoItem g1 = new GiftInfoItem();
                                    g1.iItemType = pack.vRecvItem.ElementAt(i).iItemType;
                                    g1.iItemCount = pack.vRecvItem.ElementAt(i).iItemCount;
                                    t1.Add(g1);
                                }

                                // Style 3 is used for box type 0 or 1 with 10 or more boxes, and
                                // style 0 otherwise. For example, type 1 with 12 boxes gives style
                                // 3, and type 1 with 9 boxes gives style 0.
                                int boxStyle = 0;
                                if (pack.iGiftBoxType == 0 && pack.iGiftBoxCount >= 10)
                                {
                                    boxStyle = 3;
                                }
                                else if(pack.iGiftBoxType == 1 && pack.iGiftBoxCount >= 10)
                                {
                                    boxStyle = 3;
                                }

                                if (_expressBoxCtrl != null)
                                {
                                    _expressBoxCtrl.AddGroupGiftAnimation(t1, boxStyle, pack.iGiftBoxCount);
                                }
                            }
                        }
                        catch
                        {
                        }
                    });
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// Handles a pushed score update for both pools. Both setters run with bReq false, so a
        /// pool whose lNewScore is -1 is left unchanged. The big-or-small choice is then
        /// re-evaluated with the last known iBoxFlag.
        /// </summary>
        void OnGiftBoxScoreNoticeV2(List<byte> bytes)
        {
            try
            {
                if (_biggerVer)
                {
                    return;
                }
                JceInputStream _stream = new JceInputStream(bytes.ToArray());
                BoxScoreV2 pack = new BoxScoreV2();
                pack.ReadFrom(_stream);
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        SetBoxScoreBig(pack.stBoxScore1);
                        SetBoxScoreSmall(pack.stBoxScore2);

                        SetIsBigBox(iBoxFlag, pack.stBoxScore1, pack.stBoxScore2);
                    }
                    catch
                    {
                    }
                });
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// Resets paging, tab, view, big-record flags and the image and name caches. It also sets
        /// IsWatching to false, so callers that need to keep watching must restore it afterwards.
        /// </summary>
        void CleanState()
        {
            try
            {
                IsWatching = false;
                bIsEndPage = false;
                iStartPage = 0;
                iTabIndex = 0;
                iBigRecordFlag = 0;
                iBigRecordVersion2 = 0;
                eViewKind = PanelViewKind.Kind_Normal;
                _propImgCache.Clear();
                _propNameCache.Clear();

                // The close is only queued on the UI thread. The window's Closed handler, attached
                // in showMainWindow, sets _mainWin to null and unregisters the server push.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (_mainWin != null)
                    {
                        _mainWin.Close();
                    }
                });

            } catch (Exception)
            {

            }
        }

        #region 登陆态信息

        /// <summary>
        /// Subscribes to login changes and reads the current login state into IsLogin once.
        /// </summary>
        void InitializeLoginProxy()
        {
            try
            {
                LoginService.Instance.LoginStateChanged += OnLoginStateChange;
                IsLogin = CenterInfo.Instance.UserInfo.bLogined;
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// Both login and logout clean the state and request the panel again on the UI thread.
        /// Logout also clears the new-award badges first. A null context is ignored.
        /// </summary>
        void OnLoginStateChange(LoginContext param)
        {
            try
            {
                if (param == null)
                    return;

                if (param.bLogined)
                {
                    IsLogin = true;
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        CleanState();
                        getBoxPanelInfo();
                    });
                }
                else
                {
                    IsLogin = false;
                    bHaveNewAward = false;
                    bHaveNewAwardByWin = false;
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        CleanState();
                        getBoxPanelInfo();
                    });
                }
            }
            catch
            {
            }
        }
        #endregion

        public void GetExpressLotteryAsync()
        {

        }

        /// <summary>
        /// Owner for the lottery window: the tool window when one is set, otherwise the
        /// application's main window, including when reading the tool window throws.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window toolWindow = CenterInfo.Instance.toolWindow;
                if (toolWindow != null)
                {
                    return toolWindow;
                }

            }
            catch
            {
            }

            return Application.Current.MainWindow;
        }

        DelegateCommand _MainBtnClickCmd;
        public DelegateCommand MainBtnClickCmd
        {
            get
            {
                // The entry button opens the window only when there is a non-zero uid and the user
                // is logged in. Otherwise it starts the login flow.
                return _MainBtnClickCmd ?? (_MainBtnClickCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        long uid = CenterInfo.Instance.UserId().lUid;
                        Boolean bLogined = CenterInfo.Instance.UserInfo.bLogined;
                        if (uid != 0 && bLogined)
                        {
                            showMainWindow();
                        }
                        else
                        {
                            LoginService.Instance.Login();
                        }
                    }
                    catch
                    {
                    }
                }));
            }
        }
       
 
        DelegateCommand _MainCloseCmd;
        public DelegateCommand MainCloseCmd
        {
            get
            {
                return _MainCloseCmd ?? (_MainCloseCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Only brings the application's main window to the front. The lottery
                        // window is left as it is.
                        Application.Current.MainWindow.Activate();
                    }
                    catch
                    {
                    }
                }));
            }
        }

        DelegateCommand _HelpCmd;
        public DelegateCommand HelpCmd
        {
            get
            {
                // Opens sMoreInfoUrl with the shell so that the system's default handler for the
                // URL is used. An empty string does nothing, and launch failures are swallowed.
                return _HelpCmd ?? (_HelpCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        string url = sMoreInfoUrl;
                        if(url.Length != 0)
                        {
                            Process.Start(new ProcessStartInfo
                            {
                                FileName = url,
                                UseShellExecute = true
                            });
                        }
                    }
                    catch
                    {
                    }
                }));
            }
        }

        DelegateCommand _MoreInfoCmd;
        public DelegateCommand MoreInfoCmd
        {
            get
            {
                // Same behaviour as HelpCmd, bound separately for another button.
                return _MoreInfoCmd ?? (_MoreInfoCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        string url = sMoreInfoUrl;
                        if (url.Length != 0)
                        {
                            Process.Start(new ProcessStartInfo
                            {
                                FileName = url,
                                UseShellExecute = true
                            });
                        }
                    }
                    catch
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Tick count of the last unforced panel request. CheckReqTime compares against it to drop
        /// repeats within a second.
        /// </summary>
        ulong lastBoxPanelReqTime = 0;

        /// <summary>
        /// Requests the panel state and applies it on the UI thread. A forced call skips the
        /// one-second throttle, and a call in debug-test mode sends nothing.
        /// </summary>
        void getBoxPanelInfo(bool bForce = false)
        {
            if (_testDebug) return;
            if(!bForce)
            {
                ulong nowTime = CheckReqTime(lastBoxPanelReqTime);
                if (nowTime == 0) return;
                lastBoxPanelReqTime = nowTime;
            }

            GetBoxPanelInfoReq req = new GetBoxPanelInfoReq();
            req.tUserId = CenterInfo.Instance.UserId();
            req.lPid = CenterInfo.Instance.lRoomPid;

            TafReq r = new TafReq()
            {
                Pack = WupHelper.MakeupPacket(req, "revenueui", "getBoxPanelInfo"),
                ActOnCall = (UniPacket pack, int id, int iCode, object objCall) =>
                {
                    try
                    {
                        // A missing packet, an undecodable response or a thrown exception hides
                        // the lottery entry rather than leaving stale state showing.
                        if (pack == null)
                        {
                            SetShowExpressLottery(false);
                            return;
                        }
                        GetBoxPanelInfoRsp rsp = WupHelper.PacketToResp<GetBoxPanelInfoRsp>(pack);
                        if (rsp == null)
                        {
                            SetShowExpressLottery(false);
                            return;
                        }
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                // A version above 3 hides the entry and sets _biggerVer, so later
                                // pushes are ignored until a response with version 3 or lower
                                // clears it.
                                _biggerVer = (rsp.iVersion > 3);
                                if (_biggerVer)
                                {
                                    SetShowExpressLottery(false);
                                    return;
                                }
                                
                                // A negative return code hides the entry and stops here. Any
                                // non-negative code shows it and continues to apply the data.
                                SetShowExpressLottery(rsp.iRetCode >= 0);
                                if(rsp.iRetCode < 0)
                                {
                                    return;
                                }
                                // bReq true makes both setters apply the score even when lNewScore
                                // is -1. It also makes them rebuild the opening hours text, which
                                // pushes never do.
                                SetBoxScoreBig(rsp.tScoreInfo, true);
                                SetBoxScoreSmall(rsp.tScoreInfo2, true);
                                
                                iBoxFlag = rsp.iBoxFlag;
                                SetIsBigBox(iBoxFlag, rsp.tScoreInfo, rsp.tScoreInfo2);
                                UpdataChipProgress(rsp.tChipInfo.iChipCount, rsp.tChipInfo.iChipMax);
                                // The raw lists are replaced wholesale, and UpdataGiftInfo then
                                // splits them for the current tab.
                                vLowGiftList.Clear();
                                vHigGiftList.Clear();
                                for (int i = 0; i < rsp.vLowGiftList.Count; ++i)
                                {
                                    GiftInfoItem g1 = new GiftInfoItem();
                                    g1.iItemType = rsp.vLowGiftList.ElementAt(i).iItemType;
                                    g1.iItemCount = rsp.vLowGiftList.ElementAt(i).iItemCount;
                                    vLowGiftList.Add(g1);
                                }
                                for (int i = 0; i < rsp.vHighGiftList.Count; ++i)
                                {
                                    GiftInfoItem g1 = new GiftInfoItem();
                                    g1.iItemType = rsp.vHighGiftList.ElementAt(i).iItemType;
                                    g1.iItemCount = rsp.vHighGiftList.ElementAt(i).iItemCount;
                                    vHigGiftList.Add(g1);
                                }
                                UpdataGiftInfo();

                                // At most the first 5 records are considered. Records with no
                                // received item are skipped, so the bound list can hold fewer than
                                // 5 even when the server sent 5 or more.
                                int min = rsp.vRecordList.Count;
                                min = min > 5 ? 5 : min;
                                ObservableCollection<AllPrizeRecordItem> t1 = new ObservableCollection<AllPrizeRecordItem>();
                                for (int i = 0; i < min; ++i)
                                {
                                    if(rsp.vRecordList.ElementAt(i).vRecvItem.Count == 0)
                                    {
                                        continue;
                                    }
                                    AllPrizeRecordItem item = new AllPrizeRecordItem();
                                    item.iItemType = rsp.vRecordList.ElementAt(i).vRecvItem.ElementAt(0).iItemType;
                                    item.iItemCount = rsp.vRecordList.ElementAt(i).vRecvItem.ElementAt(0).iItemCount;
                                    item.sNickName = rsp.vRecordList.ElementAt(i).sSendName;
                                    item.sPidNickName = rsp.vRecordList.ElementAt(i).sRecvName;
                                    item.iGiftBoxType = rsp.vRecordList.ElementAt(i).iGiftBoxType;
                                    item.iGiftBoxCount = rsp.vRecordList.ElementAt(i).iGiftBoxCount;

                                    t1.Add(item);
                                }
                                vAllPrizeRecordList = t1;
                            }
                            catch (Exception e)
                            {
                                SetShowExpressLottery(false);
                                Logging.Impl.Error(e.Message, null);
                            }
                        });
                    }
                    catch
                    {
                        SetShowExpressLottery(false);
                    }
                }
            };

            NetImpl.Req(r);
        }

        /// <summary>
        /// Tick count and page of the last personal-record request, used by the throttle check in
        /// getUserPrizeRecordList.
        /// </summary>
        ulong lastUserPrizeRecordReqTime = 0;
        int lastReqPage = -1;
        /// <summary>
        /// Loads one page of the current user's prize records. Nothing is sent without a non-zero
        /// uid and a login.
        /// </summary>
        void getUserPrizeRecordList(int iStart, int iCount = 10)
        {
            long uid = CenterInfo.Instance.UserInfo.lCurUid;
            Boolean bLogined = CenterInfo.Instance.UserInfo.bLogined;
            if (uid == 0 || !bLogined)
            {
                return;
            }

            // The one-second throttle is checked only when the requested page equals lastReqPage.
            if(lastReqPage == iStart)
            {
                ulong nowTime = CheckReqTime(lastUserPrizeRecordReqTime);
                if (nowTime == 0) return;
                lastUserPrizeRecordReqTime = nowTime;
                lastReqPage = iStart;
            }

            UserPrizeRecordListReq req = new UserPrizeRecordListReq();
            req.tUserId = CenterInfo.Instance.UserId();
            // The offset is page times page size. The request asks for one extra record so the
            // reply shows whether another page exists: page 2 with size 10 asks for records 20 to
            // 30.
            req.iStart = iStart * iCount;
            //为了判断是否还有下一页，此处获取iCount+1，再送给客户端。
            req.iCount = iCount + 1 ;

            TafReq r = new TafReq()
            {
                Pack = WupHelper.MakeupPacket(req, "revenueui", "getUserPrizeRecordList"),
                ActOnCall = (UniPacket pack, int id, int iCode, object objCall) =>
                {
                    try
                    {
                        if (pack == null)
                        {
                            return;
                        }
                        UserPrizeRecordListRsp rsp = WupHelper.PacketToResp<UserPrizeRecordListRsp>(pack);
                        if (rsp == null)
                        {
                            return;
                        }

                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                ObservableCollection<MyPrizeRecordItem> t1 = new ObservableCollection<MyPrizeRecordItem>();
                                int min = iCount;
                                // Eleven records back means a full page of 10 is shown and more
                                // exist. Seven back means all 7 are shown and bIsEndPage is set,
                                // which blocks GoNextPageCmd.
                                if(rsp.vRecordList.Count < iCount + 1)
                                {
                                    //rsp数量不足一页10条
                                    min = rsp.vRecordList.Count;
                                    bIsEndPage = true;
                                } else
                                {
                                    bIsEndPage = false;
                                }
                                for (int i = 0; i < min; ++i)
                                {
                                    MyPrizeRecordItem item = new MyPrizeRecordItem();
                                    item.vGiftItemList = new ObservableCollection<GiftInfoItem>();
                                    // The server timestamp is multiplied by 1000 before it is
                                    // stored for display.
                                    item.iTimeStamp = rsp.vRecordList.ElementAt(i).iTimeStamp * 1000;
                                    item.iGiftBoxCount = rsp.vRecordList.ElementAt(i).iGiftBoxCount;
                                    item.iGiftBoxType = rsp.vRecordList.ElementAt(i).iGiftBoxType;
                                    for (int j = 0; j < rsp.vRecordList.ElementAt(i).vRecvItem.Count; ++j)
                                    {
                                        GiftInfoItem g1 = new GiftInfoItem();
                                        g1.iItemType = rsp.vRecordList.ElementAt(i).vRecvItem[j].iItemType;
                                        g1.iItemCount = rsp.vRecordList.ElementAt(i).vRecvItem[j].iItemCount;
                                        item.vGiftItemList.Add(g1);
                                    }
                                    t1.Add(item);
                                }
                                vMyPrizeRecordList = t1;
                                // The page replaces the whole bound list, and the control is
                                // scrolled back to the top so the new page starts at its first
                                // record.
                                if (_prizeBoxCtrl != null)
                                {
                                    _prizeBoxCtrl.ScrollToTop();
                                }
                            }
                            catch (Exception e)
                            {
                                Logging.Impl.Error(e.Message, null);
                            }
                        });
                    }
                    catch
                    {
                    }
                }
            };

            NetImpl.Req(r);
        }

        /// <summary>
        /// Trims the URL and starts an asynchronous image load that calls act with the image. An
        /// empty URL returns without calling act, so a bound avatar keeps its previous image.
        /// </summary>
        public void url2BitmapImageThread(string url, Action<BitmapImage> act = null)
        {
            url = url.Trim();
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                ImageFunc.GetImgAsyncCallBack(url, act, 0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the chip count and maximum and turns them into a bar width of at most 173 pixels,
        /// with any positive width raised to at least 15. Examples: 50 of 100 gives 86.5; 3 of 100
        /// gives 5.19, raised to 15; 0 gives 0; 200 of 100 is capped at 173.
        /// </summary>
        public void UpdataChipProgress(int count, int max)
        {
            iChipCount = count;
            iChipMax = max;
            double w = Math.Min(((double)iChipCount / iChipMax) * 173, 173);
            if(w > 0)
            {
                w = Math.Max(w, 15);
            }
            dCurValueWidth = w;
        }

        /// <summary>
        /// Rebuilds the left and right gift halves from the low list on tab 0, or from the high
        /// list on any other tab, copying each item so the raw lists are not shared with the bound
        /// ones.
        /// </summary>
        public void UpdataGiftInfo()
        {
            if (iTabIndex == 0)
            {
                ObservableCollection<GiftInfoItem> t = new ObservableCollection<GiftInfoItem>();
                ObservableCollection<GiftInfoItem> t2 = new ObservableCollection<GiftInfoItem>();
                for (int i = 0; i < vLowGiftList.Count; ++i)
                {
                    GiftInfoItem g1 = new GiftInfoItem();
                    g1.iItemType = vLowGiftList.ElementAt(i).iItemType;
                    g1.iItemCount = vLowGiftList.ElementAt(i).iItemCount;
                    // Items before index Count / 2 go left and the rest go right. With 7 items,
                    // indices 0 to 2 go left and 3 to 6 go right; with 5 items the split is 2 and
                    // 3.
                    if (i >= vLowGiftList.Count/2)
                    {
                        t2.Add(g1);
                    } else
                    {
                        t.Add(g1);
                    }
                    
                }
                // Each half is padded with empty entries of type 0 and count 0 until it has at
                // least three slots. For example, a half with 2 items gets one empty slot.
                while (t.Count < 3)
                {
                    GiftInfoItem g1 = new GiftInfoItem();
                    g1.iItemType = 0;
                    g1.iItemCount = 0;
                    t.Add(g1);
                }
                while (t2.Count < 3)
                {
                    GiftInfoItem g1 = new GiftInfoItem();
                    g1.iItemType = 0;
                    g1.iItemCount = 0;
                    t2.Add(g1);
                }
                if(t.Count != 3 && t.Count > 1 && t.Count < 4)
                {
                    int idx = 0;
                    int maxForIndex = t.Count;
                    while (t.Count < 4)
                    {
                        GiftInfoItem g1 = new GiftInfoItem();
                        g1.iItemType = t.ElementAt(idx % maxForIndex).iItemType;
                        g1.iItemCount = t.ElementAt(idx % maxForIndex).iItemCount;
                        idx += 1;
                        t.Add(g1);
                    }
                }
                if (t2.Count != 3 && t2.Count > 1 && t2.Count < 4)
                {
                    int idx = 0;
                    int maxForIndex = t2.Count;
                    while (t2.Count < 4)
                    {
                        GiftInfoItem g1 = new GiftInfoItem();
                        g1.iItemType = t2.ElementAt(idx % maxForIndex).iItemType;
                        g1.iItemCount = t2.ElementAt(idx % maxForIndex).iItemCount;
                        idx += 1;
                        t2.Add(g1);
                    }
                }
                vLeftGiftItemList = t;
                vRightGiftItemList = t2;
            } else
            {
                // The same split and padding as the low-list branch, applied to the high gift
                // list.
                ObservableCollection<GiftInfoItem> t = new ObservableCollection<GiftInfoItem>();
                ObservableCollection<GiftInfoItem> t2 = new ObservableCollection<GiftInfoItem>();
                for (int i = 0; i < vHigGiftList.Count; ++i)
                {
                    GiftInfoItem g1 = new GiftInfoItem();
                    g1.iItemType = vHigGiftList.ElementAt(i).iItemType;
                    g1.iItemCount = vHigGiftList.ElementAt(i).iItemCount;
                    if (i >= vHigGiftList.Count / 2)
                    {
                        t2.Add(g1);
                    }
                    else
                    {
                        t.Add(g1);
                    }
                }
                while (t.Count < 3)
                {
                    GiftInfoItem g1 = new GiftInfoItem();
                    g1.iItemType = 0;
                    g1.iItemCount = 0;
                    t.Add(g1);
                }
                while (t2.Count < 3)
                {
                    GiftInfoItem g1 = new GiftInfoItem();
                    g1.iItemType = 0;
                    g1.iItemCount = 0;
                    t2.Add(g1);
                }

                if (t.Count != 3 && t.Count > 1 && t.Count < 4)
                {
                    int idx = 0;
                    int maxForIndex = t.Count;
                    while (t.Count < 4)
                    {
                        GiftInfoItem g1 = new GiftInfoItem();
                        g1.iItemType = t.ElementAt(idx % maxForIndex).iItemType;
                        g1.iItemCount = t.ElementAt(idx % maxForIndex).iItemCount;
                        idx += 1;
                        t.Add(g1);
                    }
                }
                if (t2.Count != 3 && t2.Count > 1 && t2.Count < 4)
                {
                    int idx = 0;
                    int maxForIndex = t2.Count;
                    while (t2.Count < 4)
                    {
                        GiftInfoItem g1 = new GiftInfoItem();
                        g1.iItemType = t2.ElementAt(idx % maxForIndex).iItemType;
                        g1.iItemCount = t2.ElementAt(idx % maxForIndex).iItemCount;
                        idx += 1;
                        t2.Add(g1);
                    }
                }

                vLeftGiftItemList = t;
                vRightGiftItemList = t2;
            }
        }

        /// <summary>
        /// Name lookup for a gift type, delegated to the property converter.
        /// </summary>
        public string GetPropName(int iSendGiftId)
        {
            return Zenterix.Converter.Interface.PropertyImpl.GetPropName(iSendGiftId);
        }

        /// <summary>
        /// Gift image for a type. The special fragment id returns a bundled image, and any id
        /// without a property image falls back to a bundled default, so a null is never returned
        /// for either case. Both bundled images are created once and shared.
        /// </summary>
        public BitmapImage GetPropImage(int iSendGiftId)
        {
            if (iSendGiftId == 88888)
            {
                if (fragmentImage == null)
                {
                    fragmentImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/common/giftFragment.png"));
                }
                return fragmentImage;
            }

            BitmapImage bitmapImage = Zenterix.Converter.Interface.PropertyImpl.GetPropertyImageById(iSendGiftId);
            
            if(bitmapImage == null)
            {
                if (defaultGiftImage == null)
                {
                    defaultGiftImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/common/defaultGift.png"));
                }
                return defaultGiftImage;
            }            
            return bitmapImage;
        }

        /// <summary>
        /// An existing window is only shown again. A new window is created with its owner set and
        /// the panel requested. It also gets a Closed handler that unregisters the push, resets
        /// paging, tab, view and caches, and sets _mainWin to null, so the next call creates a
        /// fresh window.
        /// </summary>
        void showMainWindow()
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

                    // The handler is attached before Show, so closing the window by any path,
                    // including CleanState and JumpChannel, runs this cleanup.
                    _mainWin.Closed += (s, e) =>
                    {
                        try
                        {
                            RegisterGiftboxserver(false);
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
                    // Registration for the server push happens only after the window is shown, and
                    // the Closed handler unregisters it.
                    _mainWin.Show();
                    RegisterGiftboxserver(true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers or unregisters the global gift-box push channel and logs the room ids with the
        /// request. It returns false, with nothing sent, when the user is not logged in or the call
        /// throws.
        /// </summary>
        public bool RegisterGiftboxserver(bool register)
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return false;
                }
                String cmd = string.Format("comm:giftboxserver pid={0}, tid={1}, sid={2}, register={3}", CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomTid, CenterInfo.Instance.lRoomSid, register);
                Logging.Impl.Info(cmd, null);
                NetImpl.WSGlobalRegister("comm:giftboxserver", register);
                return true;

            }
            catch (Exception)
            {
            }
            return false;
        }

        DelegateCommand _switchTabIndex;
        public DelegateCommand switchTabIndex
        {
            get
            {
                // The command parameter is parsed as the new tab index. The gift halves are
                // rebuilt for it, and the box control is reset when it exists. A parameter that
                // cannot be parsed is swallowed and the tab stays unchanged.
                return _switchTabIndex ?? (_switchTabIndex = new DelegateCommand((obj) =>
                {
                    try
                    {
                        iTabIndex = System.Convert.ToInt32(obj.ToString());
                        UpdataGiftInfo();
                        if(_expressBoxCtrl != null)
                        {
                            _expressBoxCtrl.ReSetting();
                        }
                    }
                    catch
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// These four commands jump to the room of the last pool winner or of the big-record
        /// holder, for either pool. JumpChannel decides whether a jump happens.
        /// </summary>
        DelegateCommand _clickLastAnchor;
        public DelegateCommand clickLastAnchor
        {
            get
            {
                return _clickLastAnchor ?? (_clickLastAnchor = new DelegateCommand((obj) =>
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

        DelegateCommand _clickLastAnchor2;
        public DelegateCommand clickLastAnchor2
        {
            get
            {
                return _clickLastAnchor2 ?? (_clickLastAnchor2 = new DelegateCommand((obj) =>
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

        DelegateCommand _clickBigRecordLastAnchor;
        public DelegateCommand clickBigRecordLastAnchor
        {
            get
            {
                return _clickBigRecordLastAnchor ?? (_clickBigRecordLastAnchor = new DelegateCommand((obj) =>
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

        DelegateCommand _clickBigRecordLastAnchor2;
        public DelegateCommand clickBigRecordLastAnchor2
        {
            get
            {
                return _clickBigRecordLastAnchor2 ?? (_clickBigRecordLastAnchor2 = new DelegateCommand((obj) =>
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

        DelegateCommand _BackToMainCmd;
        public DelegateCommand BackToMainCmd
        {
            get
            {
                return _BackToMainCmd ?? (_BackToMainCmd = new DelegateCommand((obj) =>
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

        DelegateCommand _GoPrizeBoxCmd;
        public DelegateCommand GoPrizeBoxCmd
        {
            get
            {
                return _GoPrizeBoxCmd ?? (_GoPrizeBoxCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Opening the prize box clears both new-award badges and loads the page
                        // currently in iStartPage.
                        eViewKind = PanelViewKind.Kind_MyPrizeBox;
                        bHaveNewAward = false;
                        bHaveNewAwardByWin = false;
                        getUserPrizeRecordList(iStartPage);
                    }
                    catch
                    {
                    }
                }));
            }
        }

        DelegateCommand _GoFirstPageCmd;
        public DelegateCommand GoFirstPageCmd
        {
            get
            {
                return _GoFirstPageCmd ?? (_GoFirstPageCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Returns to page 0 and clears the end flag before loading.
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

        DelegateCommand _GoLastPageCmd;
        public DelegateCommand GoLastPageCmd
        {
            get
            {
                return _GoLastPageCmd ?? (_GoLastPageCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Moves back one page unless already on page 0. Page 0 is reloaded as it
                        // is.
                        if(iStartPage > 0)
                        {
                            iStartPage -= 1;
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

        DelegateCommand _GoNextPageCmd;
        public DelegateCommand GoNextPageCmd
        {
            get
            {
                return _GoNextPageCmd ?? (_GoNextPageCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Moves forward only while the last reply had a full extra record, that is
                        // while bIsEndPage is false.
                        if(!bIsEndPage)
                        {
                            iStartPage += 1;
                            getUserPrizeRecordList(iStartPage);
                        }
                    }
                    catch
                    {
                    }
                }));
            }
        }

        DelegateCommand _sendGiftCmd;
        public DelegateCommand sendGiftCmd
        {
            get
            {
                return _sendGiftCmd ?? (_sendGiftCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // The parameter is the gift count, parsed from its string form and sent
                        // with iGiftId. A parse failure is swallowed.
                        int count = System.Convert.ToInt32(obj.ToString());
                        reqQuickSendGift(iGiftId, count);
                    }
                    catch
                    {
                    }
                }));
            }
        }

        
        /// <summary>
        /// Restarts the one-second hide timer, so repeated calls push the hide back. The hide runs
        /// only if no show request stops the timer first.
        /// </summary>
        void DelayHideExpressLottery()
        {
            try
            {
                if(_delayHideTimer.Enabled)
                {
                    _delayHideTimer.Stop();
                }
                _delayHideTimer.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// A show request cancels any pending delayed hide. Both show and hide are then announced
        /// to the activity button bar.
        /// </summary>
        void SetShowExpressLottery(bool bshow)
        {
            if(bshow)
            {
                if(_delayHideTimer.Enabled)
                {
                    _delayHideTimer.Stop();
                }
            }
            bIsShowExpressLottery = bshow;
            NotifyShowActivityButtons();
        }

        /// <summary>
        /// Unpacks two score objects into the primitive overload. A missing second pool selects the
        /// big pool directly.
        /// </summary>
        void SetIsBigBox(int iFlag, BoxScore tBoxScoreBig, BoxScore tBoxScoreSmall)
        {
            try
            {
                if(tBoxScoreSmall == null)
                {
                    bIsBigBox = true;
                    return;
                }

                SetIsBigBox(iFlag, tBoxScoreBig.iRemainTime, tBoxScoreSmall.iRemainTime,
                    tBoxScoreBig.iStatus, tBoxScoreSmall.iStatus,
                    tBoxScoreBig.iNextTimestamp, tBoxScoreSmall.iNextTimestamp);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// Decides which pool is featured, in priority order: flag 0, then a big countdown, a small
        /// countdown, big status 2, small status 2, and finally the earlier next timestamp, with
        /// the big pool winning ties.
        /// </summary>
        public void SetIsBigBox(int iFlag, int iTime, int iTime2, int iStatus, int iStatus2, int iTimestamp, int iTimestamp2)
        {
            try
            {
                bool bOldIsBigBox = bIsBigBox;
                if (iFlag == 0)
                {
                    bIsBigBox = true;
                }
                else if (iTime > 0)
                {
                    bIsBigBox = true;
                }
                else if (iTime2 > 0)
                {
                    bIsBigBox = false;
                }
                else if (iStatus == 2) //开奖状态
                {
                    bIsBigBox = true;
                }
                else if (iStatus2 == 2)        //开奖状态
                {
                    bIsBigBox = false;
                }
                else
                {
                    // Reached only when neither pool has remaining time or status 2. For example,
                    // timestamps 1700 against 1600 select the small pool, and 1600 against 1600
                    // select the big pool.
                    bIsBigBox = (iTimestamp <= iTimestamp2 );
                }

                if (bOldIsBigBox != bIsBigBox)
                {
                    string cmd = string.Format("{0}:{1} {2} bOldIsBigBox={3},bIsBigBox={4}", "", "SetIsBigBox", "改变大小奖池", bOldIsBigBox, bIsBigBox);
                    Logging.Impl.Info(cmd, null);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }
        /// <summary>
        /// Copies the big pool's score info into the unsuffixed properties, then updates its
        /// big-record banner. A pushed update with lNewScore -1 is dropped so that it does not
        /// overwrite current values.
        /// </summary>
        void SetBoxScoreBig(BoxScore tBoxSoreInfo, bool bReq = false)
        {
            try
            {
                if (bReq == false)
                {
                    if (tBoxSoreInfo.lNewScore == -1)
                    {
                        string cmd = string.Format("{0}:{1} {2} tBoxSoreInfo.lNewScore={3}", "", "SetBoxScoreBig", "大奖池不更新数据,直接返回", tBoxSoreInfo.lNewScore);
                        Logging.Impl.Info(cmd, null);
                        return;
                    }
                }
                
                sGiftName = tBoxSoreInfo.sGiftName;
                if (sGiftName == "高级盒")
                {
                    bShowSwitchTab = true;
                } else
                {
                    bShowSwitchTab = false;
                }
                sStatusMsg = tBoxSoreInfo.sStatusMsg;
                nGiftId = tBoxSoreInfo.iItemType;
                lJackpotScore = tBoxSoreInfo.lNewScore;
                iJackpotStatus = tBoxSoreInfo.iStatus;
                iNextTime = tBoxSoreInfo.iNextTime;
                // A zero item value is replaced with 1 on the incoming object before any division
                // uses it.
                if (tBoxSoreInfo.iItemValue == 0)
                {
                    tBoxSoreInfo.iItemValue = 1;
                }
                // The last-winner fields change only when the info carries a non-zero winner uid,
                // so earlier winner details stay when the pool has no new winner.
                if (tBoxSoreInfo.lUid != 0)
                {
                    sLastPidNickName = tBoxSoreInfo.sPidNickName;
                    sLastNickName = tBoxSoreInfo.sNickName;
                    lLastNickUid = tBoxSoreInfo.lUid;
                    lLastJackpotScore = tBoxSoreInfo.lLastScore;
                    lLastJackpotScoreW = lLastJackpotScore/10000;
                    // lNewLastScore is expressed in item units: 50000 with an item value of 10000
                    // becomes 5.
                    lNewLastScore = tBoxSoreInfo.lNewLastScore / tBoxSoreInfo.iItemValue;
                    lLastTid = tBoxSoreInfo.lTid;
                    lLastSid = tBoxSoreInfo.lSid;
                    lLastPid = tBoxSoreInfo.lPid;
                }
                lMinScore = tBoxSoreInfo.lMinScore;
                lMaxScore = tBoxSoreInfo.lMaxScore;
                // The avatar loads asynchronously and is assigned on the UI thread, so it can
                // appear after the other fields. An empty avatar URL leaves the previous image in
                // place.
                url2BitmapImageThread(tBoxSoreInfo.sAvatar, (BitmapImage o) =>
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            imgLastAvatar = o;
                        }
                        catch
                        {
                        }
                    });
                });
                // Scores above the maximum are capped before conversion. With a maximum of 100000
                // and an item value of 10000, a score of 35000 gives 3 of 10, and 120000 gives 10
                // of 10.
                if (lJackpotScore > lMaxScore)
                {
                    iSuperCount = (int)(lMaxScore / tBoxSoreInfo.iItemValue);
                } else
                {
                    iSuperCount = (int)(lJackpotScore / tBoxSoreInfo.iItemValue);
                }
                iSuperMaxCount = (int)(lMaxScore / tBoxSoreInfo.iItemValue);

                iNextTimestamp = tBoxSoreInfo.iNextTimestamp;
                iRemainRefreshTime = iRemainTime = tBoxSoreInfo.iRemainTime;
                // A countdown without a last winner uid is cleared. Otherwise the current tick is
                // stored so the elapsed time can be measured against the countdown.
                if (iRemainRefreshTime != 0)
                {
                    if(lLastNickUid == 0)
                    {
                        iRemainRefreshTime = 0;
                        iRemainTime = 0;
                    } else
                    {
                        iRemainTick = Win32.GetTickCount64();
                    }
                }
                
                // Example with an item value of 10000 and a maximum of 100000: a score of 35000
                // leaves a remainder of 5000, so progress is 5000 × 10 / 10000 = 5, and a score of
                // 100000 or more gives 10.
                if(lJackpotScore >= tBoxSoreInfo.lMaxScore)
                {
                    iProgressByShip = 10;
                } else
                {
                    int mod = (int)lJackpotScore % tBoxSoreInfo.iItemValue;
                    iProgressByShip = mod * 10 / tBoxSoreInfo.iItemValue;
                }
                // The banner update runs after the pool fields are set, and the log below reads
                // tBigRecord directly.
                SetBigRecordBig(tBoxSoreInfo.tBigRecord);
                {
                    string cmd = string.Format("{0}:{1} {2}, sGiftName={3},sStatusMsg={4},lNewScore={5}, iStatus={6}, iNextTime={7},iNextTimestamp={8},iRemainTime={9}, real_iRemainTime={10}, tBigRecord.iFlag={11},tBigRecord.iVersion={12},tBigRecord.iCountDown={13} ", "", "SetBoxScoreBig", bReq ? "主动请求的大奖池信息" : "推送更新的大奖池信息", tBoxSoreInfo.sGiftName, tBoxSoreInfo.sStatusMsg, tBoxSoreInfo.lNewScore, tBoxSoreInfo.iStatus, tBoxSoreInfo.iNextTime, tBoxSoreInfo.iNextTimestamp, tBoxSoreInfo.iRemainTime, iRemainTime, tBoxSoreInfo.tBigRecord.iFlag, tBoxSoreInfo.tBigRecord.iVersion, tBoxSoreInfo.tBigRecord.iCountDown);
                    Logging.Impl.Info(cmd, null);

                    if (bReq)
                    {
                        sOpensTime = " ";
                        // Hours such as 11, 15 and 19 are joined with a separator and the last one
                        // gets a suffix, after the leading space the string starts with. An empty
                        // list uses the fixed default schedule text instead.
                        if (tBoxSoreInfo.vActiveHour.Count > 0)
                        {
                            for (int i = 0; i < tBoxSoreInfo.vActiveHour.Count; ++i)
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
                        } else
                        {
                            sOpensTime = "11、15、19、22、0点";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// Applies a big-record banner for the big pool. A null record, any flag other than 1, or
        /// an exception switches the banner off and resets the version, so the next record of any
        /// version is accepted.
        /// </summary>
        void SetBigRecordBig(BigRecord tBigRecord)
        {
            try
            {
                if(tBigRecord == null)
                {
                    iBigRecordFlag = 0;
                    iBigRecordVersion = 0;
                    return;
                }
                if (1 == tBigRecord.iFlag)
                {
                    // A stale record whose version is lower than the stored one is ignored, while
                    // an equal version is applied again.
                    if(tBigRecord.iVersion < iBigRecordVersion)
                    {
                        return;
                    }
                    iBigRecordVersion = tBigRecord.iVersion;
                    iBigRecordRemainRefreshTime = iBigRecordCountDown = tBigRecord.iCountDown;
                    iBigRecordItemType = tBigRecord.iItemType;
                    // A zero countdown turns the banner off even for a record with flag 1. A
                    // non-zero countdown stores the current tick for the one-second timer to count
                    // from.
                    if (iBigRecordRemainRefreshTime != 0)
                    {
                        iBigRecordRemainTick = Win32.GetTickCount64();
                        iBigRecordFlag = tBigRecord.iFlag;
                    } else
                    {
                        iBigRecordFlag = 0;
                    }

                    // With the 60-second threshold, a countdown of 90 starts unzoomed and one of
                    // 45 starts zoomed.
                    if(iBigRecordRemainRefreshTime > _nBigRecordTimerZoom)
                    {
                        bBigRecordTimerZoom = false;
                    } else
                    {
                        bBigRecordTimerZoom = true;
                    }

                    lBigRecordUserUid = tBigRecord.lUid;
                    // A holder uid of 0 shows the placeholder text and clears both avatars. Any
                    // other uid shows the names and loads both avatars asynchronously.
                    if (lBigRecordUserUid == 0)
                    {
                        sBigRecordUserNickName = "虚位以待";
                        imgBigRecordUserAvatar = null;
                        sBigRecordPidNickName = "虚位以待";
                        imgBigRecordPidAvatar = null;
                    } else
                    {
                        sBigRecordUserNickName = tBigRecord.sUidNickName;
                        sBigRecordPidNickName = tBigRecord.sPidNickName;
                        url2BitmapImageThread(tBigRecord.sUidAvatar, (BitmapImage o) =>
                        {
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    imgBigRecordUserAvatar = o;
                                }
                                catch
                                {
                                }
                            });
                        });
                        url2BitmapImageThread(tBigRecord.sPidAvatar, (BitmapImage o) =>
                        {
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    imgBigRecordPidAvatar = o;
                                }
                                catch
                                {
                                }
                            });
                        });
                    }
                    
                    // The presenter's room ids are kept for the clickBigRecordLastAnchor jump.
                    lBigRecordLastTid = tBigRecord.tPresenterInfo.lTid;
                    lBigRecordLastSid = tBigRecord.tPresenterInfo.lSid;
                    lBigRecordLastPid = tBigRecord.tPresenterInfo.lUid;
                } else
                {
                    // A flag other than 1 resets the version and copies that flag as it is.
                    iBigRecordVersion = 0;
                    iBigRecordFlag = tBigRecord.iFlag;
                }
            }
            catch (Exception e)
            {
                iBigRecordFlag = 0;
                iBigRecordVersion = 0;
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// The second-pool counterpart of SetBoxScoreBig, writing the suffixed properties. It also
        /// returns at once when the info is null, and the push path can pass null when the message
        /// carries no second pool.
        /// </summary>
        void SetBoxScoreSmall(BoxScore tBoxSoreInfo, bool bReq = false)
        {
            try
            {
                if(tBoxSoreInfo == null)
                {
                    return;
                }
                if (bReq == false)
                {
                    if (tBoxSoreInfo.lNewScore == -1)
                    {
                        string cmd = string.Format("{0}:{1} {2} tBoxSoreInfo.lNewScore={3}", "", "SetBoxScoreSmall", "小奖池不更新数据,直接返回", tBoxSoreInfo.lNewScore);
                        Logging.Impl.Info(cmd, null);
                        return;
                    }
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
                lJackpotScore2 = tBoxSoreInfo.lNewScore;
                iJackpotStatus2 = tBoxSoreInfo.iStatus;
                iNextTime2 = tBoxSoreInfo.iNextTime;
                if(tBoxSoreInfo.iItemValue == 0)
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
                url2BitmapImageThread(tBoxSoreInfo.sAvatar, (BitmapImage o) =>
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            imgLastAvatar2 = o;
                        }
                        catch
                        {
                        }
                    });
                });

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
                iRemainRefreshTime2 = iRemainTime2 = tBoxSoreInfo.iRemainTime;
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

                if (lJackpotScore2 >= tBoxSoreInfo.lMaxScore)
                {
                    iProgressByShip2 = 10;
                }
                else
                {
                    int mod = (int)lJackpotScore2 % tBoxSoreInfo.iItemValue;
                    iProgressByShip2 = mod * 10 / tBoxSoreInfo.iItemValue;
                }
                SetBigRecordSmall(tBoxSoreInfo.tBigRecord);
                {
                    string cmd = string.Format("{0}:{1} {2}, sGiftName={3},sStatusMsg={4},lNewScore={5}, iStatus={6}, iNextTime={7},iNextTimestamp={8},iRemainTime={9}, real_iRemainTime={10}, tBigRecord.iFlag={11},tBigRecord.iVersion={12},tBigRecord.iCountDown={13} ", "", "SetBoxScoreSmall", bReq ? "主动请求的小奖池信息" : "推送更新的小奖池信息", tBoxSoreInfo.sGiftName, tBoxSoreInfo.sStatusMsg, tBoxSoreInfo.lNewScore, tBoxSoreInfo.iStatus, tBoxSoreInfo.iNextTime, tBoxSoreInfo.iNextTimestamp, tBoxSoreInfo.iRemainTime, iRemainTime2, tBoxSoreInfo.tBigRecord.iFlag, tBoxSoreInfo.tBigRecord.iVersion, tBoxSoreInfo.tBigRecord.iCountDown);
                    Logging.Impl.Info(cmd, null);

                    if (bReq)
                    {
                        sOpensTime2 = " ";
                        if (tBoxSoreInfo.vActiveHour.Count > 0)
                        {
                            for (int i = 0; i < tBoxSoreInfo.vActiveHour.Count; ++i)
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
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// The second-pool counterpart of SetBigRecordBig, with the same version check, countdown
        /// start, zoom rule and placeholder handling, writing the suffixed fields.
        /// </summary>
        void SetBigRecordSmall(BigRecord tBigRecord)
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
                    {
                        return;
                    }
                    iBigRecordVersion2 = tBigRecord.iVersion;
                    iBigRecordRemainRefreshTime2 = iBigRecordCountDown2 = tBigRecord.iCountDown;
                    iBigRecordItemType2 = tBigRecord.iItemType;
                    if (iBigRecordRemainRefreshTime2 != 0)
                    {
                        iBigRecordRemainTick2 = Win32.GetTickCount64();
                        iBigRecordFlag2 = tBigRecord.iFlag;
                    } else
                    {
                        iBigRecordFlag2 = 0;
                    }

                    if (iBigRecordRemainRefreshTime2 > _nBigRecordTimerZoom)
                    {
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
                        sBigRecordPidNickName2 = tBigRecord.sPidNickName;
                        url2BitmapImageThread(tBigRecord.sUidAvatar, (BitmapImage o) =>
                        {
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    imgBigRecordUserAvatar2 = o;
                                }
                                catch
                                {
                                }
                            });
                        });
                        url2BitmapImageThread(tBigRecord.sPidAvatar, (BitmapImage o) =>
                        {
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    imgBigRecordPidAvatar2 = o;
                                }
                                catch
                                {
                                }
                            });
                        });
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
            catch (Exception e)
            {
                iBigRecordFlag2 = 0;
                iBigRecordVersion2 = 0;
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// Posts the current show flag to the activity button bar as a message for the lottery
        /// button type.
        /// </summary>
        void NotifyShowActivityButtons()
        {
            try
            {
                ShowActivityButtons msg = new ShowActivityButtons();
                msg.activityButtonType = ActivityButtonType.kActivityExpressLottery;
                msg.activityData.bShow = bIsShowExpressLottery;
                UIDispatcher.Instance.PostMessage(msg);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        public void JumpLastAnchor()
        {
            JumpChannel(lLastTid, lLastSid, lLastPid);

        }

        public void JumpLastAnchor2()
        {
            JumpChannel(lLastTid2, lLastSid2, lLastPid2);
        }

        public void JumpBigRecordLastAnchor()
        {
            JumpChannel(lBigRecordLastTid, lBigRecordLastSid, lBigRecordLastPid);
        }

        public void JumpBigRecordLastAnchor2()
        {
            JumpChannel(lBigRecordLastTid2, lBigRecordLastSid2, lBigRecordLastPid2);
        }

        /// <summary>
        /// Switches rooms by presenter id. Zero tid or sid, or the room already being watched, does
        /// nothing. Any open lottery window is closed before the switch.
        /// </summary>
        public void JumpChannel(long lJmpTid, long lJmpSid, long lJmpPid)
        {
            try
            {
                if(lJmpTid == 0 || lJmpSid == 0)
                {
                    return;
                }
                if(lJmpTid == CenterInfo.Instance.lRoomTid && lJmpSid == CenterInfo.Instance.lRoomSid)
                {
                    return;
                }
                
                if(_mainWin != null)
                {
                    _mainWin.Close();
                    _mainWin = null;
                }
                
                DispatcherProxy.SwitchRoom(true, lJmpPid);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// Ticks every second on a pool thread and does its work on the UI thread. While a
        /// countdown is set, the remaining time is recomputed from the elapsed ticks; once the
        /// countdown is 0, the flag and version are reset so the banner hides and any new record is
        /// accepted.
        /// </summary>
        void CheckBigRecordTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if(iBigRecordCountDown > 0)
                    {
                        // Elapsed milliseconds since the record arrived are divided into seconds.
                        // For example, a tick of 10000 and a current tick of 45500 give 35
                        // seconds, so a 90-second countdown shows 55 and switches to zoomed.
                        int nowTickTimer = (int)(Win32.GetTickCount64() - iBigRecordRemainTick) / 1000;
                        if (nowTickTimer <= iBigRecordCountDown)
                        {
                            iBigRecordRemainRefreshTime = iBigRecordCountDown - nowTickTimer;
                        } else
                        {
                            // Once the elapsed time exceeds the countdown, both values are set to
                            // 0. The next tick then takes the reset branch.
                            iBigRecordRemainRefreshTime = iBigRecordCountDown = 0;
                        }
                        if (iBigRecordRemainRefreshTime > _nBigRecordTimerZoom)
                        {
                            bBigRecordTimerZoom = false;
                        }
                        else
                        {
                            bBigRecordTimerZoom = true;
                        }
                    }
                    else
                    {
                        iBigRecordFlag = 0;
                        iBigRecordVersion = 0;
                    }
                });
            } catch
            {

            }
        }

        /// <summary>
        /// Stops the one-shot hide and hides the entry. This runs on the timer's thread, not the UI
        /// thread.
        /// </summary>
        void DelayHideTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                _delayHideTimer.Stop();
                SetShowExpressLottery(false);
            } catch
            {

            }
        }

        /// <summary>
        /// The second-pool copy of CheckBigRecordTimer_Elapsed, working on the suffixed countdown,
        /// tick, zoom, flag and version.
        /// </summary>
        void CheckBigRecordTimer_Elapsed2(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (iBigRecordCountDown2 > 0)
                    {
                        int nowTickTimer = (int)(Win32.GetTickCount64() - iBigRecordRemainTick2) / 1000;
                        if (nowTickTimer <= iBigRecordCountDown2)
                        {
                            iBigRecordRemainRefreshTime2 = iBigRecordCountDown2 - nowTickTimer;
                        }
                        else
                        {
                            iBigRecordRemainRefreshTime2 = iBigRecordCountDown2 = 0;
                        }
                        if (iBigRecordRemainRefreshTime2 > _nBigRecordTimerZoom)
                        {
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

        /// <summary>
        /// Loads the saved confirmation choices into _userListMap. If loading fails, the map keeps
        /// the empty dictionary it was created with and an error is logged.
        /// </summary>
        void ReadSetting()
        {
            try
            {
                LocalExpressLotterySetting localExpressLotterySetting = new LocalExpressLotterySetting();
                if(!localExpressLotterySetting.Load())
                {
                    Logging.Impl.Error("ReadSetting Error!", null);
                    return;
                }
                _userListMap = localExpressLotterySetting.UserListMap;
            } catch(Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        /// <summary>
        /// Writes _userListMap to local settings and logs an error when the save reports failure.
        /// The app-exit handler and the finalizer call it.
        /// </summary>
        void SaveSetting()
        {
            try
            {
                LocalExpressLotterySetting localExpressLotterySetting = new LocalExpressLotterySetting();
                localExpressLotterySetting.UserListMap = _userListMap;
                if (!localExpressLotterySetting.Save())
                {
                    Logging.Impl.Error("SaveSetting error!", null);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }

        #endregion 
    }
}
