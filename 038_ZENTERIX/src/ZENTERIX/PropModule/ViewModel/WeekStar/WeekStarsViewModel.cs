/*
 * Drives a week-star ranking window for two categories, game and Yule, from one lazily created
 * shared instance. A start message passed to SetBusData reaches DoStart, which resets state,
 * stores the presenter and arms a one-shot five-second timer that fetches each category's current
 * prop ids. Opening the window starts a one-second countdown that refreshes both categories every
 * 60 ticks through six server calls, each skipped if it ran under a second earlier. Responses
 * become bindable lists, images and names, set on the UI thread, and per-slot lookups then fetch
 * the presenter's own score and rank.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup;
using Wup.Jce;
using ZENTERIX;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using System.Web;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using System.Timers;
using Zenterix.PropModule.Module.WeekStar;
using System.Runtime.CompilerServices;

namespace Zenterix.PropModule.ViewModel.WeekStar
{
    /// <summary>
    /// Game and Yule members mirror each other field for field, each holding four prop slots
    /// indexed 0 to 3. The constructor is private, so code outside the class reaches the object
    /// only through Instance.
    /// </summary>
    class WeekStarsViewModel : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, on the first read of Value,
        /// even when several threads read it at the same moment.
        /// </summary>
        private static readonly Lazy<WeekStarsViewModel> lazeVM = new Lazy<WeekStarsViewModel>(() => new WeekStarsViewModel());

        internal static WeekStarsViewModel Instance
        {
            get
            {
                return lazeVM.Value;
            }
        }

        /// <summary>
        /// Wires the bus receive callback and registers it, then hooks the two timers. Neither
        /// timer starts here: DoStart starts the delay timer and ShowWeekStarsWin starts the update
        /// timer.
        /// </summary>
        private WeekStarsViewModel() 
        {
            m_bus.InvokeBusRecv = OnInvokeBusRecv;
            m_bus.RegiserMsg();

            InitializeAction();
            InitializeLoginProxy();

            _delayTick.Elapsed += DelayTimer_Elapsed;
            // AutoReset false makes the five-second timer fire once per Start, so each accepted
            // enter message triggers a single prop id fetch.
            _delayTick.AutoReset = false;

            // The one-second update timer keeps the default AutoReset, so once started it fires
            // every second until CleanState or the window's Closed handler stops it.
            _updateTick.Elapsed += CheckTimer_Elapsed;
        }
        #region ViewData View

        /// <summary>
        /// Prop ids of the current game week, replaced wholesale by reqGameCurWeekStarPropsIds and
        /// rebuilt by reqCurGamePropsDetail, so whichever of those replies lands last decides its
        /// content.
        /// </summary>
        public List<long> vGamePropIdList = new List<long>();
        /// <summary>
        /// Last week's winner per game prop; reqLastGamePropsDetail builds a new collection inside
        /// its callback and swaps it in on the UI thread rather than editing this one.
        /// </summary>
        public ObservableCollection<WeekStarBestUser> vGameBestUserList { get { return _vGameBestUserList; } set { Set(nameof(vGameBestUserList), ref _vGameBestUserList, value); } }
        private ObservableCollection<WeekStarBestUser> _vGameBestUserList = new ObservableCollection<WeekStarBestUser>();

        /// <summary>
        /// Four image and name pairs, one per game prop slot 0 to 3, filled by SetWeekStarPropIds;
        /// a prop without an image URL gets a null image.
        /// </summary>
        public BitmapImage sGamePropImage1 { get { return _sGamePropImage1; } set { Set(nameof(sGamePropImage1), ref _sGamePropImage1, value); } }
        private BitmapImage _sGamePropImage1;
        public BitmapImage sGamePropImage2 { get { return _sGamePropImage2; } set { Set(nameof(sGamePropImage2), ref _sGamePropImage2, value); } }
        private BitmapImage _sGamePropImage2;
        public BitmapImage sGamePropImage3 { get { return _sGamePropImage3; } set { Set(nameof(sGamePropImage3), ref _sGamePropImage3, value); } }
        private BitmapImage _sGamePropImage3;
        public BitmapImage sGamePropImage4 { get { return _sGamePropImage4; } set { Set(nameof(sGamePropImage4), ref _sGamePropImage4, value); } }
        private BitmapImage _sGamePropImage4;
        
        public string sGamePropName1 { get { return _sGamePropName1; } set { Set(nameof(sGamePropName1), ref _sGamePropName1, value); } }
        private string _sGamePropName1 = " ";
        public string sGamePropName2 { get { return _sGamePropName2; } set { Set(nameof(sGamePropName2), ref _sGamePropName2, value); } }
        private string _sGamePropName2 = " ";
        public string sGamePropName3 { get { return _sGamePropName3; } set { Set(nameof(sGamePropName3), ref _sGamePropName3, value); } }
        private string _sGamePropName3 = " ";
        private string _sGamePropName4 = " ";
        public string sGamePropName4 { get { return _sGamePropName4; } set { Set(nameof(sGamePropName4), ref _sGamePropName4, value); } }

        /// <summary>
        /// Parallel arrays indexed by slot 0 to 3. iGamePropId must be non-zero before
        /// reqGamePrensePropIndo asks for the presenter's score and rank, which land in the other
        /// two arrays; being plain arrays, writes to them raise no change notification.
        /// </summary>
        public int[] iGamePropId = new int[4];
        public int[] iGamePrensePropScores = new int[4];
        public int[] iGamePrensePropRank = new int[4];

        /// <summary>
        /// Top list per game prop slot, padded to at least ten rows by reqCurGamePropsDetail and
        /// assigned whole through SetWeekStarPropList.
        /// </summary>
        public ObservableCollection<WeekStarUser> vGamePropUserList1 { get { return _vGamePropUserList1; } set { Set(nameof(vGamePropUserList1), ref _vGamePropUserList1, value); } }
        public ObservableCollection<WeekStarUser> vGamePropUserList2 { get { return _vGamePropUserList2; } set { Set(nameof(vGamePropUserList2), ref _vGamePropUserList2, value); } }
        public ObservableCollection<WeekStarUser> vGamePropUserList3 { get { return _vGamePropUserList3; } set { Set(nameof(vGamePropUserList3), ref _vGamePropUserList3, value); } }
        public ObservableCollection<WeekStarUser> vGamePropUserList4 { get { return _vGamePropUserList4; } set { Set(nameof(vGamePropUserList4), ref _vGamePropUserList4, value); } }
        private ObservableCollection<WeekStarUser> _vGamePropUserList1 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vGamePropUserList2 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vGamePropUserList3 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vGamePropUserList4 = new ObservableCollection<WeekStarUser>();

        public bool bAnchorGameRankPopVisible { get { return _bAnchorGameRankPopVisible; } set { Set(nameof(bAnchorGameRankPopVisible), ref _bAnchorGameRankPopVisible, value); } }
        private bool _bAnchorGameRankPopVisible;
        public int iAnchorGamePropScores { get { return _iAnchorGamePropScores; } set { Set(nameof(iAnchorGamePropScores), ref _iAnchorGamePropScores, value); } }
        private int _iAnchorGamePropScores;
        public string sAnchorGamePropRank { get { return _sAnchorGamePropRank; } set { Set(nameof(sAnchorGamePropRank), ref _sAnchorGamePropRank, value); } }
        private string _sAnchorGamePropRank = "";

        #endregion
        #region 主播自身数据

        public bool IsLogin { get; set; }
        /// <summary>
        /// Presenter id stored by DoStart; sent as lPresenterId in the rank requests and compared
        /// by JumpChannel to ignore a jump to the same presenter. It stays 0 until the first enter
        /// message.
        /// </summary>
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        /// <summary>
        /// Used both for receiving, with the callback set in the constructor, and for posting
        /// EnterWatch in JumpChannel; as an inline initializer it exists before the constructor
        /// body runs.
        /// </summary>
        internal WeekStarMsgBusImpl m_bus { get; set; } = new WeekStarMsgBusImpl();
        #endregion

        #region Vew基本数据

        /// <summary>
        /// Combined flag recomputed by both prop id replies: 1 when either category reported type
        /// 1, otherwise 0.
        /// </summary>
        public int iWeekStarsType { get { return _iWeekStarsType; } set { Set(nameof(iWeekStarsType), ref _iWeekStarsType, value); } }
        public int iGameWeekStarsType { get { return _iGameWeekStarsType; } set { Set(nameof(iGameWeekStarsType), ref _iGameWeekStarsType, value); } }
        public int iYuleWeekStarsType { get { return _iYuleWeekStarsType; } set { Set(nameof(iYuleWeekStarsType), ref _iYuleWeekStarsType, value); } }
        /// <summary>
        /// Selected tab index, set from SwitchTypeCmd's parameter and reset to 0 by CleanState.
        /// </summary>
        public int iWeekStarsRankCurIndex { get { return _iWeekStarsRankCurIndex; } set { Set(nameof(iWeekStarsRankCurIndex), ref _iWeekStarsRankCurIndex, value); } }
        /// <summary>
        /// Seconds left before the next refresh; ShowWeekStarsWin sets 1 when it creates the window
        /// and CheckTimer_Elapsed counts it down, resetting to 60 each time it reaches 0.
        /// </summary>
        public int iRefreshTime { get { return _iRefreshTime; } set { Set(nameof(iRefreshTime), ref _iRefreshTime, value); } }
        public bool bAwardPopVisible { get { return _bAwardPopVisible; } set { Set(nameof(bAwardPopVisible), ref _bAwardPopVisible, value); } }
        public bool bRulesPopVisible { get { return _bRulesPopVisible; } set { Set(nameof(bRulesPopVisible), ref _bRulesPopVisible, value); } }

        public long[] lStartTimeStamp = new long[2];
        public long[] lEndTimeStamp = new long[2];
        string _sGameWeekStarsTitle = " ";
        string _sYuleWeekStarsTitle = " ";
        public string sMoreInfoUrl = "https://help.example/policy/448";
        /// <summary>
        /// Links for the more-info commands; the single-space start value fails their length check
        /// of more than four characters, so nothing opens until a this-week detail reply stores a
        /// server URL.
        /// </summary>
        public string sGameWeekStarsUrl = " ";
        public string sYuleWeekStarsUrl = " ";

        private int _iWeekStarsType;
        private int _iGameWeekStarsType;
        private int _iYuleWeekStarsType;
        public string sGameWeekStarsTitle { get { return _sGameWeekStarsTitle; } set { Set(nameof(sGameWeekStarsTitle), ref _sGameWeekStarsTitle, value); } }
        public string sYuleWeekStarsTitle { get { return _sYuleWeekStarsTitle; } set { Set(nameof(sYuleWeekStarsTitle), ref _sYuleWeekStarsTitle, value); } }
        private int _iWeekStarsRankCurIndex;
        private int _iRefreshTime;
        private bool _bAwardPopVisible;
        private bool _bRulesPopVisible;

        #endregion
        #region 主播基本信息

        /// <summary>
        /// Set by DoStart from the start message, alongside sAnchorNick.
        /// </summary>
        public string sAnchorAvatarUri { get { return _sAnchorAvatarUri; } set { Set(nameof(sAnchorAvatarUri), ref _sAnchorAvatarUri, value); } }
        public string sAnchorNick { get { return _sAnchorNick; } set { Set(nameof(sAnchorNick), ref _sAnchorNick, value); } }
        private string _sAnchorAvatarUri = "";
        private string _sAnchorNick = "";
        /// <summary>
        /// The board window while it exists; its Closed handler sets this to null, so null means no
        /// window was created or the last one closed. Hiding the window keeps the reference.
        /// </summary>
        private WeekStarWin _mainWin;

        #endregion
        #region 周星榜看板刷新

        /// <summary>
        /// When true, JumpChannel returns at once without switching channel.
        /// </summary>
        public bool bAnchorStartLive { get; set; }
        private System.Timers.Timer eventTimer = new System.Timers.Timer();
        private System.Timers.Timer _updateTick = new System.Timers.Timer(1000);
        /// <summary>
        /// Five-second delay between an accepted enter message and the first prop id fetch.
        /// </summary>
        private System.Timers.Timer _delayTick = new System.Timers.Timer(1000 * 5);
        /// <summary>
        /// Returns the current tick count when more than 1000 ms have passed since lastTickCount,
        /// else 0, and callers drop their request on 0. Example: last 5000 and current 5800 give
        /// 800 and return 0; current 6200 gives 1200 and returns 6200. Unsigned subtraction
        /// survives GetTickCount wrapping: last 4294967000 and current 500 give 796, so the call is
        /// still held back.
        /// </summary>
        public uint CheckReqTime(uint lastTickCount)
        {
            uint curTickCount = Win32.GetTickCount();
            if (curTickCount - lastTickCount > 1000)
                return curTickCount;
            return 0;
        }
        /// <summary>
        /// One stamp per request method, starting at 0 so the first call passes, letting each
        /// method be held to once a second without blocking the others.
        /// </summary>
        private uint lastReqGameCurWeekStarPropsIds = 0;
        private uint lastReqYuleCurWeekStarPropsIds = 0;
        private uint lastReqLastGamePropsDetail = 0;
        private uint lastReqLastYulePropsDetail = 0;
        private uint lastReqCurGamePropsDetail = 0;
        private uint lastReqCurYulePropsDetail = 0;
        private DelegateCommand _WeekBtnClickCmd;
        private DelegateCommand _SwitchTypeCmd;
        private DelegateCommand _WeekStarsCloseCmd;
        private DelegateCommand _HelpCmd;
        private DelegateCommand _GotoGameMore;
        private DelegateCommand _GotoYuleMore;
        #endregion
        /// <summary>
        /// Takes a dictionary keyed by message type name; only a BeginLiving entry is acted on,
        /// decoded from its JceStruct and passed to DoStart. A missing key does nothing, and a
        /// failed cast or decode is swallowed.
        /// </summary>
        public void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg.ContainsKey(typeof(VelreNex.WelriVo.BeginLiving).ToString()))
                {
                    var msgObj = Wup.WupHelper.JceToResp<VelreNex.WelriVo.BeginLiving>(cfg[typeof(VelreNex.WelriVo.BeginLiving).ToString()] as JceStruct);
                    DoStart(msgObj.lPid, msgObj.sPNick, msgObj.sAvatarUri, msgObj.bEnter);
                }
            }
            catch { }
        }

        private void OnInvokeBusRecv(Wup.Jce.JceStruct jce, BelvaTra.MsgBus.IMsgBus sender)
        {

        }

        #region 事件推送处理
        /// <summary>
        /// A leave message (bEnter false) cleans up and stops the pending delay timer so no fetch
        /// follows. An enter message also cleans up first, so a window left from the previous
        /// presenter closes before the new pid, nick and avatar are stored and the five-second
        /// fetch is armed.
        /// </summary>
        internal void DoStart(long pid, string sNick, string sAvatarUri, bool bEnter)
        {
            try
            {
                if (!bEnter)
                {
                    CleanState();
                    _delayTick.Stop();
                    return;
                }

                CleanState();
                lPid = pid;

                sAnchorAvatarUri = sAvatarUri;
                sAnchorNick = sNick;

                _delayTick.Start();
            }
            catch { }
        }
        /// <summary>
        /// Queued to the UI thread because it closes a window and resets a bound index; callers do
        /// not wait for it. Closing fires the window's Closed handler, which sets _mainWin to null
        /// and also stops the update timer.
        /// </summary>
        private void CleanState()
        {
            try
            {
                var task = Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (_mainWin != null)
                        {
                            _mainWin?.Close();
                        }
                        if (_updateTick.Enabled)
                        {
                            _updateTick.Stop();
                        }
                        iWeekStarsRankCurIndex = 0;
                    }
                    catch (Exception)
                    {

                    }
                });
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #region ===================================================== 数据逻辑 =====================================================

        private string GetPropName(int propId)
        {
            string strPropName = PropBarVM.Instance.GetPropName(propId);
            return strPropName;
        }

        /// <summary>
        /// Looks up the prop's image URL and loads it through the image cache; a null or empty URL
        /// returns null without attempting a load.
        /// </summary>
        private BitmapImage GetPropImage(int propId)
        {
            string strImage = PropBarVM.Instance.GetPropImageUrl(propId);
            BitmapImage image = null;
            if (!string.IsNullOrEmpty(strImage))
            {
                image = ImageFunc.GetImgFileCache(strImage, 0, 5000);  
            }
            return image;
        }

        private void InitializeAction()
        {

        }

        private void InitializeLoginProxy()
        {

        }

        /// <summary>
        /// Routes a finished top list to one of four bound properties by slot; an index outside 0
        /// to 3 matches no case and the list is dropped.
        /// </summary>
        private void SetWeekStarPropList(bool isGame, int index, ref ObservableCollection<WeekStarUser> list)
        {
            if (isGame)
            {
                switch (index)
                {
                    case 0:
                        vGamePropUserList1 = list;
                        break;
                    case 1:
                        vGamePropUserList2 = list;
                        break;
                    case 2:
                        vGamePropUserList3 = list;
                        break;
                    case 3:
                        vGamePropUserList4 = list;
                        break;
                }
            }
            else
            {
                switch (index)
                {
                    case 0:
                        vYulePropUserList1 = list;
                        break;
                    case 1:
                        vYulePropUserList2 = list;
                        break;
                    case 2:
                        vYulePropUserList3 = list;
                        break;
                    case 3:
                        vYulePropUserList4 = list;
                        break;
                }
            }

        }

        /// <summary>
        /// Queues both steps on the UI thread since they assign bound properties. Ids go first
        /// because SetWeekStarPropIds stores the prop id that its own rank request then reads.
        /// </summary>
        private void SetWeekStarPropInfo(bool isGame,int index, int propId, ObservableCollection<WeekStarUser> list)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                SetWeekStarPropIds(isGame,index, propId);
                SetWeekStarPropList(isGame,index, ref list);
            });
        }

        /// <summary>
        /// Fills the slot's image, name and id, then asks for the presenter's rank for that slot.
        /// For an index above 3 no case matches, and the rank request returns at its bounds check.
        /// </summary>
        private void SetWeekStarPropIds(bool isGame,int index, int propId)
        {
            if (isGame)
            {
                switch (index)
                {
                    case 0:
                        sGamePropImage1 = GetPropImage(propId);
                        sGamePropName1 = GetPropName(propId);
                        iGamePropId[index] = propId;
                        break;
                    case 1:
                        sGamePropImage2 = GetPropImage(propId);
                        sGamePropName2 = GetPropName(propId);
                        iGamePropId[index] = propId;
                        break;
                    case 2:
                        sGamePropImage3 = GetPropImage(propId);
                        sGamePropName3 = GetPropName(propId);
                        iGamePropId[index] = propId;
                        break;
                    case 3:
                        sGamePropImage4 = GetPropImage(propId);
                        sGamePropName4 = GetPropName(propId);
                        iGamePropId[index] = propId;
                        break;
                }
                // Runs after the switch so iGamePropId[index] already holds propId; a prop id of 0
                // makes the request return without calling the server.
                reqGamePrensePropIndo(index);
            }
            else
            {
                switch (index)
                {
                    case 0:
                        sYulePropImage1 = GetPropImage(propId);
                        sYulePropName1 = GetPropName(propId);
                        iYulePropId[index] = propId;
                        break;
                    case 1:
                        sYulePropImage2 = GetPropImage(propId);
                        sYulePropName2 = GetPropName(propId);
                        iYulePropId[index] = propId;
                        break;
                    case 2:
                        sYulePropImage3 = GetPropImage(propId);
                        sYulePropName3 = GetPropName(propId);
                        iYulePropId[index] = propId;
                        break;
                    case 3:
                        sYulePropImage4 = GetPropImage(propId);
                        sYulePropName4 = GetPropName(propId);
                        iYulePropId[index] = propId;
                        break;
                }
                reqYulePrensePropIndo(index);
            }
        }

        // 获取当前播主所在周星榜的名次文本
        public string GetAnchorProRankString(int iRank)
        {
            string sRank = "";
            try
            {
                // Ranks outside 1 to 99 share the 99+ text: 100 and 0 both give 99+, while 42
                // gives 42.
                if (iRank > 99 || iRank <= 0)
                {
                    sRank = "99+";
                }
                else
                {
                    sRank = iRank.ToString();
                }
            }
            catch { }

            return sRank;
        }

        #endregion
        #region ===================================================== 网络请求逻辑 =====================================================

        /// <summary>
        /// Asks the server for this week's game prop ids. The reply sets the game type, recomputes
        /// the combined flag from both categories and replaces vGamePropIdList with the reply's
        /// list.
        /// </summary>
        internal void reqGameCurWeekStarPropsIds()
        {
            try
            {
                // A 0 tick means this method already ran within the last second; the stamp is
                // updated only when the request goes out.
                var tick = CheckReqTime(lastReqGameCurWeekStarPropsIds);
                if (tick == 0) return;
                lastReqGameCurWeekStarPropsIds = tick;

                var req = new WeekStarPropsIdsReq();
                req.tUserId = FXService.Instance.UserId();
                // Game requests send week-star type 2 and Yule requests send 3; every request
                // method below uses the same pair.
                req.iWeekStarType = 2;
                req.iGameID = 0;

                var taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getCurWeekStarPropsIds");
                taf.OnCallRsp += (objRsp) =>
                {
                    var rsp = WupHelper.PacketToResp<WeekStarPropsIds>(objRsp.rspPack);
                    if (rsp != null)
                    {
                        try
                        {
                            iGameWeekStarsType = rsp.iType;

                            // Either category at 1 sets the combined flag to 1. Example: Yule
                            // reported 1 earlier and game now reports 0, so iWeekStarsType stays
                            // 1.
                            if (iYuleWeekStarsType == 1 || iGameWeekStarsType == 1)
                            {
                                iWeekStarsType = 1;
                            }
                            else
                            {
                                iWeekStarsType = 0;
                            }
                            // The old list is cleared, then the field takes the reply's own list
                            // reference, so later edits to vGamePropIdList act on that list.
                            vGamePropIdList.Clear();
                            vGamePropIdList = rsp.vPropsId;
                        }
                        catch { }
                    }
                };

                // Sends the packet; OnCallRsp runs when the reply arrives, after this method has
                // returned.
                NetService.Instance.Req(taf);
            }
            catch { }
        }

        /// <summary>
        /// Yule counterpart of reqGameCurWeekStarPropsIds: same once-a-second limit and combined
        /// flag rule, filling vYulePropIdList and iYuleWeekStarsType.
        /// </summary>
        internal void reqYuleCurWeekStarPropsIds()
        {
            try
            {
                var tick = CheckReqTime(lastReqYuleCurWeekStarPropsIds);
                if (tick == 0) return;
                lastReqYuleCurWeekStarPropsIds = tick;

                var req = new WeekStarPropsIdsReq();
                req.tUserId = FXService.Instance.UserId();
                req.iWeekStarType = 3;
                req.iGameID = 0;

                var taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getCurWeekStarPropsIds");
                taf.OnCallRsp += (objRsp) =>
                {
                    var rsp = WupHelper.PacketToResp<WeekStarPropsIds>(objRsp.rspPack);
                    if (rsp != null)
                    {
                        try
                        {
                            vYulePropIdList.Clear();
                            iYuleWeekStarsType = rsp.iType;
                            if (iYuleWeekStarsType == 1 || iGameWeekStarsType == 1)
                            {
                                iWeekStarsType = 1;
                            }
                            else
                            {
                                iWeekStarsType = 0;
                            }
                            vYulePropIdList = rsp.vPropsId;
                        }
                        catch (Exception)
                        {

                        }
                    }
                };

                NetService.Instance.Req(taf);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds last week's game winners, one row per prop, from a detail request with week delta
        /// -1. Each row takes the prop's image and name and, when present, the first presenter of
        /// that prop's top list; the finished list is swapped into vGameBestUserList on the UI
        /// thread.
        /// </summary>
        internal void reqLastGamePropsDetail()
        {
            try
            {
                var tick = CheckReqTime(lastReqLastGamePropsDetail);
                if (tick == 0) return;
                lastReqLastGamePropsDetail = tick;

                var req = new WeekStarPropsReq();
                req.tUserId = FXService.Instance.UserId();
                req.iWeekStarType = 2;
                req.iWeekDelta = -1;

                var taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getWeekStarPropsDetail");
                taf.OnCallRsp += (objRsp) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<WeekStarProps>(objRsp.rspPack);
                        if (rsp != null)
                        {
                            try
                            {
                                var tempList = new ObservableCollection<WeekStarBestUser>();
                                for (int i = 0; i < rsp.vStartProps.Count; i++)
                                {
                                    var model = new WeekStarBestUser();

                                    // 道具数据
                                    model.propId = rsp.vStartProps.ElementAt(i).lPropsId;
                                    model.sPropImage = GetPropImage((int)model.propId);
                                    model.sPropName = GetPropName((int)model.propId);
                                    // 主播数据
                                    if (rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count > 0)
                                    {
                                        // Only the first presenter is used, as the winner. Its
                                        // face URL must not be null: Length on null throws, the
                                        // catch ends the loop and the earlier list stays shown.
                                        model.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sNickname;
                                        string sImageUrl = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sFaceURL;
                                        // An empty face URL leaves sImage unset and marks the row
                                        // with bIsUserUnNull false.
                                        model.bIsUserUnNull = sImageUrl.Length > 0;
                                        if (model.bIsUserUnNull)
                                        {
                                            model.sImage = sImageUrl;
                                        }
                                        model.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lPId;
                                        model.iCount = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).iPropsNum;
                                        model.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lTid;
                                        model.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lSid;
                                    }
                                    else
                                    {
                                        // No presenter is listed for this prop, so the row gets a
                                        // fixed placeholder nickname and no image.
                                        model.sNick = "没有主播达成周星";
                                        model.sImage = null;
                                        model.bIsUserUnNull = true;
                                    }
                                    tempList.Add(model);
                                }
                                // The list is built inside the callback and only the property swap
                                // is queued to the UI thread.
                                Helper.InvokeOnUIAsync(() =>
                                {
                                    vGameBestUserList = tempList;
                                });
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    catch { }
                };

                NetService.Instance.Req(taf);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Yule version of reqLastGamePropsDetail; it also sets bIsLiveing, and an empty top list
        /// gives a placeholder row with bIsUserUnNull false and zeroed ids and count.
        /// </summary>
        internal void reqLastYulePropsDetail()
        {
            try
            {
                var tick = CheckReqTime(lastReqLastYulePropsDetail);
                if (tick == 0) return;
                lastReqLastYulePropsDetail = tick;

                var req = new WeekStarPropsReq();
                req.tUserId = FXService.Instance.UserId();
                req.iWeekStarType = 3;
                req.iWeekDelta = -1;

                var taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getWeekStarPropsDetail");
                taf.OnCallRsp += (objRsp) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<WeekStarProps>(objRsp.rspPack);
                        if (rsp != null)
                        {
                            try
                            {
                                var tempList = new ObservableCollection<WeekStarBestUser>();
                                for (int i = 0; i < rsp.vStartProps.Count; i++)
                                {
                                    var model = new WeekStarBestUser();

                                    // 道具数据
                                    model.propId = rsp.vStartProps.ElementAt(i).lPropsId;
                                    model.sPropImage = GetPropImage((int)model.propId);
                                    model.sPropName = GetPropName((int)model.propId);
                                    
                                    // 主播数据
                                    if (rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count > 0)
                                    {
                                        model.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sNickname;
                                        string sImageUrl = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sFaceURL;
                                        model.bIsUserUnNull = sImageUrl.Length > 0;
                                        if (model.bIsUserUnNull)
                                        {
                                            model.sImage = sImageUrl;
                                        }
                                        model.iCount = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).iPropsNum;
                                        model.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lPId;
                                        model.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lTid;
                                        model.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lSid;
                                        // Live only when both lTid and lSid are non-zero; lTid 5
                                        // with lSid 0 gives false.
                                        model.bIsLiveing = (model.lTid != 0 && model.lSid != 0);
                                    }
                                    else
                                    {
                                        model.sNick = "没有主播达成周星";
                                        model.sImage = null;
                                        model.bIsUserUnNull = false;
                                        model.lTid = 0;
                                        model.lSid = 0;
                                        model.iCount = 0;
                                    }
                                    tempList.Add(model);
                                }
                                Helper.InvokeOnUIAsync(() =>
                                {
                                    vYuleBestUserList = tempList;
                                });
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    catch { }
                };

                NetService.Instance.Req(taf);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds this week's game boards with week delta 0: title, link, prop ids and a ranked
        /// list per prop. The whole parse runs in a callback queued to the UI thread.
        /// </summary>
        internal void reqCurGamePropsDetail()
        {
            try
            {
                var tick = CheckReqTime(lastReqCurGamePropsDetail);
                if (tick == 0) return;
                lastReqCurGamePropsDetail = tick;

                var req = new WeekStarPropsReq();
                req.tUserId = FXService.Instance.UserId();
                req.iWeekStarType = 2;
                req.iWeekDelta = 0;

                var taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getWeekStarPropsDetail");
                taf.OnCallRsp += (objRsp) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<WeekStarProps>(objRsp.rspPack);
                        if (rsp != null)
                        {
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    sGameWeekStarsTitle = rsp.sTitle;
                                    sGameWeekStarsUrl = rsp.sUrl;
                                    // Rebuilt in reply order, so each position matches the slot
                                    // index i used below.
                                    vGamePropIdList.Clear();
                                    for (int i = 0; i < rsp.vStartProps.Count; i++)
                                    {
                                        var model = new ObservableCollection<WeekStarUser>();
                                        long propid = rsp.vStartProps.ElementAt(i).lPropsId;
                                        vGamePropIdList.Add(propid);
                                        // j is declared outside both loops so the padding loop
                                        // continues from the first unfilled rank.
                                        int j = 0;
                                        for (; j < rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count; j++)
                                        {
                                            var mode = new WeekStarUser();
                                            mode.iRank = j + 1;
                                            mode.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).sNickname;
                                            // Indexes 0 to 3, ranks 1 to 4, take avatars; rows
                                            // below carry no image.
                                            if (j <= 3)
                                            {
                                                var rank3url = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).sFaceURL;
                                                mode.bIsUserUnNull = rank3url.Length > 0;
                                                if (mode.bIsUserUnNull)
                                                {
                                                    mode.sImage = rank3url;
                                                }
                                            }
                                            else
                                            {
                                                mode.bIsUserUnNull = false;
                                                mode.sImage = null;
                                            }
                                            mode.iCount = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).iPropsNum;
                                            mode.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lPId;
                                            mode.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lTid;
                                            mode.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lSid;
                                            mode.bIsLiveing = (mode.lTid != 0 && mode.lSid != 0);
                                            model.Add(mode);
                                        }
                                        // Pads to ten rows with placeholder entries whose ranks
                                        // continue the count. Example: 3 presenters give real
                                        // ranks 1 to 3 and placeholders 4 to 10. With ten or more
                                        // presenters this loop adds nothing and every real row is
                                        // kept.
                                        for (; j < 10; j++)
                                        {
                                            var mode = new WeekStarUser();
                                            mode.iRank = j + 1;
                                            mode.sNick = "虚位以待";
                                            mode.sImage = null;
                                            mode.bIsUserUnNull = false;
                                            model.Add(mode);
                                        }
                                        // Slot i gets the prop and its list; slots past 3 are
                                        // ignored by the setters.
                                        SetWeekStarPropInfo(true, i, (int)propid, model);
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            });
                        }
                    }
                    catch { }
                };

                NetService.Instance.Req(taf);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Yule counterpart of reqCurGamePropsDetail. Here the parse and the title, link and
        /// vYulePropIdList updates run in the reply callback itself, and only the per-slot work in
        /// SetWeekStarPropInfo is queued to the UI thread.
        /// </summary>
        internal void reqCurYulePropsDetail()
        {
            try
            {
                var tick = CheckReqTime(lastReqCurYulePropsDetail);
                if (tick == 0) return;
                lastReqCurYulePropsDetail = tick;

                var req = new WeekStarPropsReq();
                req.tUserId = FXService.Instance.UserId();
                req.iWeekStarType = 3;
                req.iWeekDelta = 0;

                var taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getWeekStarPropsDetail");
                taf.OnCallRsp += (objRsp) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<WeekStarProps>(objRsp.rspPack);
                        if (rsp != null)
                        {
                            try
                            {
                                sYuleWeekStarsTitle = rsp.sTitle;
                                sYuleWeekStarsUrl = rsp.sUrl;
                                vYulePropIdList.Clear();
                                for (int i = 0; i < rsp.vStartProps.Count; i++)
                                {
                                    var model = new ObservableCollection<WeekStarUser>();
                                    long propid = rsp.vStartProps.ElementAt(i).lPropsId;
                                    vYulePropIdList.Add(propid);
                                    int j = 0;
                                    for (; j < rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count; j++)
                                    {
                                        var mode = new WeekStarUser();
                                        mode.iRank = j + 1;
                                        mode.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).sNickname;
                                        if (j <= 3)
                                        {
                                            var rank3url = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).sFaceURL;
                                            mode.bIsUserUnNull = rank3url.Length > 0;
                                            if (mode.bIsUserUnNull)
                                            {
                                                mode.sImage = rank3url;
                                            }
                                        }
                                        else
                                        {
                                            mode.bIsUserUnNull = false;
                                            mode.sImage = null;
                                        }
                                        mode.iCount = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).iPropsNum;
                                        mode.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lPId;
                                        mode.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lTid;
                                        mode.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lSid;
                                        mode.bIsLiveing = (mode.lTid != 0 && mode.lSid != 0);
                                        model.Add(mode);
                                    }
                                    for (; j < 10; j++)
                                    {
                                        var mode = new WeekStarUser();
                                        mode.iRank = j + 1;
                                        mode.sNick = "虚位以待";
                                        mode.sImage = null;
                                        mode.bIsUserUnNull = false;
                                        model.Add(mode);
                                    }
                                    SetWeekStarPropInfo(false,i, (int)propid, model);
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    catch { }
                };

                NetService.Instance.Req(taf);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Fetches the presenter's score and ranking for one game slot, using lPid and the prop id
        /// stored for that slot. The reply writes iGamePrensePropScores and iGamePrensePropRank at
        /// the same index and nothing else. This method has no once-a-second limit.
        /// </summary>
        internal void reqGamePrensePropIndo(int index)
        {
            try
            {
                // 数组下标区间错误
                if (index < 0 || index >= 4)
                {
                    return;
                }
                int itempPropId = iGamePropId[index];
                // 周星道具暂时未赋值
                if (itempPropId == 0)
                {
                    return;
                }

                var req = new PrensenterRankingReq();
                req.tUserId = FXService.Instance.UserId();
                req.lPresenterId = lPid;
                req.lPropsId = itempPropId;
                req.iWeekStarType = 2;
                var taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getPrensenterCurWeekRanking");
                taf.OnCallRsp += (objRsp) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<PrensenterRankingRsp>(objRsp.rspPack);
                        if (rsp != null)
                        {
                            // The closure captures index, so each reply lands in the slot it was
                            // asked for even when other slots answer first.
                            iGamePrensePropScores[index] = rsp.iPropsNum;
                            iGamePrensePropRank[index] = rsp.iRanking;
                        }
                    }
                    catch { }
                };

                NetService.Instance.Req(taf);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Yule counterpart of reqGamePrensePropIndo, reading iYulePropId and writing the Yule
        /// score and rank arrays.
        /// </summary>
        internal void reqYulePrensePropIndo(int index)
        {
            try
            {
                // 数组下标区间错误
                if (index < 0 || index >= 4)
                {
                    return;
                }
                int itempPropId = iYulePropId[index];
                // 周星道具暂时未赋值
                if (itempPropId == 0)
                {
                    return;
                }
                var req = new PrensenterRankingReq();
                req.tUserId = FXService.Instance.UserId();
                req.lPresenterId = lPid;
                req.lPropsId = itempPropId;
                req.iWeekStarType = 3;
                var taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getPrensenterCurWeekRanking");
                taf.OnCallRsp += (objRsp) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<PrensenterRankingRsp>(objRsp.rspPack);
                        if (rsp != null)
                        {
                            iYulePrensePropScores[index] = rsp.iPropsNum;
                            iYulePrensePropRank[index] = rsp.iRanking;
                        }
                    }
                    catch { }
                };

                NetService.Instance.Req(taf);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region ===================================================== 界面按钮操作相关逻辑 =====================================================
        private void ShowWeekStarsWinForAnchor()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try { ShowWeekStarsWin(); } catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// Creates the window once and shows it; later calls re-show the same window, including one
        /// hidden by WeekStarsCloseCmd. Setting iRefreshTime to 1 makes the first timer tick, about
        /// a second later, trigger a refresh. The Closed handler clears the reference and stops the
        /// timer, so the next call builds a fresh window and restarts the countdown.
        /// </summary>
        public void ShowWeekStarsWin()
        {
            try
            {
                if (_mainWin == null)
                {
                    _mainWin = new WeekStarWin();
                    iRefreshTime = 1;
                    if (!_updateTick.Enabled)
                    {
                        _updateTick.Start();
                    }
                    _mainWin.Closed += (s, e) =>
                    {
                        _mainWin = null;
                        if (_updateTick.Enabled)
                        {
                            _updateTick.Stop();
                        }
                    };
                    _mainWin.Owner = FXService.Instance.GetTopWnd();
                }

                if (_mainWin != null)
                {
                    _mainWin.Show();
                }
            }
            catch (Exception)
            {

            }
        }
       
        /// <summary>
        /// Each command is created on first read and cached in its backing field; every command
        /// swallows its exceptions.
        /// </summary>
        public DelegateCommand WeekBtnClickCmd
        {
            get
            {
                return _WeekBtnClickCmd ?? (_WeekBtnClickCmd = new DelegateCommand(obj =>
                {
                    try { ShowWeekStarsWin(); } catch { }
                }));
            }
        }

        /// <summary>
        /// The parameter's string form must parse as an int; a null or non-numeric value throws
        /// inside the try and leaves the tab unchanged. Example: "1" selects index 1.
        /// </summary>
        public DelegateCommand SwitchTypeCmd
        {
            get
            {
                return _SwitchTypeCmd ?? (_SwitchTypeCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        int type = int.Parse(o.ToString());
                        iWeekStarsRankCurIndex = type;
                    }
                    catch { }
                }));
            }
        }

        /// <summary>
        /// Hides rather than closes, so _mainWin stays set and CheckTimer_Elapsed keeps counting
        /// down and refreshing every 60 seconds while the window is hidden.
        /// </summary>
        public DelegateCommand WeekStarsCloseCmd
        {
            get
            {
                return _WeekStarsCloseCmd ?? (_WeekStarsCloseCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        if (_mainWin != null)
                        {
                            _mainWin.Hide();
                        }
                    }
                    catch { }
                }));
            }
        }


        /// <summary>
        /// Opens sMoreInfoUrl with the shell's default handler whenever it is non-empty; unlike the
        /// game and Yule links it is not passed through IsWebUrl.
        /// </summary>
        public DelegateCommand HelpCmd
        {
            get
            {
                return _HelpCmd ?? (_HelpCmd = new DelegateCommand((object o) =>
                {
                    try
                    {
                        if (sMoreInfoUrl.Length > 0)
                            Process.Start(new ProcessStartInfo { FileName = sMoreInfoUrl, UseShellExecute = true });
                    }
                    catch { }
                }));
            }
        }

        /// <summary>
        /// Opens the game link only when it is longer than four characters and an absolute http or
        /// https URI; the single-space start value fails the first test.
        /// </summary>
        public DelegateCommand GotoGameMore
        {
            get
            {
                return _GotoGameMore ?? (_GotoGameMore = new DelegateCommand(o =>
                {
                    try
                    {
                        if (sGameWeekStarsUrl.Length > 4 && IsWebUrl(sGameWeekStarsUrl))
                            Process.Start(new ProcessStartInfo { FileName = sGameWeekStarsUrl, UseShellExecute = true });
                    }
                    catch { }
                }));
            }
        }

        public DelegateCommand GotoYuleMore
        {
            get
            {
                return _GotoYuleMore ?? (_GotoYuleMore = new DelegateCommand(o =>
                {
                    try
                    {
                        if (sYuleWeekStarsUrl.Length > 4 && IsWebUrl(sYuleWeekStarsUrl))
                            Process.Start(new ProcessStartInfo { FileName = sYuleWeekStarsUrl, UseShellExecute = true });
                    }
                    catch { }
                }));
            }
        }

        /// <summary>
        /// True only for an absolute URI whose scheme is http or https. Example: an ftp URI or a
        /// relative path returns false.
        /// </summary>
        private static bool IsWebUrl(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        // 切换到指定主播的频道
        public void JumpChannel(long lJmpPid)
        {
            try
            {
                if (bAnchorStartLive) return;                   // 如果正在直播阻止跳转             
                if (lJmpPid == lPid) return;                    // 如果是当前频道则不做处理
                // State is cleared, closing the window, before the enter request for the other
                // presenter is posted.
                CleanState();

                // The switch is requested over the bus as an EnterWatch message; m_bus?. skips the
                // post if the bus is null.
                EnterWatch entWatch = new EnterWatch();
                entWatch.bEnter = true;
                entWatch.lPid = lJmpPid;
                m_bus?.PostMsg(entWatch);

            }
            catch (Exception) { }
        }

        #endregion
        #region 计时刷新数据

        /// <summary>
        /// Runs the six fetches in order: last week, this week, then prop ids, for Yule and game.
        /// Each still passes its own once-a-second check, so a repeat within a second is skipped
        /// per method.
        /// </summary>
        private void RefreshWeekStar()
        {
            try
            {
                reqLastYulePropsDetail();
                reqLastGamePropsDetail();

                reqCurYulePropsDetail();
                reqCurGamePropsDetail();

                reqGameCurWeekStarPropsIds();
                reqYuleCurWeekStarPropsIds();
            }
            catch { }
        }

        /// <summary>
        /// Fires once, five seconds after DoStart accepted an enter message, fetching only the
        /// current prop ids of both categories; the detail boards wait until the window opens and
        /// the countdown runs.
        /// </summary>
        private void DelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                reqGameCurWeekStarPropsIds();
                reqYuleCurWeekStarPropsIds();
            }
            catch { }
        }
        /// <summary>
        /// Runs on a timer thread every second. While a window reference exists it counts
        /// iRefreshTime down and, on reaching 0, resets it to 60 and queues RefreshWeekStar to the
        /// UI thread. Example: a start value of 1 becomes 0 on the first tick and refreshes, and
        /// the next refresh follows 60 ticks later.
        /// </summary>
        private void CheckTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (_mainWin != null)
                {
                    iRefreshTime--;
                    if (iRefreshTime <= 0)
                    {
                        iRefreshTime = 60;
                        Helper.InvokeOnUIAsync(() =>
                        {
                            RefreshWeekStar();
                        });
                    }
                }
            }
            catch { }
        }
        #endregion

        #region 娱乐周星榜

        /// <summary>
        /// Yule prop ids of the current week, handled like vGamePropIdList.
        /// </summary>
        public List<long> vYulePropIdList = new List<long>();
        /// <summary>
        /// Last week's Yule winners, swapped in whole by reqLastYulePropsDetail.
        /// </summary>
        public ObservableCollection<WeekStarBestUser> vYuleBestUserList { get { return _vYuleBestUserList; } set { Set(nameof(vYuleBestUserList), ref _vYuleBestUserList, value); } }
        private ObservableCollection<WeekStarBestUser> _vYuleBestUserList = new ObservableCollection<WeekStarBestUser>();

        public BitmapImage sYulePropImage1 { get { return _sYulePropImage1; } set { Set(nameof(sYulePropImage1), ref _sYulePropImage1, value); } }
        private BitmapImage _sYulePropImage1;
        public BitmapImage sYulePropImage2 { get { return _sYulePropImage2; } set { Set(nameof(sYulePropImage2), ref _sYulePropImage2, value); } }
        private BitmapImage _sYulePropImage2;
        public BitmapImage sYulePropImage3 { get { return _sYulePropImage3; } set { Set(nameof(sYulePropImage3), ref _sYulePropImage3, value); } }
        private BitmapImage _sYulePropImage3;
        public BitmapImage sYulePropImage4 { get { return _sYulePropImage4; } set { Set(nameof(sYulePropImage4), ref _sYulePropImage4, value); } }
        private BitmapImage _sYulePropImage4;

        public string sYulePropName1 { get { return _sYulePropName1; } set { Set(nameof(sYulePropName1), ref _sYulePropName1, value); } }
        private string _sYulePropName1 = " ";
        public string sYulePropName2 { get { return _sYulePropName2; } set { Set(nameof(sYulePropName2), ref _sYulePropName2, value); } }
        private string _sYulePropName2 = " ";
        public string sYulePropName3 { get { return _sYulePropName3; } set { Set(nameof(sYulePropName3), ref _sYulePropName3, value); } }
        private string _sYulePropName3 = " ";
        public string sYulePropName4 { get { return _sYulePropName4; } set { Set(nameof(sYulePropName4), ref _sYulePropName4, value); } }
        private string _sYulePropName4 = " ";

        /// <summary>
        /// Yule slot arrays indexed 0 to 3; iYulePropId gates reqYulePrensePropIndo just as
        /// iGamePropId does for game.
        /// </summary>
        public int[] iYulePropId = new int[4];
        public int[] iYulePrensePropScores = new int[4];
        public int[] iYulePrensePropRank = new int[4];

        /// <summary>
        /// Yule top lists per slot, padded to ten rows by reqCurYulePropsDetail.
        /// </summary>
        public ObservableCollection<WeekStarUser> vYulePropUserList1 { get { return _vYulePropUserList1; } set { Set(nameof(vYulePropUserList1), ref _vYulePropUserList1, value); } }
        public ObservableCollection<WeekStarUser> vYulePropUserList2 { get { return _vYulePropUserList2; } set { Set(nameof(vYulePropUserList2), ref _vYulePropUserList2, value); } }
        public ObservableCollection<WeekStarUser> vYulePropUserList3 { get { return _vYulePropUserList3; } set { Set(nameof(vYulePropUserList3), ref _vYulePropUserList3, value); } }
        public ObservableCollection<WeekStarUser> vYulePropUserList4 { get { return _vYulePropUserList4; } set { Set(nameof(vYulePropUserList4), ref _vYulePropUserList4, value); } }
        private ObservableCollection<WeekStarUser> _vYulePropUserList1 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vYulePropUserList2 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vYulePropUserList3 = new ObservableCollection<WeekStarUser>();
        private ObservableCollection<WeekStarUser> _vYulePropUserList4 = new ObservableCollection<WeekStarUser>();

        public bool bAnchorYuleRankPopVisible { get { return _bAnchorYuleRankPopVisible; } set { Set(nameof(bAnchorYuleRankPopVisible), ref _bAnchorYuleRankPopVisible, value); } }
        private bool _bAnchorYuleRankPopVisible;
        public int iAnchorYulePropScores { get { return _iAnchorYulePropScores; } set { Set(nameof(iAnchorYulePropScores), ref _iAnchorYulePropScores, value); } }
        private int _iAnchorYulePropScores;
        public string sAnchorYulePropRank { get { return _sAnchorYulePropRank; } set { Set(nameof(sAnchorYulePropRank), ref _sAnchorYulePropRank, value); } }
        private string _sAnchorYulePropRank = "";

        #endregion
        public static WeekStarsViewModel _instance = null;
        private static object LockInstance = new object();

        /// <summary>
        /// Declares GetTickCount from Kernel32, which returns milliseconds since system start as a
        /// 32-bit value that wraps after about 49.7 days.
        /// </summary>
        class Win32
        {
            [DllImport("Kernel32.dll")]
            public static extern uint GetTickCount();
        }
    }
}
