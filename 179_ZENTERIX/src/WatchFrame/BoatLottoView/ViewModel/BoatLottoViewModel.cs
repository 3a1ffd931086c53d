/*
 * Drives a ticket lottery panel shown in a live room as a single shared WPF view model, with data
 * flowing in over the message-bus network layer and out as bindable properties. Room ids arrive
 * through DoStart or an EnterRoomDelayNotice handler, which store them and fire panel, own-ticket
 * and per-user queries; server pushes arrive through DoPush. Every response or push is decoded off
 * the UI thread and applied through DispatcherHelper, where the Set* methods copy fields and
 * UpdateUI turns them into texts, images, widths and lock flags. User actions come from
 * RelayCommands and BuyTicket, while gift sending runs as a sequence request whose callback sends
 * the actual item. Login state, room ids, the lottery state and two one-second throttle timestamps
 * are shared by all of these paths, so room ids must be stored before any request is built.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Timers;
using System.Security.Cryptography;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Collections.ObjectModel;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Diagnostics;
using MsgBus;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.Converter.Interface;
using Zenterix.WatchFrame.BoatLottoView.Win;
using Wup;
using Wup.Jce;

namespace Zenterix.WatchFrame.BoatLottoView.ViewModel
{
    internal class BoatLottoViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        #region winapi
        /// <summary>
        /// Raw Win32 device-context imports exposed as public statics; any handle obtained with
        /// GetDC has to be returned with ReleaseDC by the caller.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        /// <summary>
        /// Holds the tick-count imports; CheckReqTime uses the 64-bit variant, which keeps counting
        /// milliseconds since boot without the roughly 49.7-day wraparound of the 32-bit
        /// GetTickCount.
        /// </summary>
        private class Win32
        {
            [DllImport("Kernel32.dll", EntryPoint = "GetTickCount")]
            public static extern UInt32 GetTickCount();
            [DllImport("Kernel32.dll", EntryPoint = "GetTickCount64")]
            public static extern UInt64 GetTickCount64();
        }
        #endregion winapi

        #region 同步数据方法

        // 船票提示控件
        public HarvesTipsCtrl harvesTipsCtrl;

        /// <summary>
        /// Created lazily by BoatBtnClickCmd and reused afterwards: the close command, CleanState
        /// and logout only hide it, and the field returns to null only when its Closed event fires.
        /// It also becomes the owner of both tip windows.
        /// </summary>
        BoatMainWindow boatMainWindow;
        /// <summary>
        /// Non-null only while the empty-ticket window exists; its Closed handler resets it to
        /// null, which is what lets BuyTicket open a new one next time instead of stacking several.
        /// </summary>
        BoatLottoEmptyTips emptyTipsWin;
        /// <summary>
        /// Same lifetime rule as the empty-ticket window: set when the server answers a purchase
        /// with the not-enough code, reset to null by its own Closed handler.
        /// </summary>
        BoatLottoNoEnoughTips notEnoughTipsWin;

        #endregion 同步数据方法

        /// <summary>
        /// Holds the only instance created through Instance(); the constructor is private, so every
        /// consumer shares this object and its bus and login subscriptions.
        /// </summary>
        public static BoatLottoViewModel _instance = null;
        private static object LockInstance = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops a second thread that waited on the lock from building another instance,
        /// which would register the bus handler and login event a second time.
        /// </summary>
        public static BoatLottoViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new BoatLottoViewModel();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Throttle helper: returns the current 64-bit tick count when more than 1000 ms have
        /// passed since lastTickCount, otherwise 0, and the caller stores a non-zero result as its
        /// new timestamp. Example: last 5000, now 5800 gives 0 (too soon); now 6200 gives 6200. A
        /// start value of 0 lets the first call pass once the machine has been up over a second.
        /// </summary>
        public ulong CheckReqTime(ulong lastTickCount)
        {
            ulong now_time = Win32.GetTickCount64();
            if (now_time - lastTickCount > 1000)
            {
                return now_time;
            }
            return 0;
        }

        /// <summary>
        /// Measures text with WPF FormattedText in the named font at fontSize, then adds 10 px of
        /// padding and truncates to int. Example: a measured width of 47.8 gives 57; with maxWidth
        /// 50 the result is clamped to 50. A maxWidth of zero or less disables clamping, and any
        /// exception yields 0.
        /// </summary>
        public int GetTextWidth(string stringInfo, int fontSize, int maxWidth = -1)
        {
            try
            {
                Typeface typeface = new Typeface("微软雅黑");
                FormattedText formattedText = new FormattedText(stringInfo, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, fontSize, Brushes.White);
                int width = (int)formattedText.WidthIncludingTrailingWhitespace + 10;
                if (maxWidth > 0 && width > maxWidth)
                {
                    return maxWidth;
                }
                return width;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Kept in step with the login proxy at construction and on every login event; together
        /// with a non-zero uid it gates the own-ticket query, the user-info query, the boat button
        /// and the gift broadcast handling.
        /// </summary>
        public bool IsLogin{set;get;}
        /// <summary>
        /// The value last announced by NotifyShowActivityButtons; comparing against it lets that
        /// method post a show or hide message only when the running flag actually changes.
        /// </summary>
        private bool bIsBoatLottelStartOld = false;
        /// <summary>
        /// Presenter id of the current room, set with lTid and lSid by DoStart or the room-enter
        /// notice; a value of 0 blocks gift sending, and equality with the own uid blocks sending
        /// to oneself.
        /// </summary>
        public long lPid {set;get;}
        /// <summary>
        /// Passed as lTid in lottery requests but as lSid in the gift-send request, so the two
        /// request types name the same room id differently.
        /// </summary>
        public long lTid {set;get;}
        public long lSid {set;get;}
        /// <summary>
        /// Raised after the three room ids have been stored and before the lottery data is
        /// requested, both on DoStart with a live room and on EnterRoomDelayNotice.
        /// </summary>
        public event System.Action EnterRoomEvent;
        private Timer eventTimer = new Timer();
        #region 10.1
        /// <summary>
        /// One-shot 1000 ms timer (AutoReset is false) that re-queries own tickets and, while the
        /// round is running, the user's usage. Callers restart it with Stop then Start, so repeated
        /// triggers within a second push the refresh back rather than queuing several.
        /// </summary>
        private Timer _updateTick = new Timer();
        /// <summary>
        /// Raised with true on login and false on logout, after IsLogin has been updated and from
        /// the thread that delivered the login event, not the UI thread.
        /// </summary>
        public event Action<bool> LoginEvent;

        //船票可用于切换用户时计算
        private bool lastIsFirst = true;
        #endregion 10.1
        private bool _bIsBoatLottelStart = false;
        /// <summary>
        /// True while the server state is 1 or 2, as computed by UpdateUI; DoStart and CleanState
        /// force it to false, and NotifyShowActivityButtons reports changes of it to the activity
        /// button bar.
        /// </summary>
        public bool bIsBoatLottelStart
        {
            get { return _bIsBoatLottelStart; }
            set
            {
                Set(ref _bIsBoatLottelStart, value);
            }
        }
        private string _sCurBoatBtnSourceString = "/Zenterix.WatchFrame.BoatLottoView;Component/Resource/command/boat0.png";
        public string sCurBoatBtnSourceString
        {
            get { return _sCurBoatBtnSourceString; }
            set
            {
                Set(ref _sCurBoatBtnSourceString, value);
            }
        }
        /// <summary>
        /// Shows the round's ticket total as "N票" while buying is open, and the fixed finished text
        /// once the state is the stop state.
        /// </summary>
        private string _sCurBoatBtnText = "0票";
        public string sCurBoatBtnText
        {
            get { return _sCurBoatBtnText; }
            set
            {
                Set(ref _sCurBoatBtnText, value);
            }
        }
        /// <summary>
        /// Pack path of the red-dot image on the boat button; an empty string hides the dot.
        /// UpdateUI and BoatBtnClickCmd switch it between the new-round and award images.
        /// </summary>
        private string _sCurRedBotSource = "/Zenterix.WatchFrame.BoatLottoView;Component/Resource/command/red_new.png";
        public string sCurRedBotSource
        {
            get { return _sCurRedBotSource; }
            set
            {
                Set(ref _sCurRedBotSource, value);
            }
        }
        /// <summary>
        /// Raw state number from the lottery panel; UpdateUI compares it with ELotteryState values
        /// and with the literals 1 and 2, and the boat command uses 2 to decide which red dot to
        /// clear.
        /// </summary>
        private int _iBoatLottelState = 0;
        public int iBoatLottelState
        {
            get { return _iBoatLottelState; }
            set
            {
                Set(ref _iBoatLottelState, value);
            }
        }
        /// <summary>
        /// Id of the previous round, used by the end-of-game push to match a notice when no current
        /// round id is known.
        /// </summary>
        private long _lLastLotteryId = 0;
        public long lLastLotteryId
        {
            get { return _lLastLotteryId; }
            set
            {
                Set(ref _lLastLotteryId, value);
            }
        }
        private long _lLastPid = 0;
        public long lLastPid
        {
            get { return _lLastPid; }
            set
            {
                Set(ref _lLastPid, value);
            }
        }
        private int _iLastSettleState = 0;
        public int iLastSettleState
        {
            get { return _iLastSettleState; }
            set
            {
                Set(ref _iLastSettleState, value);
            }
        }
        /// <summary>
        /// Local time of the last draw, converted from Unix seconds in SetLastAwardInfo and printed
        /// in the last-draw tips.
        /// </summary>
        private DateTime _tLastTimestamp = DateTime.Now;
        public DateTime tLastTimestamp
        {
            get { return _tLastTimestamp; }
            set
            {
                Set(ref _tLastTimestamp, value);
            }
        }
        private int _iLastAwardUserNum = 0;
        public int iLastAwardUserNum
        {
            get { return _iLastAwardUserNum; }
            set
            {
                Set(ref _iLastAwardUserNum, value);
            }
        }
        /// <summary>
        /// Ranked winners of the previous round. SetLastAwardInfo swaps in a freshly built
        /// collection, so bindings receive one property change instead of one event per added row.
        /// </summary>
        private ObservableCollection<ZENTERIX.LotteryUserAwardInfoRank> _vLastAwardUserList = new ObservableCollection<ZENTERIX.LotteryUserAwardInfoRank>();
        public ObservableCollection<ZENTERIX.LotteryUserAwardInfoRank> vLastAwardUserList
        {
            get { return _vLastAwardUserList; }
            set
            {
                Set(ref _vLastAwardUserList, value);
            }
        }
        private int _iLastAwardClass = 0;
        public int iLastAwardClass
        {
            get { return _iLastAwardClass; }
            set
            {
                Set(ref _iLastAwardClass, value);
            }
        }
        private int _iLastAwardClassType = 0;
        public int iLastAwardClassType
        {
            get { return _iLastAwardClassType; }
            set
            {
                Set(ref _iLastAwardClassType, value);
            }
        }
        private string _sLastAwardLogo = " ";
        public string sLastAwardLogo
        {
            get { return _sLastAwardLogo; }
            set
            {
                Set(ref _sLastAwardLogo, value);
            }
        }
        private string _sLastAwardMiniLogo = " ";
        public string sLastAwardMiniLogo
        {
            get { return _sLastAwardMiniLogo; }
            set
            {
                Set(ref _sLastAwardMiniLogo, value);
            }
        }
        private string _sLastAwardName = " ";
        public string sLastAwardName
        {
            get { return _sLastAwardName; }
            set
            {
                Set(ref _sLastAwardName, value);
            }
        }
        private int _iLastAwarTicketNum = 0;
        public int iLastAwarTicketNum
        {
            get { return _iLastAwarTicketNum; }
            set
            {
                Set(ref _iLastAwarTicketNum, value);
            }
        }
        private string _sLastAwardNextClassName = " ";
        public string sLastAwardNextClassName
        {
            get { return _sLastAwardNextClassName; }
            set
            {
                Set(ref _sLastAwardNextClassName, value);
            }
        }
        private int _iLastAwarNextClassTicketNum = 0;
        public int iLastAwarNextClassTicketNum
        {
            get { return _iLastAwarNextClassTicketNum; }
            set
            {
                Set(ref _iLastAwarNextClassTicketNum, value);
            }
        }
        private string _sLastGreenBeanName = " ";
        public string sLastGreenBeanName
        {
            get { return _sLastGreenBeanName; }
            set
            {
                Set(ref _sLastGreenBeanName, value);
            }
        }
        private string _sLastGreenBeanLogo = " ";
        public string sLastGreenBeanLogo
        {
            get { return _sLastGreenBeanLogo; }
            set { Set(ref _sLastGreenBeanLogo, value); }
        }
        private int _iLastGreenBeanUserNum = 0;
        public int iLastGreenBeanUserNum
        {
            get { return _iLastGreenBeanUserNum; }
            set
            {
                Set(ref _iLastGreenBeanUserNum, value);
            }
        }
        private string _sLastSpecialName = " ";
        public string sLastSpecialName
        {
            get { return _sLastSpecialName; }
            set
            {
                Set(ref _sLastSpecialName, value);
            }
        }
        private string _sLastSpecialLogo = " ";
        public string sLastSpecialLogo
        {
            get { return _sLastSpecialLogo; }
            set
            {
                Set(ref _sLastSpecialLogo, value);
            }
        }
        private int _iLastSpecialUserNum = 0;
        public int iLastSpecialNum
        {
            get { return _iLastSpecialUserNum; }
            set
            {
                Set("iLastSpecialUserNum", ref _iLastSpecialUserNum, value);
            }
        }
        private string _sLastExtraName = " ";
        public string sLastExtraName
        {
            get { return _sLastExtraName; }
            set
            {
                Set(ref _sLastExtraName, value);
            }
        }
        private string _sLastExtraLogo = " ";
        public string sLastExtraLogo
        {
            get { return _sLastExtraLogo; }
            set
            {
                Set(ref _sLastExtraLogo, value);
            }
        }
        private int _iLastExtraUserNum = 0;
        public int iLastExtraUserNum
        {
            get { return _iLastExtraUserNum; }
            set
            {
                Set(ref _iLastExtraUserNum, value);
            }
        }

        /// <summary>
        /// Id of the running round, taken from the aggregate data; sent with every ticket purchase
        /// and compared against end-of-game notices to decide whether to clean up.
        /// </summary>
        private long _lCurLotteryId = 0;
        public long lCurLotteryId
        {
            get { return _lCurLotteryId; }
            set
            {
                Set(ref _lCurLotteryId, value);
            }
        }
        private long _lCurPid = 0;
        public long lCurPid
        {
            get { return _lCurPid; }
            set
            {
                Set(ref _lCurPid, value);
            }
        }
        private int _iCurTicketNum = 0;
        public int iCurTicketNum
        {
            get { return _iCurTicketNum; }
            set
            {
                Set(ref _iCurTicketNum, value);
            }
        }
        private int _iCurUserNum = 0;
        public int iCurUserNum
        {
            get { return _iCurUserNum; }
            set
            {
                Set(ref _iCurUserNum, value);
            }
        }
        private int _iCurAwardUserNum = 0;
        public int iCurAwardUserNum
        {
            get { return _iCurAwardUserNum; }
            set
            {
                Set(ref _iCurAwardUserNum, value);
            }
        }
        /// <summary>
        /// Ranked ticket holders of the running round, rebuilt and swapped as a whole by
        /// SetCurLotteryInfo.
        /// </summary>
        private ObservableCollection<ZENTERIX.UserTicketInfoRank> _vCurUserList = new ObservableCollection<ZENTERIX.UserTicketInfoRank>();
        public ObservableCollection<ZENTERIX.UserTicketInfoRank> vCurUserList
        {
            get { return _vCurUserList; }
            set
            {
                Set(ref _vCurUserList, value);
            }
        }

        private int _iCurAwardClass = 0;
        public int iCurAwardClass
        {
            get { return _iCurAwardClass; }
            set
            {
                Set(ref _iCurAwardClass, value);
            }
        }
        private int _iCurAwardClassType = 0;
        public int iCurAwardClassType
        {
            get { return _iCurAwardClassType; }
            set
            {
                Set(ref _iCurAwardClassType, value);
            }
        }
        private string _sCurAwardClassLogo = " ";
        public string sCurAwardClassLogo
        {
            get { return _sCurAwardClassLogo; }
            set
            {
                Set(ref _sCurAwardClassLogo, value);
            }
        }
        private string _sCurAwardMiniLogo = " ";
        public string sCurAwardMiniLogo
        {
            get { return _sCurAwardMiniLogo; }
            set
            {
                Set(ref _sCurAwardMiniLogo, value);
            }
        }
        /// <summary>
        /// Pack path of the progress image, from 0.png to 10.png by tickets gathered against the
        /// next level's threshold, fixed at 10.png when the class type is -2.
        /// </summary>
        private string _sBoatProgressRes = "/Zenterix.WatchFrame.BoatLottoView;Component/Resource/progress/10.png";
        public string sBoatProgressRes
        {
            get { return _sBoatProgressRes; }
            set
            {
                Set(ref _sBoatProgressRes, value);
            }
        }
        private string _sCurAwardName = " ";
        public string sCurAwardName
        {
            get { return _sCurAwardName; }
            set
            {
                Set(ref _sCurAwardName, value);
            }
        }
        private string _sCurAwardClassName = " ";
        public string sCurAwardClassName
        {
            get { return _sCurAwardClassName; }
            set
            {
                Set(ref _sCurAwardClassName, value);
            }
        }
        private string _sCurAwardNextClassName = " ";
        public string sCurAwardNextClassName
        {
            get { return _sCurAwardNextClassName; }
            set
            {
                Set(ref _sCurAwardNextClassName, value);
            }
        }
        private int _iCurAwarTicketNum = 0;
        public int iCurAwarTicketNum
        {
            get { return _iCurAwarTicketNum; }
            set
            {
                Set(ref _iCurAwarTicketNum, value);
            }
        }
        private int _iCurAwarNextClassTicketNum = 0;
        public int iCurAwarNextClassTicketNum
        {
            get { return _iCurAwarNextClassTicketNum; }
            set
            {
                Set(ref _iCurAwarNextClassTicketNum, value);
            }
        }
        private string _sCurGreenBeanName = " ";
        public string sCurGreenBeanName
        {
            get { return _sCurGreenBeanName; }
            set
            {
                Set(ref _sCurGreenBeanName, value);
            }
        }
        private string _sCurGreenBeanLogo = " ";
        public string sCurGreenBeanLogo
        {
            get { return _sCurGreenBeanLogo; }
            set
            {
                Set(ref _sCurGreenBeanLogo, value);
            }
        }
        private int _iCurGreenBeanUserNum = 0;
        public int iCurGreenBeanUserNum
        {
            get { return _iCurGreenBeanUserNum; }
            set
            {
                Set(ref _iCurGreenBeanUserNum, value);
            }
        }
        private string _sCurSpecialName = " ";
        public string sCurSpecialName
        {
            get { return _sCurSpecialName; }
            set
            {
                Set(ref _sCurSpecialName, value);
            }
        }
        private string _sCurSpecialLogo = " ";
        public string sCurSpecialLogo
        {
            get { return _sCurSpecialLogo; }
            set
            {
                Set(ref _sCurSpecialLogo, value);
            }
        }
        private int _iCurSpecialUserNum = 0;
        public int iCurSpecialUserNum
        {
            get { return _iCurSpecialUserNum; }
            set
            {
                Set(ref _iCurSpecialUserNum, value);
            }
        }
        /// <summary>
        /// Copied from the extra-award info; nothing in this class branches on it, so it is only
        /// exposed for binding.
        /// </summary>
        private int _iExtraAwardMode = 0;
        public int iExtraAwardMode
        {
            get { return _iExtraAwardMode; }
            set
            {
                Set(ref _iExtraAwardMode, value);
            }
        }
        /// <summary>
        /// Award class that unlocks extra slot 1, or -1 when the slot has no award; UpdateUI and
        /// SetIndexExtral mark the slot locked while the current class is below this level.
        /// </summary>
        private int _iCurExtralLevel1 = -1;
        public int iCurExtralLevel1
        {
            get { return _iCurExtralLevel1; }
            set
            {
                Set(ref _iCurExtralLevel1, value);
            }
        }
        private string _sCurExtraName1 = " ";
        public string sCurExtraName1
        {
            get { return _sCurExtraName1; }
            set
            {
                Set(ref _sCurExtraName1, value);
            }
        }
        private string _sCurExtraLogo1 = " ";
        public string sCurExtraLogo1
        {
            get { return _sCurExtraLogo1; }
            set
            {
                Set(ref _sCurExtraLogo1, value);
            }
        }
        private int _iCurExtraUserNum1 = 0;
        public int iCurExtraUserNum1
        {
            get { return _iCurExtraUserNum1; }
            set
            {
                Set(ref _iCurExtraUserNum1, value);
            }
        }
        /// <summary>
        /// True means locked; starts locked and is recomputed as current class &lt; slot level
        /// whenever the slot is filled or UpdateUI runs.
        /// </summary>
        private bool _bIsCurExtralLock1 = true;
        public bool bIsCurExtralLock1
        {
            get { return _bIsCurExtralLock1; }
            set
            {
                Set(ref _bIsCurExtralLock1, value);
            }
        }
        private int _iCurExtralLevel2 = -1;
        public int iCurExtralLevel2
        {
            get { return _iCurExtralLevel2; }
            set
            {
                Set(ref _iCurExtralLevel2, value);
            }
        }
        private string _sCurExtraName2 = " ";
        public string sCurExtraName2
        {
            get { return _sCurExtraName2; }
            set
            {
                Set(ref _sCurExtraName2, value);
            }
        }
        private string _sCurExtraLogo2 = " ";
        public string sCurExtraLogo2
        {
            get { return _sCurExtraLogo2; }
            set
            {
                Set(ref _sCurExtraLogo2, value);
            }
        }
        private int _iCurExtraUserNum2 = 0;
        public int iCurExtraUserNum2
        {
            get { return _iCurExtraUserNum2; }
            set
            {
                Set(ref _iCurExtraUserNum2, value);
            }
        }
        private bool _bIsCurExtralLock2 = true;
        public bool bIsCurExtralLock2
        {
            get { return _bIsCurExtralLock2; }
            set
            {
                Set(ref _bIsCurExtralLock2, value);
            }
        }
        private int _iCurExtralLevel3 = -1;
        public int iCurExtralLevel3
        {
            get { return _iCurExtralLevel3; }
            set
            {
                Set(ref _iCurExtralLevel3, value);
            }
        }
        private string _sCurExtraName3 = " ";
        public string sCurExtraName3
        {
            get { return _sCurExtraName3; }
            set
            {
                Set(ref _sCurExtraName3, value);
            }
        }
        private string _sCurExtraLogo3 = " ";
        public string sCurExtraLogo3
        {
            get { return _sCurExtraLogo3; }
            set
            {
                Set(ref _sCurExtraLogo3, value);
            }
        }
        private int _iCurExtraUserNum3 = 0;
        public int iCurExtraUserNum3
        {
            get { return _iCurExtraUserNum3; }
            set
            {
                Set(ref _iCurExtraUserNum3, value);
            }
        }
        private bool _bIsCurExtralLock3 = true;
        public bool bIsCurExtralLock3
        {
            get { return _bIsCurExtralLock3; }
            set
            {
                Set(ref _bIsCurExtralLock3, value);
            }
        }
        private int _iCurExtralLevel4 = -1;
        public int iCurExtralLevel4
        {
            get { return _iCurExtralLevel4; }
            set
            {
                Set(ref _iCurExtralLevel4, value);
            }
        }
        private string _sCurExtraName4 = " ";
        public string sCurExtraName4
        {
            get { return _sCurExtraName4; }
            set
            {
                Set(ref _sCurExtraName4,value);
            }
        }
        private string _sCurExtraLogo4 = " ";
        public string sCurExtraLogo4
        {
            get { return _sCurExtraLogo4; }
            set
            {
                Set(ref _sCurExtraLogo4, value);
            }
        }
        private int _iCurExtraUserNum4 = 0;
        public int iCurExtraUserNum4
        {
            get { return _iCurExtraUserNum4; }
            set
            {
                Set(ref _iCurExtraUserNum4, value);
            }
        }
        private bool _bIsCurExtralLock4 = true;
        public bool bIsCurExtralLock4
        {
            get { return _bIsCurExtralLock4; }
            set
            {
                Set(ref _bIsCurExtralLock4, value);
            }
        }
        /// <summary>
        /// Controls the new-round red dot; cleared for good on the first boat click outside state
        /// 2, after which UpdateUI no longer sets that image.
        /// </summary>
        private bool _bIsShowNew = true;
        public bool bIsShowNew
        {
            get { return _bIsShowNew; }
            set
            {
                Set(ref _bIsShowNew, value);
            }
        }
        /// <summary>
        /// Controls the award red dot in the stop state; cleared for good on the first boat click
        /// in state 2.
        /// </summary>
        private bool _bIsShowRedAward = true;
        public bool bIsShowRedAward
        {
            get { return _bIsShowRedAward; }
            set
            {
                Set(ref _bIsShowRedAward, value);
            }
        }
        /// <summary>
        /// Shown only when two or more extra awards exist, so there is a second page for GoLeftCmd
        /// and GoRightCmd to switch to.
        /// </summary>
        private bool _bIsShowSwitchBtn = true;
        public bool bIsShowSwitchBtn
        {
            get { return _bIsShowSwitchBtn; }
            set
            {
                Set(ref _bIsShowSwitchBtn, value);
            }
        }
        /// <summary>
        /// Total of the user's ticket items from the last card-package query; BuyTicket treats 0 as
        /// having no tickets and opens the empty-ticket window instead of sending a purchase.
        /// </summary>
        private long _iOwnTicket = 0;
        public long iOwnTicket
        {
            get { return _iOwnTicket; }
            set
            {
                Set(ref _iOwnTicket, value);
            }
        }
        /// <summary>
        /// Page of the extra-award grid, 0 or 1; the arrow commands only toggle between these two
        /// values, and UpdateUI resets it to 0 when at most one extra award exists.
        /// </summary>
        private int _iGiftGridIndex = 0;
        public int iGiftGridIndex
        {
            get { return _iGiftGridIndex; }
            set
            {
                Set(ref _iGiftGridIndex, value);
            }
        }
        /// <summary>
        /// Column widths of the award grid, chosen by UpdateUI from the number of extra awards; the
        /// 114 defaults hold until the first update.
        /// </summary>
        private int _iGiftGridWidth1 = 114;
        public int iGiftGridWidth1
        {
            get { return _iGiftGridWidth1; }
            set
            {
                Set(ref _iGiftGridWidth1, value);
            }
        }
        private int _iGiftGridWidth2 = 114;
        public int iGiftGridWidth2
        {
            get { return _iGiftGridWidth2; }
            set
            {
                Set(ref _iGiftGridWidth2, value);
            }
        }
        /// <summary>
        /// Left offset that centres the next-level line; UpdateUI derives it from the measured
        /// width of the remaining-ticket text.
        /// </summary>
        private int _iNextLevelGridLeft = 62;
        public int iNextLevelGridLeft
        {
            get { return _iNextLevelGridLeft; }
            set
            {
                Set(ref _iNextLevelGridLeft, value);
            }
        }
        private int _iLeftTicketLevelUpTextWidth = 62;
        public int iLeftTicketLevelUpTextWidth
        {
            get { return _iLeftTicketLevelUpTextWidth; }
            set
            {
                Set(ref _iLeftTicketLevelUpTextWidth, value);
            }
        }
        private string _sLeftTicketLevelUp = " ";
        public string sLeftTicketLevelUp
        {
            get { return _sLeftTicketLevelUp; }
            set
            {
                Set(ref _sLeftTicketLevelUp, value);
            }
        }
        private string _sLeftTicketLevelUp2 = " ";
        public string sLeftTicketLevelUp2
        {
            get { return _sLeftTicketLevelUp2; }
            set
            {
                Set(ref _sLeftTicketLevelUp2, value);
            }
        }
        /// <summary>
        /// Tickets this user has used in the running round, set from the user-info response or from
        /// a successful purchase, and turned into sUserTicketTips by UpdateUserTickUI.
        /// </summary>
        private int _iUserBuyTickNum = 0;
        public int iUserBuyTickNum
        {
            get { return _iUserBuyTickNum; }
            set
            {
                Set(ref _iUserBuyTickNum, value);
            }
        }
        /// <summary>
        /// Default matches the zero-ticket text of UpdateUserTickUI, so the panel reads the same
        /// before and after the first user-info response when nothing has been used.
        /// </summary>
        private string _sUserTicketTips = "你还没有参与本次寻宝，现在买票上船即有机会瓜分战利品";
        public string sUserTicketTips
        {
            get { return _sUserTicketTips; }
            set
            {
                Set(ref _sUserTicketTips, value);
            }
        }
        private string _sTipsTitle = "船票余量不足";
        public string sTipsTitle
        {
            get { return _sTipsTitle; }
            set
            {
                Set(ref _sTipsTitle, value);
            }
        }
        private string _sTipsContent = " ";
        public string sTipsContent
        {
            get { return _sTipsContent; }
            set
            {
                Set(ref _sTipsContent, value);
            }
        }
        private string _sLastAwardTimeTips = "上轮开奖时间：2018-3-9 22:22 幸运乘客：0人";
        public string sLastAwardTimeTips
        {
            get { return _sLastAwardTimeTips; }
            set
            {
                Set(ref _sLastAwardTimeTips, value);
            }
        }
        private int _iExtraAwardCount = 0 ;
        public int iExtraAwardCount
        {
            get { return _iExtraAwardCount; }
            set
            {
                Set(ref _iExtraAwardCount, value);
            }
        }
        private int _iListIndex = 0 ;
        public int iListIndex
        {
            get { return _iListIndex; }
            set
            {
                Set(ref _iListIndex, value);
            }
        }
        private int _iSendGiftId = 0;
        public int iSendGiftId
        {
            get { return _iSendGiftId; }
            set
            {
                Set(ref _iSendGiftId, value);
            }
        }
        private string _sSendGiftName = "";
        public string sSendGiftName
        {
            get { return _sSendGiftName; }
            set
            {
                Set(ref _sSendGiftName, value);
            }
        }
        private int _iSendGiftPrice = 0;
        public int iSendGiftPrice
        {
            get { return _iSendGiftPrice; }
            set
            {
                Set(ref _iSendGiftPrice, value);
            }
        }
        private int _iSendNum = 0;
        public int iSendNum
        {
            get { return _iSendNum; }
            set
            {
                Set(ref _iSendNum, value);
            }
        }
        /// <summary>
        /// Price of one ticket in the gift's price units; it divides gift value in
        /// SetGift2TicketInfo, and SetLotteryPanelInfo replaces non-positive server values with
        /// 6000 so the divisor stays above zero.
        /// </summary>
        private int _iTickNeedPrice = 6000;
        public int iTickNeedPrice
        {
            get { return _iTickNeedPrice; }
            set
            {
                Set(ref _iTickNeedPrice, value);
            }
        }
        /// <summary>
        /// Whole tickets a user gets by sending the configured gift bundle, computed with integer
        /// division in SetGift2TicketInfo.
        /// </summary>
        private int _iCanGetTickCount = 0;
        public int iCanGetTickCount
        {
            get { return _iCanGetTickCount; }
            set
            {
                Set(ref _iCanGetTickCount, value);
            }
        }
        private string _sEmptyInfo = " ";
        public string sEmptyInfo
        {
            get { return _sEmptyInfo; }
            set
            {
                Set(ref _sEmptyInfo, value);
            }
        }
        /// <summary>
        /// Address opened by HelpCmd and MoreInfoCmd; both skip the launch when it is empty.
        /// </summary>
        public string sMoreInfoUrl = @"https://blog.platform.example/policy/448";


        //登陆代理
        public LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;

        #region 10.1
        /// <summary>
        /// Validates in a fixed order before any network call: non-positive item code or count and
        /// a missing login proxy are ignored silently, uid 0 posts a login-window request, no
        /// presenter or sending to oneself shows a tip. Only then does it start the two-step send,
        /// which fetches a sequence and sends the item from that request's callback.
        /// </summary>
        public void reqQuickSendGift(int iCode, int iCount)
        {
            try
            {
                if (iCode <= 0 || iCount <= 0)
                {
                    return;
                }
                LoginProxy proxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
                if (proxy == null || proxy.LoginArgs == null)
                {
                    return;
                }
                if (proxy.LoginArgs.lUid == 0)
                {
                    Zenterix.MessageBus.CmdLogin.ReqLoginWnd m = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(m);
                    return;
                }
                if (lPid == 0)
                {
                    String t = "前没有主播在直播间，不能赠送道具！";
                    ShowTipBox(t);
                    return;
                }
                if (lPid == proxy.LoginArgs.lUid)
                {
                    String t = "对不起，你处于首麦状态，不能给自己送礼物！";
                    ShowTipBox(t);
                    return;
                }

                // The model carries item id and count through the asynchronous sequence request,
                // which hands it back to the callback as its parameter.
                SendModel model = new SendModel();
                model.iItemId = iCode;
                model.iItemCount = iCount;
                ReqGetSequence(proxy, model);
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Asks the sequence service for an order sequence. The signature is the MD5 hex of uid,
        /// sequence count, source type and business type concatenated with an environment key; for
        /// uid 12345 the hashed text starts with "12345191". The send request is issued from the
        /// callback, so no gift goes out if this request never answers.
        /// </summary>
        private void ReqGetSequence(LoginProxy loginProxy, SendModel model)
        {
            try
            {
                ZENTERIX.GetSequenceReq req = new ZENTERIX.GetSequenceReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                req.iSeqNum = 1;
                req.iFromType = 9;
                req.iBusinessType = 1;
                String sign = "";
                // Test and production environments use different signing keys, so the hash only
                // matches on the server the client is currently connected to.
                if (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment())
                {
                    sign = String.Format("{0}{1}{2}{3}<TEST_SEQUENCE_SIGN_KEY>", req.tId.lUid, req.iSeqNum, req.iFromType, req.iBusinessType);
                }
                else
                {
                    sign = String.Format("{0}{1}{2}{3}<SEQUENCE_SIGN_KEY>", req.tId.lUid, req.iSeqNum, req.iFromType, req.iBusinessType);
                }
                req.sSgin = GetMD5String(sign);
                Zenterix.MessageBus.CmdNet.TafReq k = new TafReq();
                k.Pack = WupHelper.MakeupPacket(req, "sequenceui", "getSequence");
                // Stored on the request so the act2 callback receives it as its param argument and
                // casts it back to SendModel.
                k.TempObj = model;
                k.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.ER_Notify;

                // A successful response with a non-empty sequence provides the pay id; any other
                // outcome falls back to a locally generated id, so the gift is still sent when the
                // sequence service fails. Exceptions in this callback are swallowed, so that case
                // neither logs nor shows anything.
                k.act2 += (UniPacket obj, object param) =>
                {
                    try
                    {
                        SendModel sendMod = (SendModel)param;
                        if (sendMod == null)
                        {
                            return;
                        }
                        ZENTERIX.GetSequenceRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetSequenceRsp>(obj);
                        String seq = "";
                        if(rsp != null && rsp.iRetCode == 0 && !string.IsNullOrEmpty(rsp.sSeq))
                        {
                            seq = rsp.sSeq;
                            Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(String.Format("rspcode={0}, seq={1}", rsp.iRetCode, rsp.sSeq), false);
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
                        }
                        else
                        {
                            seq = GetNativePayId();
                            Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(String.Format("orderid={0}", seq), false);
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
                        }

                        SendGiftReqToServer(loginProxy, sendMod, seq);
                    }
                    catch (Exception)
                    {
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(k);
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Builds the card-package send: lTid goes into lSid and lSid into lSubSid, the presenter
        /// is lPid, and the same count fills both item count and count-by-group. Token and passport
        /// come from the current login arguments, so the caller must have checked that they exist.
        /// The response is shown through ShowPayRespBox and logged as a non-error line.
        /// </summary>
        private void SendGiftReqToServer(LoginProxy loginProxy, SendModel model, String orderId)
        {
            try
            {
                ZENTERIX.SendCardPackageItemReq req = new ZENTERIX.SendCardPackageItemReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lSid = this.lTid;
                req.lSubSid = this.lSid;
                req.iItemCount = model.iItemCount;
                req.iItemCountByGroup = model.iItemCount;
                req.iItemType = model.iItemId;
                req.iFromType = 9;
                req.iTemplateType = 4;
                req.lPresenterUid = this.lPid;
                req.iPayPloy = GetPayPloy();
                req.iPayByFreeItem = 0;
                // Guid hex in the fallback id is lower case by default, so upper-casing also
                // changes the locally generated ids, not only server sequences.
                req.sPayId = orderId.ToUpper();
                req.sToken = loginProxy.LoginArgs.sToken;
                req.sPassport = loginProxy.LoginArgs.sPassport;

                Zenterix.MessageBus.CmdNet.TafReq k = new Zenterix.MessageBus.CmdNet.TafReq();
                k.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.ER_Notify;
                k.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.SendCardPackageItemReq>(req, "liveui", "sendCardPackageItem");
                k.act += (UniPacket obj) =>
                {
                    ZENTERIX.SendCardPackageItemRsp resp = Wup.WupHelper.PacketToResp<ZENTERIX.SendCardPackageItemRsp>(obj);
                    if (resp != null)
                    {
                        ShowPayRespBox(resp.iPayRespCode, resp.sMsg);
                        Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(String.Format("rspcode={0}, type={1}, count={2}, group={3}, puid={4}", resp.iPayRespCode, resp.iItemType, resp.iItemCount, resp.iItemGroup, resp.lPresenterUid), false);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(k);
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Builds a 32-character local order id: 14 timestamp digits (yyyyMMddHHmmss), the fixed
        /// parts "09", "001" and "0", then the last 12 hex digits of a new GUID. The default GUID
        /// text has hyphens and no braces, so after the replacements 32 hex digits remain and the
        /// length check always passes; any exception yields an empty string.
        /// </summary>
        private static String GetNativePayId()
        {
            try
            {
                String strDate = DateTime.Now.ToString("yyyyMMddHHmmss");
                String strApp = "09";
                String strChnl = "001";
                String iPayType = "0";
                String strUUID = System.Guid.NewGuid().ToString().Replace("-", "").Replace("{", "").Replace("}", "");
                if (strUUID.Length >= 12)
                {
                    strUUID = strUUID.Substring(strUUID.Length - 12);
                }
                return String.Format("{0}{1}{2}{3}{4}", strDate, strApp, strChnl, iPayType, strUUID);
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Returns 223 as the pay policy for every send; 255 is only reached if the try block
        /// throws.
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
        /// Hashes the UTF-8 bytes of text with MD5 and writes each byte as two lower-case hex
        /// digits, giving 32 characters; a byte of 10 becomes "0a". On failure it logs the error
        /// and returns an empty string, which is then sent as the signature.
        /// </summary>
        private String GetMD5String(String text)
        {
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder result = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    result.Append(data[i].ToString("x2"));
                }
                return result.ToString();
            }
            catch(Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
            return "";
        }

        /// <summary>
        /// Posts a message-box request on the bus with the cancel button hidden, so the box offers
        /// only confirmation; failures to post are ignored.
        /// </summary>
        private void ShowTipBox(String tipText)
        {
            try
            {
                Zenterix.MessageBus.CmdWin.MessageBoxReq messageReq = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                messageReq.MsgText = tipText;
                messageReq.CancelVisible = false;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(messageReq);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Code 0 shows nothing. The no-time-limit code posts the open-IM hotkey action instead of
        /// a box. For any other code a non-empty server message replaces the locally mapped text
        /// before the tip is shown; the local text is computed first either way.
        /// </summary>
        private void ShowPayRespBox(int code, String rspText)
        {
            try
            {
                String msgText = GetPropRetCode(code);
                if (code == 0)
                {
                    return;
                }
                if (code == (int)Zenterix.MessageBus.CmdChat.PAY_RESP_CODE.ENM_RESP_CHUWEI_NO_TIME_LIMIT)
                {
                    LocalCommImpl.Instance().PostMessage(LocalCommDefine.HOTKEY_ACTION_OPEN_IM, null);
                    return;
                }
                if(!string.IsNullOrEmpty(rspText)){
                    msgText = rspText;
                }
                
                ShowTipBox(msgText);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps pay response codes to user texts; 0 and 2 through 16 have their own text, while 1,
        /// negative values and anything above 16 keep the generic send-failed text.
        /// </summary>
        private String GetPropRetCode(int code)
        {
            string msgText = "道具赠送失败";
            switch (code)
            {
                case 0:
                    msgText = "消费成功!";
                    break;
                case 2:
                    msgText = "道具赠送失败：扣费失败!";
                    break;
                case 3:
                    msgText = "道具赠送失败：平台币不足!";
                    break;
                case 4:
                    msgText = "道具赠送失败：等级不够!";
                    break;
                case 5:
                    msgText = "道具赠送失败：没到时限!";
                    break;
                case 6:
                    msgText = "道具赠送失败：付费道具关闭!";
                    break;
                case 7:
                    msgText = "道具赠送失败：扣道具信息返回!";
                    break;
                case 8:
                    msgText = "道具赠送失败：无效类型信息!";
                    break;
                case 9:
                    msgText = "道具赠送失败：数量超出限制!";
                    break;
                case 10:
                    msgText = "道具赠送失败：UDB验证失败!";
                    break;
                case 11:
                    msgText = "道具赠送失败：防刷验证失败!";
                    break;
                case 12:
                    msgText = "道具赠送失败：参数错误!";
                    break;
                case 13:
                    msgText = "道具赠送失败：没有足够资源(针对免费道具)!";
                    break;
                case 14:
                    msgText = "道具赠送失败：平台币冻结!";
                    break;
                case 15:
                    msgText = "道具赠送失败：超出频率限制!";
                    break;
                case 16:
                    msgText = "道具赠送失败：订单已经存在!";
                    break;
            }
            return msgText;
        }
        #endregion 10.1

        #region 初始化数据方法
        /// <summary>
        /// Registers the room-enter handler and the login subscription, then configures the refresh
        /// timer without starting it; the timer is first started by a gift broadcast from this user
        /// or by a boat button click.
        /// </summary>
        private BoatLottoViewModel()
        {
            InitializeAction();
            InitializeLoginProxy();

            _updateTick.Interval = 1000;
            _updateTick.Elapsed += UpdateTick_Elapsed;
            _updateTick.AutoReset = false;
        }

        /// <summary>
        /// Runs on a thread-pool thread because this is a System.Timers.Timer; both calls only
        /// build and send requests and apply their results through the UI dispatcher. The user-info
        /// refresh is skipped unless the state is the start state, and it is also dropped if the
        /// one-second throttle has not expired.
        /// </summary>
        private void UpdateTick_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                UpdateMyTicket();
                if (iBoatLottelState == (int)ZENTERIX.ELotteryState.ELSStart)
                {
                    UpdateLotteryUserInfo();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the running flag first, then either enters a live room (store ids, raise
        /// EnterRoomEvent, send the three queries, then queue Cleanup and CleanState on the UI
        /// thread) or only queues the clean-up. Cleanup is the MvvmLight base method, which
        /// unregisters this instance from its messenger. Exceptions are swallowed.
        /// </summary>
        internal void DoStart(Int64 pid, Int64 tid, Int64 sid, Boolean bLiving)
        {
            try
            {
                bIsBoatLottelStart = false;
                if (bLiving)
                {
                    lPid = pid;
                    lTid = tid;
                    lSid = sid;
                    if (EnterRoomEvent != null)
                        EnterRoomEvent();
                    // Requests go out before the clean-up is queued; their responses apply data in
                    // separate dispatcher calls when they arrive.
                    GetBoatLottoAsync();

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        Cleanup();
                        CleanState();
                    });
                }
                else
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        CleanState();
                        Cleanup();
                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dispatches server pushes by URI. Each payload is decoded from JCE bytes on the calling
        /// thread, then applied on the UI thread; a decode error falls to the outer catch and the
        /// push is dropped. Unknown URIs are ignored.
        /// </summary>
        internal void DoPush(long lUri, List<byte> vData)
        {
            try
            {
                switch (lUri)
                {
                    case 6285:
                        {
                            // 抽奖面板数据推送
                            JceInputStream _is = new JceInputStream(vData.ToArray());
                            ZENTERIX.LotteryPanel pack = new ZENTERIX.LotteryPanel();
                            pack.ReadFrom(_is);
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    // A full panel push also refreshes this user's usage, subject
                                    // to the one-second throttle, before UpdateUI recomputes the
                                    // display.
                                    SetLotteryPanelInfo(pack);
                                    UpdateLotteryUserInfo();
                                    UpdateUI();
                                }
                                catch (Exception)
                                {
                                }
                            });
                        }
                        break;
                    case 6286:
                        {
                            // 本轮抽奖数据推送
                            JceInputStream _is = new JceInputStream(vData.ToArray());
                            ZENTERIX.LotteryData pack = new ZENTERIX.LotteryData();
                            pack.ReadFrom(_is);
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    {
                                        // Round data carries the aggregate too, so this updates
                                        // round id, ticket totals and award class as well as the
                                        // ranked holder list.
                                        SetCurLotteryInfo(pack);
                                        UpdateUI();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            });
                        }
                        break;
                    case 6287:
                        {
                            // 抽奖整体信息数据推送
                            JceInputStream _is = new JceInputStream(vData.ToArray());
                            ZENTERIX.LotteryAggreData pack = new ZENTERIX.LotteryAggreData();
                            pack.ReadFrom(_is);
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    SetCurLotteryAggreData(pack);
                                    UpdateUI();
                                }
                                catch (Exception)
                                {
                                }
                            });
                        }
                        break;
                    case 6288:
                        {
                            // 开奖后游戏结束推送
                            JceInputStream _is = new JceInputStream(vData.ToArray());
                            ZENTERIX.LotteryEndNotice pack = new ZENTERIX.LotteryEndNotice();
                            pack.ReadFrom(_is);
                            // Cleans up only for the round this view knows about: the current
                            // round id, or the last round id when no current round has been seen.
                            // Example: current 0 and last 77 cleans on notice 77 and ignores
                            // notice 78.
                            if (pack.lLotteryId == lCurLotteryId || (lCurLotteryId == 0 && pack.lLotteryId == lLastLotteryId))
                            {
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    CleanState();
                                });
                            }
                        }
                        break;
                    case 6501: // 道具赠送通知广播
                        {
                            // Gift broadcasts are acted on only when logged in and only for gifts
                            // this user sent; the restarted timer then re-queries own tickets and
                            // usage about one second later.
                            Int64 lUid = Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.lUid;
                            if (lUid == 0 || !IsLogin)
                            {
                                break;
                            }
                            JceInputStream _is = new JceInputStream(vData.ToArray());
                            ZENTERIX.SendItemSubBroadcastPacket subBroBC = new ZENTERIX.SendItemSubBroadcastPacket();
                            subBroBC.ReadFrom(_is);
                            if (lUid != subBroBC.lSenderUid)
                            {
                                break;
                            }
                            _updateTick.Stop();
                            _updateTick.Start();
                        }
                        break;
                }
            }
            catch
            {
            }
            return;
        }


        /// <summary>
        /// Subscribes once per instance to the room-enter notice on the bus; the handler runs the
        /// same sequence as DoStart for a live room, storing ids before requesting data so the
        /// requests carry the new room.
        /// </summary>
        private void InitializeAction()
        {
            // 从控制层获取进入直播间的推送
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(EnterRoomDelayNotice), (obj) =>
            {
                try
                {
                    EnterRoomDelayNotice enterRoom = obj as EnterRoomDelayNotice;
                    if (enterRoom != null)
                    {
                        lPid = enterRoom.lPid;
                        lTid = enterRoom.lTid;
                        lSid = enterRoom.lSid;
                        if (EnterRoomEvent != null)
                            EnterRoomEvent();
                        GetBoatLottoAsync();
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // 清空小船和活动奖池状态
                            Cleanup();
                            CleanState();
                        });

                    }

                }
                catch (Exception)
                {
                }
            });
        }

        /// <summary>
        /// 清除状态
        /// </summary>
        private void CleanState()
        {
            try
            {
                // State and flag are reset before NotifyShowActivityButtons so it posts a hide
                // only if the flag was previously true. The main window is hidden and kept for
                // reuse, while the tip windows are closed and their Closed handlers null the
                // fields.
                iBoatLottelState = 0;
                bIsBoatLottelStart = false;
                NotifyShowActivityButtons();
                if (boatMainWindow != null && boatMainWindow.IsVisible)
                {
                    boatMainWindow.Hide();
                }
                if (emptyTipsWin != null && emptyTipsWin.IsVisible)
                {
                    emptyTipsWin.Close();
                }
                if (notEnoughTipsWin != null && notEnoughTipsWin.IsVisible)
                {
                    notEnoughTipsWin.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 初始化处理登录代理
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {

                // Subscribes before reading the current state, so a login arriving in between is
                // still seen by the handler. A missing proxy throws, and the error is logged with
                // the non-error flag.
                loginProxy.EventLogin += LoginProxy_EventLogin;
                if (loginProxy.LoginArgs != null)
                {
                    IsLogin = loginProxy.LoginArgs.bLogin;
                }
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// 登录状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoginProxy_EventLogin(object sender, Zenterix.MessageBus.Login.LoginEventArgs e)
        {
            // Null arguments and notice types other than login and logout are ignored. On login,
            // IsLogin is set before the queued refreshes run, so their login checks pass; on
            // logout only the main window is hidden, and data already shown stays in place.
            try
            {
                if (e==null)
                {
                    return;
                }
                if (e.NoticeType == Zenterix.MessageBus.CmdLogin.LoginNotice.LoginNoticeType.NT_LOGIN)
                {
                    IsLogin = true;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        UpdateMyTicket();
                        UpdateLotteryUserInfo();
                    });
                    if (LoginEvent != null)
                    {
                        LoginEvent(true);
                    }
                }
                else if (e.NoticeType == Zenterix.MessageBus.CmdLogin.LoginNotice.LoginNoticeType.NT_UNLOGIN)
                {
                    IsLogin = false;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            if (boatMainWindow != null && boatMainWindow.IsVisible)
                            {
                                boatMainWindow.Hide();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });
                    if (LoginEvent != null)
                    {
                        LoginEvent(false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取船票抽奖数据
        /// </summary>
        private void GetBoatLottoAsync()
        {
            try
            {
                // The panel query has no login check, while the two user queries return early when
                // logged out; the user-info query can also be dropped by its one-second throttle.
                UpdateLotteryPanel();
                UpdateMyTicket();
                UpdateLotteryUserInfo();
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Requests the full panel for the stored room ids with no login check and no throttle. The
        /// response is applied with SetLotteryPanelInfo and UpdateUI on the UI thread; an empty
        /// packet or an undecodable response is ignored.
        /// </summary>
        private void UpdateLotteryPanel()
        {
            ZENTERIX.LotteryUserReq req = new ZENTERIX.LotteryUserReq();
            req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
            req.lTid = lTid;
            req.lSid = lSid;
            req.lPid = lPid;
            TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
            tafReq.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.LotteryUserReq>(req, "revenueui", "getLotteryPanel");
            tafReq.act = (UniPacket obj) =>
            {
                try
                {
                    // 响应会传空的，还是要做判断
                    if (obj == null)
                    {
                        return;
                    }

                    ZENTERIX.LotteryPanel rsp = Wup.WupHelper.PacketToResp<ZENTERIX.LotteryPanel>(obj);
                    if (rsp == null)
                    {
                        return;
                    }
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            SetLotteryPanelInfo(rsp);
                            UpdateUI();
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
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        }

        /// <summary>
        /// Sets the state first, then the last and current round, the extra awards and the ticket
        /// price, and finally the gift offer, whose ticket count uses that price. A price of zero
        /// or less falls back to 6000.
        /// </summary>
        private void SetLotteryPanelInfo(ZENTERIX.LotteryPanel rsp)
        {
            if (rsp == null)
            {
                return;
            }
            try
            {
                // Each setter below catches and logs its own exceptions, so a bad section in the
                // response does not stop the later sections from being applied.
                iBoatLottelState = rsp.iState;
                SetLastAwardInfo(rsp.tAward);
                SetCurLotteryInfo(rsp.tData);
                SetExtraAwardInfo(rsp.tExtraAwardInfo);
                if(rsp.iTicketPrice > 0)
                {
                    iTickNeedPrice = rsp.iTicketPrice;
                }
                else
                {
                    iTickNeedPrice = 6000;
                }
                SetGift2TicketInfo(rsp.vGift2TicketCfgs);
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Only the first gift-to-ticket entry is used; an empty list leaves the previous values,
        /// and a null list throws, which is logged. Example: price 100, count 99 and ticket price
        /// 6000 give 9900 / 6000 = 1 ticket. The prompt text is rebuilt only when the gift name
        /// lookup returns a non-empty name.
        /// </summary>
        private void SetGift2TicketInfo(List<ZENTERIX.Gift2TicketCfg> giftTick)
        {
            try
            {
                if (giftTick.Count == 0)
                {
                    return;
                }
                iSendGiftId = giftTick.ElementAt(0).iItemId;
                iSendGiftPrice = giftTick.ElementAt(0).iItemPrice;
                iSendNum = giftTick.ElementAt(0).iNum;
                iCanGetTickCount = (iSendGiftPrice * iSendNum)/ iTickNeedPrice;
                sSendGiftName = Zenterix.Converter.Interface.PropertyImpl.GetPropName(iSendGiftId);
                if(sSendGiftName.Length > 0)
                {
                    sEmptyInfo = String.Format("船票余量不足,是否送出 {0}*{1}获取{2}张船票？", sSendGiftName, iSendNum, iCanGetTickCount);
                }
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        private void SetLastAwardInfo(ZENTERIX.LotteryAwardInfo tAward)
        {
            try
            {
                if(tAward == null)
                {
                    return;
                }
                lLastLotteryId = tAward.lLotteryId;
                lLastPid = tAward.lPid;
                iLastSettleState = tAward.iSettleState;
                iLastAwardUserNum = tAward.iAwardUserNum;
                // Treats lTimestamp as Unix seconds: adding them to 1970-01-01 gives a time the
                // old TimeZone API treats as UTC, which is then converted to local time. Example:
                // 3600 gives 01:00 UTC shown in the machine's zone.
                tLastTimestamp = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1).AddSeconds(tAward.lTimestamp));
                // The old list is emptied even when vInfo is null, so a previous round's winners
                // never stay on screen; otherwise a new list is built with ranks counted from 1 in
                // server order.
                vLastAwardUserList.Clear();
                if (tAward.vInfo != null)
                {
                    ObservableCollection<ZENTERIX.LotteryUserAwardInfoRank> vLastAwardUserListNew = new ObservableCollection<ZENTERIX.LotteryUserAwardInfoRank>();
                    for (int i = 0; i < tAward.vInfo.Count; ++i)
                    {
                        ZENTERIX.LotteryUserAwardInfoRank userInfo = new ZENTERIX.LotteryUserAwardInfoRank();
                        userInfo.lUid = tAward.vInfo[i].lUid;
                        userInfo.lYYid = tAward.vInfo[i].lYYid;
                        userInfo.sNickName = tAward.vInfo[i].sNickName;
                        userInfo.sLogo = tAward.vInfo[i].sLogo;
                        userInfo.sAwardName = tAward.vInfo[i].sAwardName;
                        userInfo.iRank = i + 1;
                        vLastAwardUserListNew.Add(userInfo);
                    }
                    vLastAwardUserList = vLastAwardUserListNew;
                }
                
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        private void SetCurLotteryInfo(ZENTERIX.LotteryData tData)
        {
            try
            {
                if(tData == null)
                {
                    return;
                }
                // Aggregate data is applied before the holder list, so totals and round id are
                // updated even if building the list then throws.
                SetCurLotteryAggreData(tData.tAggreData);

                vCurUserList.Clear();
                ObservableCollection<ZENTERIX.UserTicketInfoRank> vCurUserListNew = new ObservableCollection<ZENTERIX.UserTicketInfoRank>();
                for (int i = 0; i < tData.vInfo.Count; ++i)
                {
                    ZENTERIX.UserTicketInfoRank userInfo = new ZENTERIX.UserTicketInfoRank();
                    userInfo.lUid = tData.vInfo[i].lUid;
                    userInfo.lYYid = tData.vInfo[i].lYYid;
                    userInfo.sNickName = tData.vInfo[i].sNickName;
                    userInfo.sLogo = tData.vInfo[i].sLogo;
                    userInfo.iTicketNum = tData.vInfo[i].iTicketNum;
                    userInfo.iRank = i + 1;
                    vCurUserListNew.Add(userInfo);
                }
                vCurUserList = vCurUserListNew;
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Copies the running round's totals and current class details, fills empty gift logos with
        /// bundled images, and picks the progress image. Example: 35 tickets with 50 needed for the
        /// next class gives 35*10/50 = 7, so progress/7.png; a threshold of 0 gives 0.png, and
        /// class type -2 always gives 10.png.
        /// </summary>
        private void SetCurLotteryAggreData(ZENTERIX.LotteryAggreData tAggreData)
        {
            try
            {
                if(tAggreData == null)
                {
                    return;
                }
                lCurLotteryId = tAggreData.lLotteryId;
                lCurPid = tAggreData.lPid;
                iCurTicketNum = tAggreData.iTicketNum;
                iCurUserNum = tAggreData.iUserNum;
                iCurAwardUserNum = tAggreData.iAwardUserNum;
                iCurAwardClass = tAggreData.tCurClassInfo.iClass;
                iCurAwardClassType = tAggreData.tCurClassInfo.iClassType;

                this.sCurAwardClassLogo = tAggreData.tCurClassInfo.sLogo;
                this.sCurAwardMiniLogo = tAggreData.tCurClassInfo.sMiniLogo;
                this.sCurAwardName = tAggreData.tCurClassInfo.sName;
                this.iCurAwarTicketNum = tAggreData.tCurClassInfo.iTicketNum;
                this.sCurAwardNextClassName = tAggreData.tCurClassInfo.sNextClassName;
                this.iCurAwarNextClassTicketNum = tAggreData.tCurClassInfo.iNextClassTicketNum;
                this.sCurGreenBeanName = tAggreData.tCurClassInfo.tGreenBeanAward.sAwardName;
                this.sCurGreenBeanLogo = tAggreData.tCurClassInfo.tGreenBeanAward.sAwardLogo;
                // An empty logo from the server is replaced by a bundled gold or silver gift
                // image, so the binding never gets an empty image path.
                if(sCurGreenBeanLogo.Length == 0)
                {
                    sCurGreenBeanLogo = "/Zenterix.WatchFrame.BoatLottoView;Component/Resource/window/goldGift.png";
                }
                this.iCurGreenBeanUserNum = tAggreData.tCurClassInfo.tGreenBeanAward.iAwardUserNum;
                this.sCurSpecialName = tAggreData.tCurClassInfo.tSpecialAward.sAwardName;
                this.sCurSpecialLogo = tAggreData.tCurClassInfo.tSpecialAward.sAwardLogo;
                if (sCurSpecialLogo.Length == 0)
                {
                    sCurSpecialLogo = "/Zenterix.WatchFrame.BoatLottoView;Component/Resource/window/SilverGift.png";
                }
                this.iCurSpecialUserNum = tAggreData.tCurClassInfo.tSpecialAward.iAwardUserNum;

                if (this.iCurAwardClassType == -2)
                {
                    this.sBoatProgressRes = "/Zenterix.WatchFrame.BoatLottoView;Component/Resource/progress/10.png";
                }
                else
                {
                    int ProgressResAddValue = 0;
                    if (iCurAwarNextClassTicketNum > 0)
                    {
                        ProgressResAddValue = (int)(iCurTicketNum * 10 / iCurAwarNextClassTicketNum);
                    }
                    sBoatProgressRes = "/Zenterix.WatchFrame.BoatLottoView;Component/Resource/progress/"+ ProgressResAddValue + ".png";
                }
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Compacts the award map into four slots: levels 1 to 4 are scanned in order, each present
        /// level fills the next free slot, and remaining slots are marked empty. Example: keys 2
        /// and 4 put level 2 in slot 1 and level 4 in slot 2, set the count to 2, and empty slots 3
        /// and 4. A null argument throws and is logged.
        /// </summary>
        private void SetExtraAwardInfo(ZENTERIX.LotteryExtraAwardInfo tExtraAwardInfo)
        {
            try
            {
                this.iExtraAwardMode = tExtraAwardInfo.iExtraAwardMode;
                int iValue = 1;
                int iIndex = 1;
                iExtraAwardCount = 0;
                while (iValue <= 4)
                {
                    if (tExtraAwardInfo.mClass2ExtraAward.ContainsKey(iValue))
                    {
                        SetIndexExtral(iIndex, iValue, tExtraAwardInfo.mClass2ExtraAward[iValue]);
                        ++iIndex;
                        ++iExtraAwardCount;
                    }
                    ++iValue;
                }
                while (iIndex <= 4)
                {
                    SetIndexExtral(iIndex, -1);
                    ++iIndex;
                }
               

            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Derives every display value from the stored fields, so it has to run after the Set*
        /// methods; pushes and panel responses call it right after applying their data.
        /// </summary>
        private void UpdateUI()
        {
            try
            {
                // States 1 and 2 both count as running for the activity button bar, and the change
                // is announced immediately after.
                bIsBoatLottelStart = (iBoatLottelState == 1 || iBoatLottelState == 2);
                NotifyShowActivityButtons();
                if (iBoatLottelState == (int)ZENTERIX.ELotteryState.ELSStart)
                {
                    // Class type -1 shows the fixed fleet-building text; any other type shows the
                    // level number with the class name, for example "Lv2 " followed by the name.
                    if (iCurAwardClassType == -1)
                    {
                        sCurAwardClassName = "船队筹建中...";
                    }
                    else
                    {
                        sCurAwardClassName = String.Format("Lv{0} {1}", iCurAwardClass, sCurAwardName);
                    }
                    sCurBoatBtnText = String.Format("{0}票", iCurTicketNum);
                    sLastAwardTimeTips = String.Format("上轮开奖时间：{0} 中奖人数：{1}人", tLastTimestamp.ToString(), iLastAwardUserNum);
                }
                // In the stop state the button reads as drawn and the award dot shows until the
                // user has clicked in that state. Every other state, including 0, falls to the
                // new-round dot branch.
                if (iBoatLottelState == (int)ZENTERIX.ELotteryState.ELSStop)
                {// 停止购票
                    sLastAwardTimeTips = String.Format("开奖时间：{0} 幸运乘客：{1}人", tLastTimestamp.ToString(), iLastAwardUserNum);
                    sCurBoatBtnText = "已开奖";
                    if (bIsShowRedAward)
                    {
                        sCurRedBotSource = @"pack://application:,,,/Zenterix.WatchFrame.BoatLottoView;Component/Resource/command/red_award.png";
                    }
                    else
                    {

                        sCurRedBotSource = "";
                    }

                }
                else if (bIsShowNew)
                {// 开始购票且红点显示状态
                    sCurRedBotSource = @"pack://application:,,,/Zenterix.WatchFrame.BoatLottoView;Component/Resource/command/red_new.png";
                }
                else
                {
                    sCurRedBotSource = "";
                }

                // Column widths follow the number of extra awards; with 0 or 1 the page is forced
                // back to 0 because there is no second page, while 2 to 4 keep the current page.
                switch (iExtraAwardCount)
                {
                    case 0:
                        bIsShowSwitchBtn = false;
                        iGiftGridWidth1 = 114;
                        iGiftGridWidth2 = 76;
                        iGiftGridIndex = 0;
                        break;
                    case 1:
                        bIsShowSwitchBtn = false;
                        iGiftGridWidth1 = 76;
                        iGiftGridWidth2 = 76;
                        iGiftGridIndex = 0;
                        break;
                    case 2:
                        bIsShowSwitchBtn = true;
                        iGiftGridWidth1 = 76;
                        iGiftGridWidth2 = 228;
                        break;
                    case 3:
                        bIsShowSwitchBtn = true;
                        iGiftGridWidth1 = 76;
                        iGiftGridWidth2 = 114;
                        break;
                    case 4:
                        bIsShowSwitchBtn = true;
                        iGiftGridWidth1 = 76;
                        iGiftGridWidth2 = 76;
                        break;
                }


                if (iCurAwardClassType != -2)
                {
                    // Remaining tickets to the next class; example: 50 needed and 35 gathered
                    // gives "还差15票". Skipped for class type -2, where sBoatProgressRes shows the
                    // full image.
                    sLeftTicketLevelUp = string.Format("还差{0}票", iCurAwarNextClassTicketNum - iCurTicketNum);
                    iLeftTicketLevelUpTextWidth = GetTextWidth(sLeftTicketLevelUp, 12);
                }
                if(iCurAwardClassType == 0) // 船队建设中
                {
                    sLeftTicketLevelUp2 = string.Format("升级Lv{0}{1}，金豆奖励提升！", iCurAwardClass + 1, sCurAwardNextClassName);
                    iLeftTicketLevelUpTextWidth = GetTextWidth(sLeftTicketLevelUp, 12);
                    // Centres the next-level line inside a 377-px row after a fixed 235-px part;
                    // example: a text width of 57 gives (377 - 292) / 2 = 42.
                    iNextLevelGridLeft = (377 - (235 + iLeftTicketLevelUpTextWidth))/2;

                }

                // Locks are recomputed on every update because the award class can rise through
                // pushes that carry no extra-award info. Empty slots hold a negative level, so
                // they stay unlocked for any class of -1 or more.
                bIsCurExtralLock1 = (iCurAwardClass < iCurExtralLevel1);
                bIsCurExtralLock2 = (iCurAwardClass < iCurExtralLevel2);
                bIsCurExtralLock3 = (iCurAwardClass < iCurExtralLevel3);
                bIsCurExtralLock4 = (iCurAwardClass < iCurExtralLevel4);

            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }


        /// <summary>
        /// Skips when logged out. Otherwise it queries the user's card package for the
        /// presenter-package template and sums lItemCount over entries of item type 999901. On the
        /// UI thread the first result is stored silently; later a higher total shows the gain.
        /// Example: 3 then 5 shows 2. A lower total is stored without a tip.
        /// </summary>
        private void UpdateMyTicket()
        {
            try
            {
                Int64 lUid = Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.lUid;
                if (lUid == 0 || !IsLogin)
                {
                    return;
                }
                ZENTERIX.QueryCardPackageReq req  = new ZENTERIX.QueryCardPackageReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.iType = (Int32)ZENTERIX.ECardTemplateType.ECTT_PresenterPkg;
                req.vUids = new List<long>();
                req.vUids.Add(lUid);
                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.QueryCardPackageReq>(req, "liveui", "queryCardPackage");
                net.act = (UniPacket obj) =>
                {
                    try
                    {
                        // 响应会传空的，还是要做判断
                        if (obj == null)
                        {
                            return;
                        }

                        ZENTERIX.QueryCardPackageRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.QueryCardPackageRsp>(obj);
                        if (rsp == null)
                        {
                            return;
                        }
                        Int64 count = 0;
                        for (int i = 0; i < rsp.vItemsInUsers.Count; ++i)
                        {
                            if (rsp.vItemsInUsers[i].iItemType == 999901)
                            {
                                count += rsp.vItemsInUsers[i].lItemCount;
                            }
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                if (lastIsFirst)
                                {
                                    lastIsFirst = false;
                                }
                                else if (count > iOwnTicket && harvesTipsCtrl != null)
                                {
                                    harvesTipsCtrl.ShowHavestText(String.Format("恭喜您，获得{0}张船票！", (count - iOwnTicket)));
                                }
                                
                                iOwnTicket = count;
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
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);

            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }

        }

        /// <summary>
        /// Tick count of the last user-info request that passed the throttle; 0 until the first one
        /// is sent.
        /// </summary>
        private ulong _lastReqUpdateLotteryUserInfoTime = 0;
        /// <summary>
        /// Requests this user's ticket usage for the stored room, at most once per second through
        /// CheckReqTime; a call inside the window is dropped, not delayed. The response sets
        /// iUserBuyTickNum and refreshes the tip text on the UI thread.
        /// </summary>
        private void UpdateLotteryUserInfo()
        {
            try
            {
                Int64 lUid = Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.lUid;
                if (lUid == 0 || !IsLogin)
                {
                    return;
                }
                ZENTERIX.LotteryUserReq req = new ZENTERIX.LotteryUserReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lTid = lTid;
                req.lSid = lSid;
                req.lPid = lPid;
                ulong now_time = CheckReqTime(_lastReqUpdateLotteryUserInfoTime);
                if (now_time == 0)
                {
                    return;
                }
                else
                {
                    _lastReqUpdateLotteryUserInfoTime = now_time;
                }
                TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.ER_Notify;
                net.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.LotteryUserReq>(req, "revenueui", "getLotteryUserInfo");
                net.act = (UniPacket obj) =>
                {
                    try
                    {
                        // 响应会传空的，还是要做判断
                        if (obj == null)
                        {
                            return;
                        }

                        ZENTERIX.LotteryUserInfoRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.LotteryUserInfoRsp>(obj);
                        if (rsp == null)
                        {
                            return;
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                iUserBuyTickNum = rsp.iTicketNum;
                                UpdateUserTickUI();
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
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);

            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Zero used tickets shows the invitation text; any other count shows it inside the waiting
        /// text.
        /// </summary>
        private void UpdateUserTickUI()
        {
            try
            {
                if (iUserBuyTickNum == 0)
                {
                    sUserTicketTips = "你还没有参与本次寻宝，现在买票上船即有机会瓜分战利品";
                }
                else
                {
                    sUserTicketTips = string.Format("你已使用{0}票，坐等主播开奖！使用票数越多中奖几率越高！", iUserBuyTickNum);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tick count of the last purchase attempt that passed the throttle; it is updated even
        /// when the attempt ends at the empty-ticket window.
        /// </summary>
        private ulong _lastBuyTicketReqTime = 0;
        /// <summary>
        /// Anchors are refused first, then attempts within one second of the last are ignored. With
        /// a zero own-ticket count it opens the empty-ticket window (at most one) instead of
        /// buying, and closing that window re-queries own tickets. Otherwise it sends the purchase
        /// for the current round id and handles codes 0, 909 and 912 separately.
        /// </summary>
        public void BuyTicket(int iTicketNum)
        {
            try
            {
                if (Zenterix.MessageBus.NetImpl.Impl.tafRegister.bAnchor)
                {
                    if (harvesTipsCtrl != null)
                    {
                        harvesTipsCtrl.ShowHavestText("主播不能参与哦！");
                    }
                    return;
                }
                ulong now_time = CheckReqTime(_lastBuyTicketReqTime);
                if (now_time == 0)
                {
                    return;
                }
                else
                {
                    _lastBuyTicketReqTime = now_time;
                }
                if(iOwnTicket == 0)
                {
                    if(emptyTipsWin == null)
                    {
                        // The gift name may still be empty if the lookup failed when the panel
                        // arrived, so it is fetched again and the prompt rebuilt before the window
                        // shows it.
                        if(sSendGiftName.Length == 0)
                        {
                            sSendGiftName = Zenterix.Converter.Interface.PropertyImpl.GetPropName(iSendGiftId);
                            sEmptyInfo = String.Format("船票余量不足,是否送出 {0}*{1}获取{2}张船票？", sSendGiftName, iSendNum, iCanGetTickCount);
                        }
                        emptyTipsWin = new BoatLottoEmptyTips();
                        emptyTipsWin.Owner = (Window)boatMainWindow;
                        emptyTipsWin.Closed += (s, e) =>
                        {
                            emptyTipsWin = null;
                            UpdateMyTicket();
                        };

                        emptyTipsWin.Show();
                    }
                    
                    return;
                }

                ZENTERIX.BuyTicketReq req = new ZENTERIX.BuyTicketReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lTid = lTid;
                req.lSid = lSid;
                req.lPid = lPid;
                req.lLotteryId = lCurLotteryId;
                req.iTicketNum = iTicketNum;
                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.ER_Notify;
                net.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.BuyTicketReq>(req, "revenueui", "buyTicket");
                net.act = (UniPacket obj) =>
                {
                    try
                    {
                        // 响应会传空的，还是要做判断
                        if (obj == null)
                        {
                            return;
                        }

                        ZENTERIX.BuyTicketRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.BuyTicketRsp>(obj);
                        if (rsp == null)
                        {
                            return;
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                // On success the tip uses the count from the response, usage comes
                                // from rsp.tInfo, and own tickets are re-queried so iOwnTicket
                                // drops without waiting for the timer.
                                if (rsp.iRet == 0)
                                {
                                    if (harvesTipsCtrl != null)
                                    {
                                        harvesTipsCtrl.ShowHavestText(String.Format("成功使用{0}张船票，坐等主播开奖！", rsp.iTicketNum));
                                    }
                                    iUserBuyTickNum = rsp.tInfo.iTicketNum;
                                    UpdateMyTicket();
                                    UpdateUserTickUI();
                                }
                                else if (rsp.iRet == 909)
                                {// iRet_Err_LimitTotal为909：超过购票上限
                                    if (harvesTipsCtrl != null)
                                    {
                                        harvesTipsCtrl.ShowHavestText(String.Format("您已使用很多船票啦，请坐等开奖~"));
                                    }
                                }
                                else if (rsp.iRet == 912)
                                {// iRet_Err_NotEnough为912：船票不足，弹出没有船票输入框
                                    if (notEnoughTipsWin == null)
                                    {
                                        // The server message is stored before the window is
                                        // created, so its binding reads the new text on first
                                        // display.
                                        sTipsContent = rsp.sNotEnoughMsg;
                                        notEnoughTipsWin = new BoatLottoNoEnoughTips();
                                        notEnoughTipsWin.Owner = (Window)boatMainWindow;
                                        notEnoughTipsWin.Closed += (s, e) =>
                                        {
                                            notEnoughTipsWin = null;

                                        };

                                        notEnoughTipsWin.Show();
                                    }
                                }
                                else
                                {
                                    if (harvesTipsCtrl != null)
                                    {
                                        harvesTipsCtrl.ShowHavestText(String.Format("服务器异常购票失败，请稍候再试！"));
                                    }
                                }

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
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CmdLog.TafLog d = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
            }
        }

        /// <summary>
        /// Default image for an extra award with no logo; level 3 gives customGift3.png.
        /// </summary>
        private string GetLevelDefaultImg(int curLevel)
        {
            return String.Format("/Zenterix.WatchFrame.BoatLottoView;Component/Resource/window/customGift{0}.png",curLevel);
        }
        /// <summary>
        /// Fills one of the four extra slots. A null item or level -1 only changes the slot's level
        /// value, leaving its name, logo and user count from earlier. A real item copies name, logo
        /// (or the level's default image), user count and lock; an index outside 1 to 4 does
        /// nothing.
        /// </summary>
        private void SetIndexExtral(int index, int curLevel, ZENTERIX.LotteryAwardItem item = null )
        {
            try
            {
                switch (index)
                {
                    case 1:
                        if (item == null || curLevel == -1)
                        {
                            iCurExtralLevel1 = -1;
                        }
                        else
                        {
                            this.iCurExtralLevel1 = curLevel;
                            this.sCurExtraName1 = item.sAwardName;
                            if(item.sAwardLogo.Length == 0)
                            {
                                this.sCurExtraLogo1 = GetLevelDefaultImg(curLevel);
                            }
                            else
                            {
                                this.sCurExtraLogo1 = item.sAwardLogo;
                            }
                            
                            this.iCurExtraUserNum1 = item.iAwardUserNum;
                            this.bIsCurExtralLock1 = (iCurAwardClass < curLevel);
                        }
                        break;
                    case 2:
                        if (item == null || curLevel == -1)
                        {
                            iCurExtralLevel2 = -2;
                        }
                        else
                        {
                            this.iCurExtralLevel2 = curLevel;
                            this.sCurExtraName2 = item.sAwardName;
                            if (item.sAwardLogo.Length == 0)
                            {
                                this.sCurExtraLogo2 = GetLevelDefaultImg(curLevel);
                            }
                            else
                            {
                                this.sCurExtraLogo2 = item.sAwardLogo;
                            }
                            this.iCurExtraUserNum2 = item.iAwardUserNum;
                            this.bIsCurExtralLock2 = (iCurAwardClass < curLevel);
                        }
                        break;
                    case 3:
                        if (item == null || curLevel == -1)
                        {
                            iCurExtralLevel3 = -3;
                        }
                        else
                        {
                            this.iCurExtralLevel3 = curLevel;
                            this.sCurExtraName3 = item.sAwardName;
                            if (item.sAwardLogo.Length == 0)
                            {
                                this.sCurExtraLogo3 = GetLevelDefaultImg(curLevel);
                            }
                            else
                            {
                                this.sCurExtraLogo3 = item.sAwardLogo;
                            }
                            this.iCurExtraUserNum3 = item.iAwardUserNum;
                            this.bIsCurExtralLock3 = (iCurAwardClass < curLevel);
                        }
                        break;
                    case 4:
                        if (item == null || curLevel == -1)
                        {
                            iCurExtralLevel4 = -4;
                        }
                        else
                        {
                            this.iCurExtralLevel4 = curLevel;
                            this.sCurExtraName4 = item.sAwardName;
                            if (item.sAwardLogo.Length == 0)
                            {
                                this.sCurExtraLogo4 = GetLevelDefaultImg(curLevel);
                            }
                            else
                            {
                                this.sCurExtraLogo4 = item.sAwardLogo;
                            }
                            this.iCurExtraUserNum4 = item.iAwardUserNum;
                            this.bIsCurExtralLock4 = (iCurAwardClass < curLevel);
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

       
        /// <summary>
        /// 获取播放器主窗口
        /// </summary>
        /// <returns></returns>
        public Window GetVideoPlayWindow()
        {
            try
            {
                // Prefers the tool window from the central info object as owner for the panel; a
                // null value or an exception falls back to the application's main window.
                Window VideoPlayWindow = global::MsgBus.CenterInfo.Instance().toolWindow;
                if (VideoPlayWindow != null)
                {

                    return VideoPlayWindow;
                }
            }
            catch (Exception)
            {
            }
            return Application.Current.MainWindow;
        }

        #endregion 初始化数据方法

        #region 绑定响应Command
        private RelayCommand _BoatBtnClickCmd;
        public RelayCommand BoatBtnClickCmd
        {
            get
            {
                // The command is created on first access and cached. Each run hides the
                // more-activity window, requires login, clears the red dot that fits the current
                // state, creates the panel once with the player window as owner, restarts the
                // refresh timer and shows the panel.
                return _BoatBtnClickCmd ?? (_BoatBtnClickCmd = new RelayCommand(() =>
                {
                    try
                    {
                        Zenterix.MessageBus.CmdWatchView.HideMoreActivityWnd hideMoreActivityWnd = new Zenterix.MessageBus.CmdWatchView.HideMoreActivityWnd();
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(hideMoreActivityWnd);
                        if (Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.lUid == 0 || !IsLogin)
                        {
                            Zenterix.MessageBus.CmdLogin.ReqLoginWnd r = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(r);
                            return;
                        }
                        // Outside state 2 the new-round dot is cleared, in state 2 the award dot;
                        // the flags stay false afterwards, so UpdateUI will not set those images
                        // again.
                        if(iBoatLottelState != 2 && bIsShowNew)
                        {
                            bIsShowNew = false;
                            sCurRedBotSource = "";
                        }
                        if(iBoatLottelState == 2 && bIsShowRedAward)
                        {
                            bIsShowRedAward = false;
                            sCurRedBotSource = "";
                        }
                        if (boatMainWindow == null)
                        {
                            boatMainWindow = new BoatMainWindow();
                            Window VideoPlayWindow = GetVideoPlayWindow();
                            boatMainWindow.Owner = VideoPlayWindow;
                            // Follows the owner's visibility so the panel hides when the player
                            // window hides; the handler is attached each time a new panel window
                            // is created.
                            VideoPlayWindow.IsVisibleChanged += MainWindow_IsVisibleChanged;
                            boatMainWindow.Closed += (s, e) =>
                            {
                                boatMainWindow = null;
                            };
                        }
                        
                        if (boatMainWindow != null)
                        {
                            // Stop then Start restarts the one-second timer, so tickets and usage
                            // are re-queried shortly after the panel opens.
                            _updateTick.Stop();
                            _updateTick.Start();
                            boatMainWindow.Show();
                        }
                    }
                    catch
                    {
                    }

                }));
            }
        }

        private RelayCommand _BoatBtnCloseCmd;

        /// <summary>
        /// 响应关闭按钮被点击
        /// </summary>
        public RelayCommand BoatBtnCloseCmd
        {
            get
            {
                // Hides rather than closes, so the window and its owner subscription stay for the
                // next click; the main window is then activated to take focus back.
                return _BoatBtnCloseCmd
                    ?? (_BoatBtnCloseCmd = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            if (boatMainWindow != null)
                            {
                                boatMainWindow.Hide();
                                Application.Current.MainWindow.Activate();
                            }
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        private RelayCommand _GoLeftCmd;

        /// <summary>
        /// 响应向左切换额外奖励列表被点击
        /// </summary>
        public RelayCommand GoLeftCmd
        {
            get
            {
                // Moves to page 0 only from page 1; on page 0 it does nothing, so repeated clicks
                // are harmless.
                return _GoLeftCmd
                    ?? (_GoLeftCmd = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            if(iGiftGridIndex == 1)
                            {
                                iGiftGridIndex = 0;
                            }
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        private RelayCommand _GoRightCmd;

        /// <summary>
        /// 响应向右切换额外奖励列表被点击
        /// </summary>
        public RelayCommand GoRightCmd
        {
            get
            {
                // Moves to page 1 only from page 0; UpdateUI resets the page to 0 when at most one
                // extra award exists.
                return _GoRightCmd
                    ?? (_GoRightCmd = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            if (iGiftGridIndex == 0)
                            {
                                iGiftGridIndex = 1;
                            }
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        private RelayCommand _HelpCmd;

        /// <summary>
        /// 响应玩法说明被点击
        /// </summary>
        public RelayCommand HelpCmd
        {
            get
            {
                // Starts the help address through Process.Start; an empty address is skipped and
                // any launch failure is swallowed.
                return _HelpCmd
                    ?? (_HelpCmd = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            if(sMoreInfoUrl.Length != 0)
                            {
                                System.Diagnostics.Process.Start(new ProcessStartInfo(sMoreInfoUrl));
                            }
                            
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
                // Same action as HelpCmd, opening the same address for a second control.
                return _MoreInfoCmd
                    ?? (_MoreInfoCmd = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            if (sMoreInfoUrl.Length != 0)
                            {
                                System.Diagnostics.Process.Start(new ProcessStartInfo(sMoreInfoUrl));
                            }
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        #endregion 绑定响应Command

        #region 消息解析
        /// <summary>
        /// Posts a show or hide message for the boat activity button only when the running flag
        /// differs from the last announced value. Example: false to true posts show, a repeated
        /// true posts nothing, true to false posts hide; the stored value starts false, so an
        /// initial false posts nothing.
        /// </summary>
        private void NotifyShowActivityButtons()
        {
            try
            {
                if (bIsBoatLottelStartOld == bIsBoatLottelStart)
                {
                    return;
                }
                bIsBoatLottelStartOld = bIsBoatLottelStart;
                

                Zenterix.MessageBus.CmdWatchView.ShowActivityButtons showActivityButton = new Zenterix.MessageBus.CmdWatchView.ShowActivityButtons();
                showActivityButton.activityButtonType = Zenterix.MessageBus.CmdWatchView.ActivityButtonType.ABT_BOAT_LOTTO;
                showActivityButton.activityData.bShow = bIsBoatLottelStart;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(showActivityButton);
            }
            catch (Exception)
            {
            }
        }
        #endregion 消息解析

        #region 跟随视频播放窗口关闭而关闭
        private void MainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed bool of the visibility change; the text round-trip yields
                // that bool. Only hiding is followed: the panel is not shown again when the owner
                // becomes visible.
                if (!bool.Parse(e.NewValue.ToString()) && boatMainWindow != null && boatMainWindow.IsVisible)
                {
                    boatMainWindow.Hide();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion 跟随视频播放窗口关闭而关闭

    }
}
