/*
 * Holds the state behind the week-star ranking window for two categories, game and Yule (sent as
 * ENTERTAIN_WEEK_STAR), each with up to four featured props, and fetches it from the liveui
 * service as TafReq/Wup packets. DoStart stores the room identifiers and arms a one-shot 5-second
 * timer that asks for each category's current prop ids. Opening the window through the anchor
 * event or WeekBtnClickCmd starts a 1-second tick, and that tick re-runs all six detail and id
 * requests every 60 ticks while a window object exists. Responses become WeekStarUser and
 * WeekStarBestUser rows that are pushed into bindable properties, and each current-week prop slot
 * then sends a per-presenter ranking request that fills the score and rank arrays. Each request
 * kind has its own GetTickCount throttle, and CleanState closes the window and stops the tick.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using Zenterix.MsgBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Media.Imaging;
using Zenterix.MsgBus.Model;
using Zenterix.PropertyView.WeekStar.Win;
using BelvaTra;
using BelvaTra.LocalStorage;
using Wup;

namespace Zenterix.PropertyView.WeekStar
{
    /// <summary>
    /// Process-wide singleton reached through Instance(). The constructor is private, so all state,
    /// both timers and the window reference are shared by every caller. Game and Yule fields mirror
    /// each other slot for slot: slots are numbered 1 to 4 in property names and 0 to 3 in arrays
    /// and switch indexes.
    /// </summary>
    class WeekStarsViewModel : ViewModelBase
    {
        /// <summary>
        /// Created lazily by Instance() under LockInstance. It is public, so it can also be read or
        /// overwritten directly.
        /// </summary>
        public static WeekStarsViewModel _instance = null;
        private static Object LockInstance = new Object();
        /// <summary>
        /// Prop ids of the current game week-star. reqGameCurWeekStarPropsIds points this field at
        /// the response's list, and reqCurGamePropsDetail clears and refills it in response order.
        /// </summary>
        public List<long> vGamePropIdList = new List<long>();
        /// <summary>
        /// Last week's game winners, one row per prop. reqLastGamePropsDetail swaps in a whole new
        /// collection rather than editing this one.
        /// </summary>
        private ObservableCollection<WeekStarBestUser> _vGameBestUserList =
            new ObservableCollection<WeekStarBestUser>();

        /// <summary>
        /// Icons for the four game prop slots, filled by SetWeekStarPropIds from the converter
        /// lookup; image N pairs with index N-1 in iGamePropId.
        /// </summary>
        private BitmapImage _sGamePropImage1;
        private BitmapImage _sGamePropImage2;
        private BitmapImage _sGamePropImage3;
        private BitmapImage _sGamePropImage4;


        /// <summary>
        /// These start as a single space, not as empty strings, and keep that value until a
        /// current-week response names the prop.
        /// </summary>
        private string _sGamePropName1 = " ";
        private string _sGamePropName2 = " ";
        private string _sGamePropName3 = " ";
        private string _sGamePropName4 = " ";
        /// <summary>
        /// Index-aligned per slot. iGamePropId[i] is set on the UI thread by SetWeekStarPropIds,
        /// and reqGamePrensePropIndo(i) reads it and writes the room presenter's prop count and
        /// ranking into the two arrays below at the same index. They are plain arrays, so writing
        /// them raises no property change.
        /// </summary>
        public int[] iGamePropId = new int[4];
        public int[] iGamePrensePropScores = new int[4];
        public int[] iGamePrensePropRank = new int[4];


        /// <summary>
        /// Ranked list for game slot 1. SetWeekStarPropList replaces the reference with a freshly
        /// built list and never appends to the existing one.
        /// </summary>
        private ObservableCollection<WeekStarUser> _vGamePropUserList1 =
            new ObservableCollection<WeekStarUser>();

        private ObservableCollection<WeekStarUser> _vGamePropUserList2 =
            new ObservableCollection<WeekStarUser>();

        private ObservableCollection<WeekStarUser> _vGamePropUserList3 =
            new ObservableCollection<WeekStarUser>();

        private ObservableCollection<WeekStarUser> _vGamePropUserList4 =
            new ObservableCollection<WeekStarUser>();

        /// <summary>
        /// Backing state for the game anchor popup, exposed through the bindable properties near
        /// the end of the class.
        /// </summary>
        private bool _bAnchorGameRankPopVisible = false;
        private int _iAnchorGamePropScores = 0;
       
        string _sAnchorGamePropRank = "";

        /// <summary>
        /// HelpCmd opens this through the shell whenever it is non-empty.
        /// </summary>
        public string sMoreInfoUrl = "https://weekstar.example/policy/448";
        public long[] lStartTimeStamp = new long[2];
        public long[] lEndTimeStamp = new long[2];
        private string _sGameWeekStarsTitle = " ";
        private string _sYuleWeekStarsTitle = " ";

        /// <summary>
        /// Overwritten with rsp.sUrl by reqCurGamePropsDetail. GotoGameMore opens it only when it
        /// is longer than four characters and is an absolute http or https URI, so the initial
        /// single space never passes.
        /// </summary>
        public string sGameWeekStarsUrl = " ";
        public string sYuleWeekStarsUrl = " ";

        private string _sAnchorAvatarUri = "";
        private string _sAnchorNick = "";

        System.Timers.Timer eventTimer = new System.Timers.Timer();
        /// <summary>
        /// Drives CheckTimer_Elapsed once per second. It is started when the window is created and
        /// stopped when the window closes or CleanState runs. As a System.Timers.Timer with no
        /// synchronizing object, its Elapsed runs on a thread-pool thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer _updateTick = new System.Timers.Timer(1000);

        public bool IsLogin { get; set; }     
        /// <summary>
        /// Room identifiers stored by DoStart. JumpChannel compares lTid and lSid with the target
        /// to skip a jump into the current room.
        /// </summary>
        public long lPid { set; get; }
        public long lTid { set; get; }
        public long lSid { set; get; }

        private int _iWeekStarsType = 0;
        private int _iGameWeekStarsType = 0; 
        private int _iYuleWeekStarsType = 0;

        /// <summary>
        /// Set to 1 when either category's last reported type is 1, otherwise 0. Both id responses
        /// recompute it from the pair, so the order in which they arrive does not change the
        /// result.
        /// </summary>
        public int iWeekStarsType {
            set {
                Set(nameof(iWeekStarsType), ref _iWeekStarsType, value);
            }
            get {
                return _iWeekStarsType;
            }
        }

        public int iGameWeekStarsType
        {
            set
            {
                Set(nameof(iGameWeekStarsType), ref _iGameWeekStarsType, value);
            }
            get
            {
                return _iGameWeekStarsType;
            }
        }

        public int iYuleWeekStarsType
        {
            set
            {
                Set(nameof(iYuleWeekStarsType), ref _iYuleWeekStarsType, value);
            }
            get
            {
                return _iYuleWeekStarsType;
            }
        }

        public string sGameWeekStarsTitle {
            set {
                Set(nameof(sGameWeekStarsTitle), ref _sGameWeekStarsTitle, value);
            }
            get {
                return _sGameWeekStarsTitle;
            }
        }

        public string sYuleWeekStarsTitle {
            set {
                Set(nameof(sYuleWeekStarsTitle), ref _sYuleWeekStarsTitle, value);
            }
            get {
                return _sYuleWeekStarsTitle;
            }
        }

        /// <summary>
        /// Selected tab in the window. SwitchTypeCmd sets it from its parameter, and CleanState
        /// resets it to 0.
        /// </summary>
        private int _iWeekStarsRankCurIndex = 0;

        /// <summary>
        /// One-shot: the constructor sets AutoReset to false, so each start from DoStart produces a
        /// single DelayTimer_Elapsed five seconds later.
        /// </summary>
        private System.Timers.Timer _delayTick = new System.Timers.Timer(5000);


        /// <summary>
        /// Seconds left until the next full refresh. ShowWeekStarsWin sets it to 1 so the first
        /// tick refreshes at once, and CheckTimer_Elapsed then resets it to 60 after each refresh.
        /// </summary>
        private int _iRefreshTime = 0;
        public int iWeekStarsRankCurIndex {
            set {
                Set(nameof(iWeekStarsRankCurIndex), ref _iWeekStarsRankCurIndex, value);
            }
            get {
                return _iWeekStarsRankCurIndex;
            }
        }

        public int iRefreshTime {
            set {
                Set(nameof(iRefreshTime), ref _iRefreshTime, value);
            }
            get {
                return _iRefreshTime;
            }
        }

        private bool _bAwardPopVisible = false;
        public bool bAwardPopVisible {
            get { return _bAwardPopVisible; }
            set { Set(nameof(bAwardPopVisible), ref _bAwardPopVisible, value); }
        }

        private bool _bRulesPopVisible = false;
        public bool bRulesPopVisible {
            get { return _bRulesPopVisible; }
            set { Set(nameof(bRulesPopVisible), ref _bRulesPopVisible, value); }
        }

        public string sAnchorAvatarUri {
            get => _sAnchorAvatarUri;
            set => Set(nameof(sAnchorAvatarUri), ref _sAnchorAvatarUri, value);
        }

        public string sAnchorNick {
            get => _sAnchorNick;
            set => Set(nameof(sAnchorNick), ref _sAnchorNick, value);
        }

        /// <summary>
        /// The single window instance; null means none exists. The Closed handler sets it to null,
        /// while WeekStarsCloseCmd only hides the window, which keeps the reference and so keeps
        /// the periodic refresh running.
        /// </summary>
        WeekStarWin _mainWin = null;
        #region 单例
        /// <summary>
        /// Subscribes to the anchor event, then wires both timers. The update tick keeps the
        /// default AutoReset of true, so it repeats every second until stopped.
        /// </summary>
        private WeekStarsViewModel() : base()
        {
            InitializeAction();
            InitializeLoginProxy();
            _delayTick.Elapsed += DelayTimer_Elapsed;
            _delayTick.AutoReset = false;
            _updateTick.Elapsed += CheckTimer_Elapsed;
        }

        /// <summary>
        /// Double-checked locking. The outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from each
        /// building an instance.
        /// </summary>
        public static WeekStarsViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                        _instance = new WeekStarsViewModel();
                }
            }
            return _instance;
        }
        #endregion

        #region initialize
        /// <summary>
        /// Hooks ShowWeekStarsWinForAnchor to the anchor state event. If reaching CenterInfo
        /// throws, the exception is swallowed, and the window can then be opened only through
        /// WeekBtnClickCmd.
        /// </summary>
        private void InitializeAction()
        {
            try
            {
                CenterInfo.Instance.AnchorState.ActShowWeekStarRank += ShowWeekStarsWinForAnchor;
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Entry point that also takes display data. State is always cleared first, and only when
        /// bEnter is true are the ids, nick and avatar stored and the delayed prop-id fetch armed.
        /// CleanState finishes asynchronously on the UI thread, possibly after the ids below are
        /// stored, but it does not touch them.
        /// </summary>
        internal void DoStart(long pid, long tid, long sid, string sNick, string sAvatarUri, bool bEnter)
        {
            try
            {
                if (!bEnter)
                {
                    CleanState();
                    return;
                }
                CleanState();
                lPid = pid;
                lSid = sid;
                lTid = tid;
                sAnchorAvatarUri = sAvatarUri;
                sAnchorNick = sNick;
                
                // The prop ids are fetched five seconds from now by DelayTimer_Elapsed, not
                // immediately.
                _delayTick.Start();
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Posts its work to the UI thread because it closes a window. Closing fires the Closed
        /// handler, which sets _mainWin to null and stops the update tick; the explicit stop covers
        /// the case where no window exists. Room ids, lists and titles are left untouched.
        /// </summary>
        private void CleanState()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (_mainWin != null)
                            _mainWin.Close();
                        if (_updateTick.Enabled == true)
                            _updateTick.Stop();
                        iWeekStarsRankCurIndex = 0;
                    }
                    catch (Exception exception)
                    {

                    }                   
                });
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Empty; the constructor calls it right after InitializeAction.
        /// </summary>
        private void InitializeLoginProxy()
        {
            
        }

        /// <summary>
        /// Stores a finished list in the bindable property for the slot and ignores any index
        /// outside 0 to 3. The ref parameter only carries the caller's local, which is not
        /// reassigned here.
        /// </summary>
        private void SetWeekStarPropList(bool isGame ,int index,ref ObservableCollection<WeekStarUser> list) {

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

                    default:
                        break;
                }
            }
            else {
                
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

                    default:
                        break;
                }                
            }

        }

        /// <summary>
        /// Moves both steps to the UI thread in a fixed order. SetWeekStarPropIds runs first
        /// because it ends by sending the ranking request that reads iGamePropId or iYulePropId;
        /// the list is assigned after it.
        /// </summary>
        private void SetWeekStarPropInfo(bool isGame ,int index,int propId, ObservableCollection<WeekStarUser> list) {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                SetWeekStarPropIds(isGame ,index, propId);
                SetWeekStarPropList(isGame,index, ref list);
            });
        }

        /// <summary>
        /// Looks up the icon and name for the slot, records the id, then requests the room
        /// presenter's standing for that prop. The ranking request is sent even for an index
        /// outside 0 to 3, but reqGamePrensePropIndo and reqYulePrensePropIndo return early for
        /// such an index.
        /// </summary>
        private void SetWeekStarPropIds(bool isGame , int index, int propId)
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
                    default:
                        break;
                }  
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
                    default:
                        break;
                }
                reqYulePrensePropIndo(index);
            }
        }

        /// <summary>
        /// Thin wrapper over the shared converter, so both categories resolve prop names the same
        /// way.
        /// </summary>
        private string GetPropName(int propId)
        {
            return Zenterix.Converter.Interface.PropertyImpl.GetPropName(propId);
        }

        private BitmapImage GetPropImage(int propId)
        {
            return Zenterix.Converter.Interface.PropertyImpl.GetPropertyImageById(propId);
        }

   
        /// <summary>
        /// Formats a rank for display. Values 1 to 99 print as numbers; anything else, including 0,
        /// negatives and 100 or more, becomes 99+. For example, 7 gives 7, 100 gives 99+ and 0
        /// gives 99+.
        /// </summary>
        public string GetAnchorProRankString(int iRank)
        {
            string iRankString = "";
            try
            {
                if (iRank > 99 || iRank <= 0)
                {
                    iRankString = "99+";
                }
                else
                {
                    iRankString = iRank.ToString();
                }
            }
            catch { }
            return iRankString;
        }

        #endregion

        #region 请求
        /// <summary>
        /// Tick-count stamps of the last accepted send, one per request kind, so throttling one
        /// request never blocks another. A value of 0 means that request has not been sent yet.
        /// </summary>
        uint lastReqGameCurWeekStarPropsIds = 0;
        uint lastReqYuleCurWeekStarPropsIds = 0;
        uint lastReqLastGamePropsDetail = 0;
        uint lastReqLastYulePropsDetail = 0;
        uint lastReqCurGamePropsDetail = 0;
        uint lastReqCurYulePropsDetail = 0;

        /// <summary>
        /// Returns the current tick when more than 1000 ms have passed since lastTickCount,
        /// otherwise 0, which callers treat as throttled. With last 10000, current 10800 gives 800
        /// and returns 0, while current 11500 gives 1500 and returns 11500. The unsigned
        /// subtraction also works across the 32-bit wrap: last 4294967000 and current 500 give 796,
        /// which is throttled.
        /// </summary>
        public uint CheckReqTime(uint lastTickCount)
        {
            uint curTick = Win32.GetTickCount();
            if (curTick - lastTickCount > 1000)
                return curTick;
            return 0;
        }

        /// <summary>
        /// P/Invoke of kernel32 GetTickCount, which returns milliseconds since system start as a
        /// 32-bit value that wraps after about 49.7 days.
        /// </summary>
        private class Win32
        {
            [DllImport("Kernel32.dll")]
            public static extern uint GetTickCount();
        }


        /// <summary>
        /// Asks for the current game week-star prop ids, at most one send per second. The callback
        /// records the category type, recomputes iWeekStarsType from both categories, and points
        /// vGamePropIdList at the response's list.
        /// </summary>
        internal void reqGameCurWeekStarPropsIds()
        {
            try
            {
                uint curTick = CheckReqTime(lastReqGameCurWeekStarPropsIds);
                if (curTick == 0)
                    return;
                // The stamp is recorded before sending, so even a send that fails blocks a retry
                // for a second.
                lastReqGameCurWeekStarPropsIds = curTick;
                var message = new WeekStarPropsIdsReq();
                message.tUserId = CenterInfo.Instance.UserId(false);
                message.iWeekStarType = (int)WeekStarType.GAME_WEEK_STAR;
                message.iGameID = 0;
                var proxy = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(message, "liveui", "getCurWeekStarPropsIds"),
                   
                };
                // The callback body is not moved to the UI thread, so iGameWeekStarsType and
                // iWeekStarsType are set on whatever thread delivers the response.
                proxy.ActOnCall += (Wup.UniPacket pack, int id, int ret, object tempobj) =>
                {
                    var rsp = WupHelper.PacketToResp<WeekStarPropsIds>(pack);
                    if (rsp != null)
                    {
                        try
                        {

                            iGameWeekStarsType = rsp.iType;

                            if (iYuleWeekStarsType == 1 || iGameWeekStarsType == 1)
                                iWeekStarsType = 1;
                            else
                                iWeekStarsType = 0;

                            //赋值道具id
                            vGamePropIdList.Clear();
                            // From here the field refers to the response's own list object.
                            vGamePropIdList = rsp.vPropsId;

                        }
                        catch
                        {
                          
                        }

                    }
                };
                NetImpl.Req(proxy);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Yule counterpart of reqGameCurWeekStarPropsIds with its own throttle stamp. It sets
        /// iYuleWeekStarsType and vYulePropIdList and recomputes iWeekStarsType the same way.
        /// </summary>
        internal void reqYuleCurWeekStarPropsIds()
        {
            try
            {
                uint curTick = CheckReqTime(this.lastReqYuleCurWeekStarPropsIds);
                if (curTick == 0)
                    return;
                this.lastReqYuleCurWeekStarPropsIds = curTick;
                var message = new WeekStarPropsIdsReq();
                message.tUserId = CenterInfo.Instance.UserId(false);
                message.iWeekStarType = (int)WeekStarType.ENTERTAIN_WEEK_STAR;
                message.iGameID = 0;
                var proxy = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(message, "liveui", "getCurWeekStarPropsIds"),

                };
                proxy.ActOnCall += (Wup.UniPacket pack, int id, int ret, object tempobj) =>
                {
                    var rsp = WupHelper.PacketToResp<WeekStarPropsIds>(pack);
                    if (rsp != null)
                    {
                        try
                        {
                            //赋值道具id
                            vYulePropIdList.Clear();
                            iYuleWeekStarsType = rsp.iType;

                            if (iYuleWeekStarsType == 1 || iGameWeekStarsType == 1)
                                iWeekStarsType = 1;
                            else
                                iWeekStarsType = 0;
                            vYulePropIdList = rsp.vPropsId;

                        }
                        catch(Exception e)
                        {
                          
                        }

                    }
                };
                NetImpl.Req(proxy);
            }
            catch (Exception e)
            {

            }
        }



        /// <summary>
        /// Fetches last week's game results and builds one WeekStarBestUser per prop from that
        /// prop's first presenter entry, then swaps the whole collection into vGameBestUserList.
        /// The rows are built on the callback's thread, and only the final assignment is moved to
        /// the UI thread.
        /// </summary>
        internal void reqLastGamePropsDetail()
        {
            try
            {
                uint curTick = CheckReqTime(lastReqLastGamePropsDetail);
                if (curTick == 0)
                    return;
                lastReqLastGamePropsDetail = curTick;
                var message = new WeekStarPropsReq();
                message.tUserId = CenterInfo.Instance.UserId(false);
                message.iWeekStarType = (int)WeekStarType.GAME_WEEK_STAR;
                // -1 selects the previous week; the current-week requests send 0.
                message.iWeekDelta = -1;
                var proxy = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(message, "liveui", "getWeekStarPropsDetail"),
                   
                };
                proxy.ActOnCall += (UniPacket pack, int ret, int id, object tempobj) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<WeekStarProps>(pack);
                        if (rsp != null)
                        {
                            try
                            {
                                ObservableCollection<WeekStarBestUser> tempList = new ObservableCollection<WeekStarBestUser>();
                                // One row per prop, in response order. An empty vStartProps yields
                                // an empty collection, which still replaces the old one.
                                for (int i = 0; i < rsp.vStartProps.Count; i++)
                                {
                                    var vo = new WeekStarBestUser();
                                    vo.propId = rsp.vStartProps.ElementAt(i).lPropsId;
                                    vo.sPropImage = GetPropImage((int)vo.propId);
                                    vo.sPropName = GetPropName((int)vo.propId);

                                    // Only the first entry of vTopNPresenterItem is read, as that
                                    // prop's winner. An empty face URL leaves sImage at its
                                    // default and sets bIsUserUnNull to false.
                                    if (rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count > 0)
                                    {
                                        vo.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sNickname;
                                        var tempUrl = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sFaceURL;
                                        vo.bIsUserUnNull = tempUrl.Length > 0;
                                        if (vo.bIsUserUnNull)
                                            vo.sImage = tempUrl;
                                        vo.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lPId;
                                        vo.iCount = (int)rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).iPropsNum;
                                        vo.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lTid;
                                        vo.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lSid;
                                    }
                                    else
                                    {
                                        // With no presenter entry, this game version gives the row
                                        // a fixed placeholder nickname, no image, and
                                        // bIsUserUnNull set to true.
                                        vo.sNick = "没有主播达成周星";
                                        vo.sImage = null;
                                        vo.bIsUserUnNull = true;
                                    }
                                    tempList.Add(vo);                                   
                                }
                                DispatcherHelper.InvokeOnUIAsync(() =>
                                {
                                    vGameBestUserList = tempList;
                                });
                            }
                            catch
                            {

                            }
                        }
                    }
                    catch
                    {

                    }
                };
                NetImpl.Req(proxy);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Yule counterpart of reqLastGamePropsDetail. It also sets bIsLiveing from lTid and lSid,
        /// and its row for a prop with no winner sets bIsUserUnNull to false and zeroes the room
        /// ids and the count.
        /// </summary>
        internal void reqLastYulePropsDetail()
        {
            try
            {
                uint curTick = CheckReqTime(lastReqLastYulePropsDetail);
                if (curTick == 0)
                    return;
                lastReqLastYulePropsDetail = curTick;
                var message = new WeekStarPropsReq();
                message.tUserId = CenterInfo.Instance.UserId(false);
                message.iWeekStarType = (int)WeekStarType.ENTERTAIN_WEEK_STAR;
                message.iWeekDelta = -1;
                var proxy = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(message, "liveui", "getWeekStarPropsDetail"),
                   
                };
                proxy.ActOnCall += (UniPacket pack, int id, int ret, object tempobj) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<WeekStarProps>(pack);
                        if (rsp != null)
                        {
                            try
                            {
                                ObservableCollection<WeekStarBestUser> tempList = new ObservableCollection<WeekStarBestUser>();
                                for (int i = 0; i < rsp.vStartProps.Count; i++)
                                {
                                    var vo = new WeekStarBestUser();
                                    vo.propId = rsp.vStartProps.ElementAt(i).lPropsId;
                                    vo.sPropImage = GetPropImage((int)vo.propId);
                                    vo.sPropName = GetPropName((int)vo.propId);

                                    if (rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count > 0)
                                    {
                                        vo.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sNickname;
                                        var tempUrl = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).sFaceURL;
                                        vo.bIsUserUnNull = tempUrl.Length > 0;
                                        if (vo.bIsUserUnNull)
                                            vo.sImage = tempUrl;
                                        vo.iCount = (int)rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).iPropsNum;
                                        vo.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lPId;
                                        vo.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lTid;
                                        vo.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(0).lSid;
                                        // A winner counts as live only when both lTid and lSid are
                                        // non-zero, so a row with just one of them set is not
                                        // live.
                                        vo.bIsLiveing = vo.lTid != 0 && vo.lSid != 0;
                                    }
                                    else
                                    {
                                        vo.sNick = "没有主播达成周星";
                                        vo.sImage = null;
                                        vo.bIsUserUnNull = false;
                                        vo.lTid = 0;
                                        vo.lSid = 0;
                                        vo.iCount = 0;
                                    }
                                    tempList.Add(vo);                                   
                                }
                                DispatcherHelper.InvokeOnUIAsync(() =>
                                {
                                    vYuleBestUserList = tempList;
                                });
                            }
                            catch (Exception e)
                            {

                            }
                        }
                    }
                    catch
                    {

                    }
                };
                NetImpl.Req(proxy);
            }
            catch (Exception e)
            {

            }
        }


        /// <summary>
        /// Fetches the current game week and, on the UI thread, updates the title and URL, rebuilds
        /// vGamePropIdList in response order, and builds a ranked list per prop. Each list goes
        /// through SetWeekStarPropInfo with its response position as the slot index, so only the
        /// first four props reach the four slots.
        /// </summary>
        internal void reqCurGamePropsDetail()
        {
            try
            {
                uint curTick = CheckReqTime(lastReqCurGamePropsDetail);
                if (curTick == 0)
                    return;
                lastReqCurGamePropsDetail = curTick;
                var message = new WeekStarPropsReq();
                message.tUserId = CenterInfo.Instance.UserId(false);
                message.iWeekStarType = (int)WeekStarType.GAME_WEEK_STAR;
                message.iWeekDelta = 0;
                var proxy = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(message, "liveui", "getWeekStarPropsDetail"),                   
                };
                proxy.ActOnCall += (Wup.UniPacket pack, int id, int ret, object tempobj) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<WeekStarProps>(pack);
                        if (rsp != null)
                        {
                            // The whole build runs inside this UI-thread call, so the title, the
                            // URL and the id list all change on the UI thread.
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    sGameWeekStarsTitle = rsp.sTitle;
                                    sGameWeekStarsUrl = rsp.sUrl;

                                    // Cleared and refilled in place here, whereas
                                    // reqGameCurWeekStarPropsIds replaces the list object.
                                    vGamePropIdList.Clear();

                                    for (int i = 0; i < rsp.vStartProps.Count; i++)
                                    {
                                        ObservableCollection<WeekStarUser> list = new ObservableCollection<WeekStarUser>();
                                        var starPropId = rsp.vStartProps.ElementAt(i).lPropsId;

                                        vGamePropIdList.Add(starPropId);

                                        int j = 0;
                                        // j carries over into the padding loop below, so real
                                        // entries take ranks 1 to n and padding continues from
                                        // n+1.
                                        for (; j < rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count; j++)
                                        {
                                            var user = new WeekStarUser();
                                            // Rank is the position in the server's list plus one,
                                            // so the server's order is taken as the ranking.
                                            user.iRank = j + 1;
                                            user.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).sNickname;
                                            // Only positions 0 to 3, that is ranks 1 to 4, carry
                                            // an avatar; later rows get none even when the server
                                            // sends a face URL.
                                            if (j <= 3)
                                            {
                                                var tempUrl = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).sFaceURL;
                                                user.bIsUserUnNull = tempUrl.Length > 0;
                                                if (user.bIsUserUnNull)
                                                    user.sImage = tempUrl;
                                            }
                                            else
                                            {
                                                user.bIsUserUnNull = false;
                                                user.sImage = null;
                                            }
                                            user.iCount = (int)rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).iPropsNum;
                                            user.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lPId;
                                            user.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lTid;
                                            user.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lSid;
                                            user.bIsLiveing = user.lTid != 0 && user.lSid != 0;
                                            list.Add(user);
                                        }

                                        // Pads the list to ten rows with placeholder entries; for
                                        // example, 3 presenters give real ranks 1 to 3 and
                                        // placeholders for 4 to 10. A list with ten or more real
                                        // entries gets no padding and is not cut down.
                                        for (; j < 10; j++)
                                        {
                                            var user = new WeekStarUser();
                                            user.iRank = j + 1;
                                            user.sNick = "虚位以待";
                                            user.sImage = null;
                                            user.bIsUserUnNull =false ;
                                            list.Add(user);
                                        }
                                        // The cast narrows the long prop id to int to fit the slot
                                        // arrays and the converter lookups.
                                        SetWeekStarPropInfo(true, i, (int)starPropId, list);
                                    }

                                }
                                catch
                                {

                                }
                            });
                        }
                    }
                    catch
                    {

                    }
                };
                NetImpl.Req(proxy);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Yule counterpart of reqCurGamePropsDetail, with the same ranking, avatar and padding
        /// rules. Here the title, the URL and vYulePropIdList are written directly in the callback
        /// rather than inside a UI-thread call; only the per-slot updates go through
        /// SetWeekStarPropInfo.
        /// </summary>
        internal void reqCurYulePropsDetail()
        {
            try {
                uint curTick = CheckReqTime(lastReqCurYulePropsDetail);
                if (curTick == 0)
                    return;
                lastReqCurYulePropsDetail = curTick;
                var message = new WeekStarPropsReq();
                message.tUserId = CenterInfo.Instance.UserId(false);
                message.iWeekStarType = (int)WeekStarType.ENTERTAIN_WEEK_STAR;
                message.iWeekDelta = 0;
                var proxy = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(message, "liveui", "getWeekStarPropsDetail"),
                    
                };
                proxy.ActOnCall += (Wup.UniPacket pack, int ret, int id, object tempobj) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<WeekStarProps>(pack);
                        if (rsp != null)
                        {
                            try
                            {

                                sYuleWeekStarsTitle = rsp.sTitle;
                                sYuleWeekStarsUrl = rsp.sUrl;
                                vYulePropIdList.Clear();
                                for (int i = 0; i < rsp.vStartProps.Count; i++)
                                {
                                    ObservableCollection<WeekStarUser> list = new ObservableCollection<WeekStarUser>();
                                    var starPropId = rsp.vStartProps.ElementAt(i).lPropsId;
                                    vYulePropIdList.Add(starPropId);
                                    int j = 0;
                                    for (; j < rsp.vStartProps.ElementAt(i).vTopNPresenterItem.Count; j++)
                                    {
                                        var user = new WeekStarUser();
                                        user.iRank = j + 1;
                                        user.sNick = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).sNickname;
                                        if (j <= 3)
                                        {
                                            var tempUrl = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).sFaceURL;
                                            user.bIsUserUnNull = tempUrl.Length > 0;
                                            if (user.bIsUserUnNull)
                                                user.sImage = tempUrl;
                                        }
                                        else
                                        {
                                            user.bIsUserUnNull = false;
                                            user.sImage = null;
                                        }
                                        user.iCount = (int)rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).iPropsNum;
                                        user.lPid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lPId;
                                        user.lTid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lTid;
                                        user.lSid = rsp.vStartProps.ElementAt(i).vTopNPresenterItem.ElementAt(j).lSid;
                                        user.bIsLiveing = user.lTid != 0 && user.lSid != 0;
                                        list.Add(user);
                                    }
                                    for (; j < 10; j++)
                                    {
                                        var user = new WeekStarUser();
                                        user.iRank = j + 1;
                                        user.sNick = "虚位以待";
                                        user.sImage = null;
                                        user.bIsUserUnNull = false;
                                        list.Add(user);
                                    }
                                    SetWeekStarPropInfo(false, i, (int)starPropId, list);
                                }
                            }
                            catch(Exception e)
                            {

                            }

                        }
                    }
                    catch
                    {

                    }
                };
                NetImpl.Req(proxy);
            }
            catch (Exception e)
            {

            }
        }


        /// <summary>
        /// Asks where the current room's presenter stands for the game prop in the given slot; the
        /// presenter id comes from CenterInfo lRoomPid, not from lPid. Nothing is sent for an index
        /// outside 0 to 3 or for a slot whose id is still 0, and this request has no throttle of
        /// its own.
        /// </summary>
        internal void reqGamePrensePropIndo(int index)
        {
            try {
                if (index < 0 || index >= 4)
                    return;
                int propId = iGamePropId[index];
                if (propId == 0)
                    return;


                var message = new PrensenterRankingReq();
                message.tUserId = CenterInfo.Instance.UserId(false);
                message.lPresenterId = CenterInfo.Instance.lRoomPid;
                message.lPropsId = propId;
                message.iWeekStarType = (int)WeekStarType.GAME_WEEK_STAR;
                var proxy = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(message, "liveui", "getPrensenterCurWeekRanking"),                    
                };
                proxy.ActOnCall += (Wup.UniPacket pack, int id, int ret, object tempobj) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<PrensenterRankingRsp>(pack);
                        if (rsp != null)
                        {
                            // Results are written at the index captured when the request was sent.
                            iGamePrensePropScores[index] = rsp.iPropsNum;
                            iGamePrensePropRank[index] = rsp.iRanking;
                        }
                    }
                    catch
                    {

                    }
                };
                NetImpl.Req(proxy);
            }
            catch (Exception e)
            {

            }
        }


        /// <summary>
        /// Yule counterpart of reqGamePrensePropIndo. It reads iYulePropId and fills the Yule score
        /// and rank arrays at the same index.
        /// </summary>
        internal void reqYulePrensePropIndo(int index)
        {
            try
            {
                if (index < 0 || index >= 4)
                    return;
                int propId = iYulePropId[index];
                if (propId == 0)
                    return;


                var message = new PrensenterRankingReq();
                message.tUserId = CenterInfo.Instance.UserId(false);
                message.lPresenterId = CenterInfo.Instance.lRoomPid;
                message.lPropsId = propId;
                message.iWeekStarType = (int)WeekStarType.ENTERTAIN_WEEK_STAR;
                var proxy = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(message, "liveui", "getPrensenterCurWeekRanking"),                    
                };
                proxy.ActOnCall += (UniPacket pack, int id, int ret, object tempobj) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<PrensenterRankingRsp>(pack);
                        if (rsp != null)
                        {
                            iYulePrensePropScores[index] = rsp.iPropsNum;
                            iYulePrensePropRank[index] = rsp.iRanking;
                        }
                    }
                    catch
                    {

                    }
                };
                NetImpl.Req(proxy);
            }
            catch (Exception e)
            {

            }
        }

        #endregion

        #region 展示窗口
        /// <summary>
        /// Handler for the anchor state event. It posts ShowWeekStarsWin to the UI thread so the
        /// window is created there, whichever thread raised the event.
        /// </summary>
        private void ShowWeekStarsWinForAnchor()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ShowWeekStarsWin();                     
                    }
                    catch
                    {

                    }
                });
            }
            catch { }
        }


        /// <summary>
        /// Creates the window only when none exists, then shows it; a hidden window is shown again
        /// without resetting the countdown. On creation the countdown is set to 1 and the tick is
        /// started, so the first data refresh comes about a second later.
        /// </summary>
        private void ShowWeekStarsWin()
        {
            try
            {
                if (_mainWin == null)
                {
                    _mainWin = new WeekStarWin();
                    iRefreshTime = 1;
                    if (_updateTick.Enabled == false)
                        _updateTick.Start();
                    // Closing, by the user or by CleanState, drops the reference and stops the
                    // tick, so the next open builds a new window and restarts the countdown.
                    _mainWin.Closed += (s, e) =>
                    {
                        _mainWin = null;
                        if (_updateTick.Enabled == true)
                            _updateTick.Stop();
                    };
                    // The owner is the tool window when it exists and is visible, otherwise the
                    // application's main window.
                    var parent = CenterInfo.Instance.toolWindow;
                    if (parent != null && parent.IsVisible == true)
                    {
                        _mainWin.Owner = parent;
                    }
                    else
                    {
                        _mainWin.Owner = Application.Current.MainWindow;
                    }
                }
                if (_mainWin != null)
                    _mainWin.Show();
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region 命令
        private DelegateCommand _WeekBtnClickCmd;

        /// <summary>
        /// Created once and cached, so bindings always receive the same command object. It opens or
        /// re-shows the window the same way the anchor event does.
        /// </summary>
        public DelegateCommand WeekBtnClickCmd {
            get {
                return _WeekBtnClickCmd ?? (_WeekBtnClickCmd = new DelegateCommand(
               (obj) => {
                   try
                   {
                       ShowWeekStarsWin();                          
                   }
                   catch
                   {

                   }
               }));
            }
        }

        private DelegateCommand _SwitchTypeCmd;

        public DelegateCommand SwitchTypeCmd {
            get {
                return _SwitchTypeCmd ?? (_SwitchTypeCmd = new DelegateCommand(
               (o) =>
               {
                   try
                   {
                       // The command parameter is parsed as an int. A null or non-numeric
                       // parameter throws, the exception is swallowed, and the tab index stays as
                       // it was.
                       iWeekStarsRankCurIndex = int.Parse(o.ToString());
                   }
                   catch
                   {

                   }
               }));
            }
        }




        private DelegateCommand _WeekStarsCloseCmd;

        /// <summary>
        /// Hides the window rather than closing it, so the window object, its Closed handler and
        /// the running tick all stay in place, and refreshes continue while it is hidden.
        /// </summary>
        public DelegateCommand WeekStarsCloseCmd {
            get {
                return _WeekStarsCloseCmd ?? (_WeekStarsCloseCmd = new DelegateCommand(
               (o) =>
               {
                   try
                   {
                       if (_mainWin != null)
                           _mainWin.Hide();
                   }
                   catch
                   {

                   }
               }));
            }
        }


        private DelegateCommand _HelpCmd;
        public DelegateCommand HelpCmd {
            get {
                return _HelpCmd ?? (_HelpCmd = new DelegateCommand(
               (o) =>
               {
                   try
                   {
                       // Launched through the shell so the system's default handler opens the URL;
                       // an empty value is skipped.
                       if(sMoreInfoUrl.Length > 0)
                            Process.Start(new ProcessStartInfo() { FileName = sMoreInfoUrl ,UseShellExecute = true});
                   }
                   catch
                   {

                   }
               }));
            }
        }




        private DelegateCommand _GotoGameMore;

        public DelegateCommand GotoGameMore {
            get {
                return _GotoGameMore ?? (_GotoGameMore = new DelegateCommand(
               (o) =>
               {
                   try
                   {
                       // Opens the server-supplied link only when it is longer than four
                       // characters and parses as an absolute http or https URI.
                       if(sGameWeekStarsUrl.Length > 4 && IsWebUrl(sGameWeekStarsUrl))
                         Process.Start(new ProcessStartInfo() { FileName = sGameWeekStarsUrl, UseShellExecute = true });
                   }
                   catch
                   {

                   }
               }));
            }
        }

        private DelegateCommand _GotoYuleMore;
        public DelegateCommand GotoYuleMore {
            get {
                return _GotoYuleMore ?? (_GotoYuleMore = new DelegateCommand(
               (o) =>
               {
                   try
                   {
                       if (sYuleWeekStarsUrl.Length > 4 && IsWebUrl(sYuleWeekStarsUrl))
                           Process.Start(new ProcessStartInfo() { FileName = sYuleWeekStarsUrl, UseShellExecute = true });
                   }
                   catch
                   {

                   }
               }));
            }
        }

        /// <summary>
        /// Uri.TryCreate with UriKind.Absolute rejects relative strings, and the scheme check then
        /// rejects any scheme other than http and https.
        /// </summary>
        private static bool IsWebUrl(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
        #endregion

        /// <summary>
        /// Switches to another presenter's room unless the anchor is live (bAnchorStartLive) or the
        /// target has the same lTid and lSid as the current room. Before switching it clears the
        /// window state, and only lJmpPid of the three arguments is passed to SwitchRoom.
        /// </summary>
        public void JumpChannel(long lJmpTid, long lJmpSid, long lJmpPid)
        {
            try
            {
                if (CenterInfo.Instance.AnchorState.bAnchorStartLive)
                {
                    return;
                }
                if (lJmpTid == lTid && lJmpSid == lSid)
                {
                    return;
                }
                CleanState();
                DispatcherProxy.SwitchRoom(true, lJmpPid, "", "", "", 0, "");
            }
            catch (Exception e)
            {
             
            }
        }

        #region 定时器
        /// <summary>
        /// Issues all six requests in a fixed order: last-week details for both categories, then
        /// current-week details, then both prop-id lists. Each request passes its own throttle, so
        /// a second call within one second sends nothing.
        /// </summary>
        private void RefreshWeekStar() {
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
        /// Fires once, five seconds after DoStart, and fetches only the two prop-id lists; the
        /// detail lists wait until the window is opened.
        /// </summary>
        private void DelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try {
                reqGameCurWeekStarPropsIds();
                reqYuleCurWeekStarPropsIds();
            }
            catch (Exception ee)
            { }
        }

        /// <summary>
        /// Runs every second on a timer thread and counts down only while a window object exists,
        /// even a hidden one. When the count reaches 0 it resets to 60 and posts RefreshWeekStar to
        /// the UI thread, so an open window refreshes about once a minute.
        /// </summary>
        private void CheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (_mainWin != null)
                {
                    iRefreshTime--;
                    if (iRefreshTime <= 0)
                    {
                        iRefreshTime = 60;
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            RefreshWeekStar();
                        });

                    }
                }
            }
            catch (Exception ee)
            { }
        }
        #endregion

        /// <summary>
        /// Overload that takes a living flag. When the flag is false it clears state and returns;
        /// otherwise it stores the room ids and arms the delayed fetch without clearing first,
        /// leaving nick and avatar as they were.
        /// </summary>
        internal void DoStart(long pid, long tid, long sid, bool bLiving)
        {
            try
            {

                if (!bLiving)
                {
                    CleanState();
                    return;
                }
                lPid = pid;
                lSid = sid;
                lTid = tid;

                _delayTick.Start();
            }
            catch (Exception e) { }
        }













        /// <summary>
        /// Yule prop ids, at the head of the Yule fields below, which mirror the game fields
        /// declared at the top of the class.
        /// </summary>
        public List<long> vYulePropIdList = new List<long>();
        private ObservableCollection<WeekStarBestUser> _vYuleBestUserList =
            new ObservableCollection<WeekStarBestUser>();
        private BitmapImage _sYulePropImage1;
        private BitmapImage _sYulePropImage2;
        private BitmapImage _sYulePropImage3;
        private BitmapImage _sYulePropImage4;


        private string _sYulePropName1 = " ";
        private string _sYulePropName2 = " ";
        private string _sYulePropName3 = " ";
        private string _sYulePropName4 = " ";
      
        /// <summary>
        /// Same slot alignment as the game arrays: iYulePropId[i] feeds reqYulePrensePropIndo(i),
        /// which writes the score and rank at i.
        /// </summary>
        public int[] iYulePropId = new int[4];
        public int[] iYulePrensePropScores = new int[4];
        public int[] iYulePrensePropRank = new int[4];


        private ObservableCollection<WeekStarUser> _vYulePropUserList1 =
            new ObservableCollection<WeekStarUser>();

        private ObservableCollection<WeekStarUser> _vYulePropUserList2 =
            new ObservableCollection<WeekStarUser>();

        private ObservableCollection<WeekStarUser> _vYulePropUserList3 =
            new ObservableCollection<WeekStarUser>();

        private ObservableCollection<WeekStarUser> _vYulePropUserList4 =
            new ObservableCollection<WeekStarUser>();

        private bool _bAnchorYuleRankPopVisible = false;
        private int _iAnchorYulePropScores = 0;
        string _sAnchorYulePropRank = "";

        /// <summary>
        /// The last-week requests replace this collection as a whole, so bindings must target the
        /// property, because the collection object itself changes.
        /// </summary>
        public ObservableCollection<WeekStarBestUser> vGameBestUserList {
            get => _vGameBestUserList;
            set => Set(nameof(vGameBestUserList), ref _vGameBestUserList, value);
        }

        public ObservableCollection<WeekStarBestUser> vYuleBestUserList {
            get => _vYuleBestUserList;
            set => Set(nameof(vYuleBestUserList), ref _vYuleBestUserList, value);
        }

        public BitmapImage sYulePropImage1 {
            get => _sYulePropImage1;
            set => Set(nameof(sYulePropImage1), ref _sYulePropImage1, value);
        }
        public BitmapImage sYulePropImage2 {
            get => _sYulePropImage2;
            set => Set(nameof(sYulePropImage2), ref _sYulePropImage2, value);
        }
        public BitmapImage sYulePropImage3 {
            get => _sYulePropImage3;
            set => Set(nameof(sYulePropImage3), ref _sYulePropImage3, value);
        }
        public BitmapImage sYulePropImage4 {
            get => _sYulePropImage4;
            set => Set(nameof(sYulePropImage4), ref _sYulePropImage4, value);
        }

        public BitmapImage sGamePropImage1 {
            get => _sGamePropImage1;
            set => Set(nameof(sGamePropImage1), ref _sGamePropImage1, value);
        }
        public BitmapImage sGamePropImage2 {
            get => _sGamePropImage2;
            set => Set(nameof(sGamePropImage2), ref _sGamePropImage2, value);
        }
        public BitmapImage sGamePropImage3 {
            get => _sGamePropImage3;
            set => Set(nameof(sGamePropImage3), ref _sGamePropImage3, value);
        }
        public BitmapImage sGamePropImage4 {
            get => _sGamePropImage4;
            set => Set(nameof(sGamePropImage4), ref _sGamePropImage4, value);
        }

        public string sGamePropName1 {
            get => _sGamePropName1;
            set => Set(nameof(sGamePropName1), ref _sGamePropName1, value);
        }
        public string sGamePropName2 {
            get => _sGamePropName2;
            set => Set(nameof(sGamePropName2), ref _sGamePropName2, value);
        }
        public string sGamePropName3 {
            get => _sGamePropName3;
            set => Set(nameof(sGamePropName3), ref _sGamePropName3, value);
        }
        public string sGamePropName4 {
            get => _sGamePropName4;
            set => Set(nameof(sGamePropName4), ref _sGamePropName4, value);
        }


        public string sYulePropName1 {
            get => _sYulePropName1;
            set => Set(nameof(sYulePropName1), ref _sYulePropName1, value);
        }
        public string sYulePropName2 {
            get => _sYulePropName2;
            set => Set(nameof(sYulePropName2), ref _sYulePropName2, value);
        }
        public string sYulePropName3 {
            get => _sYulePropName3;
            set => Set(nameof(sYulePropName3), ref _sYulePropName3, value);
        }
        public string sYulePropName4 {
            get => _sYulePropName4;
            set => Set(nameof(sYulePropName4), ref _sYulePropName4, value);
        }


        /// <summary>
        /// SetWeekStarPropList swaps each slot's list on the UI thread, replacing the object rather
        /// than editing its contents.
        /// </summary>
        public ObservableCollection<WeekStarUser> vGamePropUserList1 {
            get => _vGamePropUserList1;
            set => Set(nameof(vGamePropUserList1), ref _vGamePropUserList1, value);
        }

        public ObservableCollection<WeekStarUser> vGamePropUserList2 {
            get => _vGamePropUserList2;
            set => Set(nameof(vGamePropUserList2), ref _vGamePropUserList2, value);
        }

        public ObservableCollection<WeekStarUser> vGamePropUserList3 {
            get => _vGamePropUserList3;
            set => Set(nameof(vGamePropUserList3), ref _vGamePropUserList3, value);
        }

        public ObservableCollection<WeekStarUser> vGamePropUserList4 {
            get => _vGamePropUserList4;
            set => Set(nameof(vGamePropUserList4), ref _vGamePropUserList4, value);
        }

        public ObservableCollection<WeekStarUser> vYulePropUserList1 {
            get => _vYulePropUserList1;
            set => Set(nameof(vYulePropUserList1), ref _vYulePropUserList1, value);
        }

        public ObservableCollection<WeekStarUser> vYulePropUserList2 {
            get => _vYulePropUserList2;
            set => Set(nameof(vYulePropUserList2), ref _vYulePropUserList2, value);
        }

        public ObservableCollection<WeekStarUser> vYulePropUserList3 {
            get => _vYulePropUserList3;
            set => Set(nameof(vYulePropUserList3), ref _vYulePropUserList3, value);
        }

        public ObservableCollection<WeekStarUser> vYulePropUserList4 {
            get => _vYulePropUserList4;
            set => Set(nameof(vYulePropUserList4), ref _vYulePropUserList4, value);
        }

        /// <summary>
        /// Bindable anchor popup, score and rank-text properties for both categories, each a plain
        /// wrapper that writes its field through Set.
        /// </summary>
        public bool bAnchorGameRankPopVisible {
            get => _bAnchorGameRankPopVisible;
            set => Set(nameof(bAnchorGameRankPopVisible), ref _bAnchorGameRankPopVisible, value);
        }

        public int iAnchorGamePropScores {
            get => _iAnchorGamePropScores;
            set => Set(nameof(iAnchorGamePropScores), ref _iAnchorGamePropScores, value);
        }

        public bool bAnchorYuleRankPopVisible {
            get => _bAnchorYuleRankPopVisible;
            set => Set(nameof(bAnchorYuleRankPopVisible), ref _bAnchorYuleRankPopVisible, value);
        }

        public int iAnchorYulePropScores {
            get => _iAnchorYulePropScores;
            set => Set(nameof(iAnchorYulePropScores), ref _iAnchorYulePropScores, value);
        }


        public string sAnchorGamePropRank {
            get => _sAnchorGamePropRank;
            set => Set(nameof(sAnchorGamePropRank), ref _sAnchorGamePropRank, value);
        }

        public string sAnchorYulePropRank {
            get => _sAnchorYulePropRank;
            set => Set(nameof(sAnchorYulePropRank), ref _sAnchorYulePropRank, value);
        }
    }
}
