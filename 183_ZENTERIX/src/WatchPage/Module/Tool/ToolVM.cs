/*
 * Drives the watch page's tool bar: visibility of its panels, a paged related-live list, a VOD
 * list, and sending chat messages from full screen under a local rate limit. One lazily created
 * instance is shared. The constructor loads the chat plugin, reads the saved tool bar setting from
 * WatchVM, creates three timers and hooks a message bus so BeginLiving messages raise
 * ResetSpeakEvent. Related-live responses refill vLivingItemCache, and ResetList, IncreaseList and
 * AdjustListShowCount move items from its front into the bound vLivingInfo. A send goes
 * DoFullScreenSendMsg, then IsCanSpeakOfFrequently, InvokeSpeakContent and OnSendMessageFinish,
 * while 100 ms timer ticks advance the counters the limit reads.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using BelvaTra.WebViewProxy;
using Zenterix.WatchPage.ViewModel;
using Wup.Jce;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchPage.Module.Tool.LocalProtocal;
using VelreNex.SolvoVo;
using ZENTERIX;

using VelreNex.WelriVo;


using System.Collections.Concurrent;
using VelreNex.MassageBox;
using Zenterix.WatchPage.Module.Player;
using BelvaTra.Report;
using BelvaTra.Net;
using VelreNex.Activity.Combat;

namespace Zenterix.WatchPage.Module.Tool
{
    /// <summary>
    /// Bus endpoint for ToolVM. It registers a single type name, BeginLiving, and hands each
    /// received struct to the InvokeBusRecv delegate.
    /// </summary>
    class ToolBusImpl : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            // The name comes from Type.ToString, the same string OnInvokeBusRecv compares against.
            return new List<string>() { typeof(BeginLiving).ToString() };
        }

        public override void BusRecv(Wup.Jce.JceStruct jce, IMsgBus sender)
        {
            try
            {
                // Any exception from the handler is caught and dropped here, so it does not reach
                // the code that delivered the message. With no handler assigned, nothing runs.
                this.InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {

            }
        }


    }

    public class ToolVM : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the constructor once, even when several threads
        /// touch Instance for the first time together.
        /// </summary>
        static readonly Lazy<ToolVM> lazyInstance = new Lazy<ToolVM>(() => new ToolVM());
        public static ToolVM Instance => lazyInstance.Value;
    
        public WatchVM watchVM => WatchVM.Instance;

        /// <summary>
        /// ResetList calls this before adding the first batch of a refreshed related-live list.
        /// Like the other Action properties, it is called with ?., so leaving it unassigned just
        /// skips the call.
        /// </summary>
        public Action ActScrollToTop { get; set; }

        public Action ActExitMinWnd { get; set; }
        public Action ActExitFullWnd { get; set; }

        public Action ActExitFullWndToNormalWnd { get; set; }

        public Action<bool> ActFullScreen { get; set; }

        public Action<BarrageTipNotice> ActBarrageTipNotice { get; set; }

        private ToolBusImpl m_bus = new ToolBusImpl();

        private bool _bTopBarVisible = false;
        public bool bTopBarVisible
        {
            get => _bTopBarVisible;
            set
            {
                // Set runs first, so the check below reads the new value. Hiding the top bar also
                // hides the related-live and subscription panels.
                Set(() => bTopBarVisible, ref _bTopBarVisible, value);
                if (bTopBarVisible == false)
                {
                    bLiveItemVisible = false;
                    bSubsListVisible = false;
                }
            }
        }

        private bool _bBottomBarVisible = false;
        public bool bBottomBarVisible
        {
            get => _bBottomBarVisible;
            set => Set(() => bBottomBarVisible, ref _bBottomBarVisible, value);
        }

        private bool _bMiniWndTopMost = false;
        public bool bMiniWndTopMost
        {
            get => _bMiniWndTopMost;
            set => Set(() => bMiniWndTopMost, ref _bMiniWndTopMost, value);
        }

        private bool _bLiveItemVisible = false;
        public bool bLiveItemVisible
        {
            get => _bLiveItemVisible;
            set => Set(() => bLiveItemVisible, ref _bLiveItemVisible, value);
        }

        private bool _bSubsListVisible = false;
        public bool bSubsListVisible
        {
            get => _bSubsListVisible;
            set => Set(() => bSubsListVisible, ref _bSubsListVisible, value);
        }

        private bool _bTextboxFocused = false;
        public bool bTextboxFocused
        {
            get => _bTextboxFocused;
            set
            {
                Set(() => bTextboxFocused, ref _bTextboxFocused, value);
            }
        }

        private bool _bShowReplayBar = false;
        public bool bShowReplayBar
        {
            get => _bShowReplayBar;
            set
            {
                Set(() => bShowReplayBar, ref _bShowReplayBar, value);
            }
        }

        /// <summary>
        /// Replaced in the constructor by the setting WatchVM returns. It keeps this default
        /// instance only if an earlier constructor step throws.
        /// </summary>
        public LocalProtocal.ToolBarSetting ToolBarSetting { get; set; } = new LocalProtocal.ToolBarSetting();

        private bool _bMouseOnReplayBar = false;
        public bool bMouseOnReplayBar
        {
            get => _bMouseOnReplayBar;
            set
            {
                Set(() => bMouseOnReplayBar, ref _bMouseOnReplayBar, value);
            }
        }

        public VelreNex.WelriVo.UserRoomInfoChangeNotice userRoleState = new VelreNex.WelriVo.UserRoomInfoChangeNotice();//保存角色状态

       


        /// <summary>
        /// Items shown in the related-live panel. It grows in batches taken from vLivingItemCache
        /// and is cleared by ResetList.
        /// </summary>
        private ObservableCollection<LivingItem> _vLivingInfo = new ObservableCollection<LivingItem>();
        public ObservableCollection<LivingItem> vLivingInfo
        {
            get => _vLivingInfo;
            set => Set(() => vLivingInfo, ref _vLivingInfo, value);
        }
        /// <summary>
        /// Items received but not shown yet. Batches are taken from index 0 and removed, so each
        /// item appears once per response.
        /// </summary>
        private List<LivingItem> vLivingItemCache = new List<LivingItem>();
        /// <summary>
        /// Batch size and target count for the visible list. IncreaseList adds up to this many per
        /// call, and AdjustListShowCount tops the visible list up to this count.
        /// </summary>
        public int iCurViewShowCount = 7;//依据弹出的界面大小确定数量
        long _lCurPid = 0;
        public long lCurPid
        {
            get => _lCurPid;
            set => Set(() => lCurPid, ref _lCurPid, value);
        }

        public Action<bool> WatchActGrayFilter { get; set; } //观看灰开关
        public bool WatchActGrayFilterResult = false;
        /// <summary>
        /// Keeps the result for later reads and passes it on to any callback assigned to
        /// WatchActGrayFilter.
        /// </summary>
        public void InitWatchActGrayFilter(bool result)
        {
            WatchActGrayFilterResult = result;
            WatchActGrayFilter?.Invoke(result);
        }

        public ToolVM()
        {
            // Every step sits in one try. An exception skips all later steps, for example leaving
            // the timers unset or the bus unregistered.
            try
            {
                if (m_ChatPlugin == null)
                {
                    m_ChatPlugin = PluginService.Instance.LoadPlugin("Zenterix.ChatView.dll");
                }


                ToolBarSetting = WatchVM.Instance.GetToolBarSetting();
                this.bMiniWndTopMost = ToolBarSetting.TopMost;

                //禁止发言提示
                _fullScreenSpeakForbidTipsTimer = new System.Timers.Timer();
                // A full-screen tip hides itself 5000 ms after it was last shown.
                _fullScreenSpeakForbidTipsTimer.Interval = 5000;
                _fullScreenSpeakForbidTipsTimer.Elapsed += FullScreenSpeakForbidTipsTimer_Elapsed;

                AfterLastSpeakTimer = new System.Timers.Timer();
                // Both rate-limit timers tick every 100 ms, and their handlers add 0.1f each tick,
                // so the counters measure seconds.
                AfterLastSpeakTimer.Interval = 100;
                AfterLastSpeakTimer.Elapsed += AfterLastSpeakTimer_Tick;

                BanTimeTimer = new System.Timers.Timer();
                BanTimeTimer.Interval = 100;
                BanTimeTimer.Elapsed += BanTimeTimer_Tick;

                // The handler is assigned before registration, so a message delivered right after
                // RegiserMsg already has a receiver.
                m_bus.InvokeBusRecv = OnInvokeBusRecv;
                m_bus.RegiserMsg();
            }
            catch
            {

            }

        }

        private void OnInvokeBusRecv(JceStruct jce, IMsgBus sender)
        {
            // Matches by type name string, the same string AllRegisters returns. A BeginLiving
            // message raises ResetSpeakEvent with a null argument.
            if (jce.GetType().ToString() == typeof(BeginLiving).ToString())
            {
                ResetSpeakEvent?.Invoke(null);
            }
        }


        #region 相关直播
        DelegateCommand _liveItemCmd = null;
        public DelegateCommand LiveItemCmd
        {
            get => _liveItemCmd ??
                   (_liveItemCmd = new DelegateCommand(o =>
                   {
                       try
                       {
                           // Each call flips the panel open or closed and always closes the
                           // subscription list. The request logic below runs whether the panel is
                           // opening or closing.
                           bLiveItemVisible = !_bLiveItemVisible;
                           bSubsListVisible = false;

                           // Ticks are 100 ns units. lLastReqTime starts at 0, so on the first
                           // click the elapsed time is far above 2 minutes and a request is sent.
                           long t = DateTime.Now.Ticks - lLastReqTime;
                           TimeSpan ts = new TimeSpan(t);

                           // Throttle: within 2 minutes and for the same game, no request is sent
                           // and the list already shown stays. Example: game 1 requested at 10:00;
                           // a click at 10:01 for game 1 is skipped; one at 10:01 for game 2 or at
                           // 10:03 sends a request.
                           if (ts.TotalMinutes < 2 && iLastGameId == watchVM.iCurGameId)
                           {
                               //非第一次，并且时间间隔小于2分钟，游戏分类没变化，不请求推荐列表
                               LogHelper.LogInfo($"getPcRecListByGame ReqRecommend. elapsedmin={ts.TotalMinutes} <= 2,iGameId={watchVM.iCurGameId},iLastGameId={iLastGameId},不符合再次查询条");
                               WelriTo.ReportEvent("click/audience/liveroom/fullscreen/category/anchor", "");//直播员,进入全屏模式时相关直播入口
                               return;
                           }
                           // Time and game are stored before the request goes out, so a failed
                           // request still throttles clicks for the next 2 minutes.
                           lLastReqTime = DateTime.Now.Ticks;
                           iLastGameId = watchVM.iCurGameId;
                           lCurPid = watchVM.lCurPid;

                           UserRecListReq subReq = new UserRecListReq();
                           subReq.tId = FXService.Instance.UserId(false);
                           subReq.vContext = new System.Collections.Generic.List<byte>();
                           subReq.iContentType = 0;
                           subReq.iGameId = watchVM.iCurGameId;
                           subReq.tLocation = new LocationPos();
                           subReq.sFilterTagId = "";

                           ZENTERIX.PcUserRecListReq req = new PcUserRecListReq();
                           req.iPage = 0;
                           req.tSubReq = subReq;

                           LogHelper.LogInfo($" getPcRecListByGame req begin");
                           BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                           tafReq.reqPack =  Wup.WupHelper.MakeupPacket(req, "mobileui", "getPcRecListByGame");
                           tafReq.OnCallRsp = (BelvaTra.Net.TafRsp obj) =>
                           {
                               // Only iSuccess == 0 is handled as success; otherwise a failure is
                               // logged and the list is left as it was.
                               if (obj.iSuccess == 0)
                               {
                                   ZENTERIX.PcUserRecListRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.PcUserRecListRsp>(obj.rspPack);
                                   if (rsp == null || rsp.tSubRsp == null)
                                   {
                                       LogHelper.LogInfo($" getPcRecListByGame rsp null || rsp.tSubRsp null");
                                       return;
                                   }
                                   LogHelper.LogInfo($" getPcRecListByGame req back");
                                   // The cache is cleared only after a non-null response arrives.
                                   // It is refilled with live-content items only; null items,
                                   // other content types and items MakeRecItem cannot build are
                                   // skipped.
                                   this.vLivingItemCache.Clear();
                                   foreach (var item in rsp.tSubRsp.vItems)
                                   {
                                       if (item != null && item.iContentType == (int)EContentType.EContentType_Live)
                                       {
                                           LivingItem newItem = this.MakeRecItem(item);
                                           if (newItem != null)
                                           {
                                               this.vLivingItemCache.Add(newItem);
                                            }
                                        }
                                   }
                                   // Rebuilds the visible list from the new cache through
                                   // Helper.InvokeOnUIAsync.
                                   ResetList();
                               }
                               else
                               {
                                   LogHelper.LogInfo($" getPcRecListByGame failed");
                               }

                           };
                           BelvaTra.Net.NetService.Instance.Req(tafReq);
                           // This report is sent only when a request was made; a throttled click
                           // sends the report above instead.
                           ZenterixReportHelper.CommonWelritoReport("click/related_live", "点击相关直播入口", "直播间", "播放器/相关直播");
                       }
                       catch { }

                   }));
        }

        /// <summary>
        /// Clears the visible list, then scrolls to the top and shows the first batch. If the cache
        /// is empty, the list stays empty and ActScrollToTop is not called. The clear and the
        /// refill run inside the action passed to Helper.InvokeOnUIAsync.
        /// </summary>
        private void ResetList()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    vLivingInfo.Clear();
                    if (this.vLivingItemCache == null || this.vLivingItemCache.Count <= 0)
                    {
                        return;
                    }
                    ActScrollToTop?.Invoke();
                    IncreaseList();
                });
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Tops the visible list up to iCurViewShowCount, for example after the batch size changes.
        /// Example: size 7, 3 shown, 10 cached: 4 items move and 6 stay cached. If 7 or more are
        /// shown, nothing moves.
        /// </summary>
        public void AdjustListShowCount()
        {
            try
            {
                if (this.vLivingItemCache == null || this.vLivingItemCache.Count <= 0)
                {
                    return;
                }

                if (this.vLivingInfo.Count >= iCurViewShowCount)
                {
                    return;
                }

                // Min keeps GetRange inside the cache when fewer items remain than are needed.
                int iGetCount = Math.Min(iCurViewShowCount - this.vLivingInfo.Count, this.vLivingItemCache.Count);
                List<LivingItem> listTemp = this.vLivingItemCache.GetRange(0, iGetCount);
                this.vLivingItemCache.RemoveRange(0, iGetCount);

                if (listTemp == null)
                {
                    return;
                }

                foreach (LivingItem item in listTemp)
                {
                    this.vLivingInfo.Add(item);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 点击递增
        /// </summary>
        public void IncreaseList()
        {
            // Appends the next batch without clearing. Example: size 7 and 10 cached: the first
            // call shows 7, the next adds the last 3, and a third call finds the cache empty and
            // returns.
            try
            {
                if (this.vLivingItemCache == null || this.vLivingItemCache.Count <= 0)
                {
                    return;
                }
                
                // Unlike AdjustListShowCount, the batch size ignores how many items are already
                // shown.
                int iGetCount = Math.Min(iCurViewShowCount, this.vLivingItemCache.Count);
                List<LivingItem> listTemp = this.vLivingItemCache.GetRange(0, iGetCount);
                this.vLivingItemCache.RemoveRange(0, iGetCount);

                if (listTemp == null)
                {
                    return;
                }

                foreach (LivingItem item in listTemp)
                {
                    this.vLivingInfo.Add(item);
                }
            }
            catch(Exception e)
            {

            }
        }

        DelegateCommand _switchLiveCmd = null;
        public DelegateCommand SwitchLiveCmd
        {
            get => _switchLiveCmd ??
                   (_switchLiveCmd = new DelegateCommand(obj =>
                   {
                       try
                       {
                           // Any parameter that is not a LivingItem is ignored.
                           var info = obj as LivingItem;
                           if (info == null)
                           {
                               return;
                           }

                           EnterWatch msgCall = new EnterWatch();
                           msgCall.bEnter = true;
                           msgCall.lPid = info.lPid;
                           msgCall.sNick = info.sNick;
                           msgCall.BusinessName = "[ToolVm]推荐列表";
                           // sContext carries the room-entry quality step value for the target
                           // pid.
                           msgCall.sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.CallEntryViewLive, msgCall.lPid, "", "live room switch live room");
                           // The switch is posted over the bus, and lCurPid is updated right after
                           // posting, without waiting for the room to change.
                           m_bus?.PostMsg(msgCall);
                           lCurPid = info.lPid;
                       }
                       catch
                       {

                       }
                   }));
        }
        /// <summary>
        /// Copies the display fields straight from the item, then takes the ids from the query
        /// string of sAction. A failed parse of one id leaves that field at its default; any other
        /// exception returns null, and the caller skips that item.
        /// </summary>
        private LivingItem MakeRecItem(ZENTERIX.UserRecItem v)
        {
            LivingItem r = null;
            try
            {
                r = new LivingItem();

                // 封面的URL
                r.sVideoCaptureUrl = v.sCoverUrl;

                // UI仅需要的 标题
                r.sLiveDesc = v.sTitle;

                // UI仅需要的 昵称
                r.sNick = v.sNickName;
                r.sAvatar = v.sAvatar;
                // 解析URL,得到频道ID；子频道ID；主播ID；游戏ID
                var act = _analysisActionString(v.sAction);
                // The id parsing and the popularity lookup below run only when sAction yielded at
                // least one key=value pair.
                if (act != null && act.Count != 0)
                {
                    if (act.ContainsKey("channelid"))
                    {
                        try
                        {
                            r.lChannelId = long.Parse(act["channelid"].ToString());
                        }
                        catch
                        {
                        }
                    }

                    if (act.ContainsKey("subid"))
                    {
                        try
                        {
                            r.lSubchannel = long.Parse(act["subid"].ToString());
                        }
                        catch
                        {
                        }
                    }

                    if (act.ContainsKey("liveuid"))
                    {
                        try
                        {
                            r.lPid = long.Parse(act["liveuid"].ToString());
                        }
                        catch
                        {
                        }
                    }

                    if (act.ContainsKey("gameid"))
                    {
                        try
                        {
                            r.iGameId = int.Parse(act["gameid"].ToString());
                        }
                        catch
                        {
                        }
                    }

                    // 获取人气值
                    if (v.vCornerMarks != null)
                    {
                        // Popularity is the text of the first corner mark at the top-left
                        // position; later top-left marks are ignored.
                        foreach (var j in v.vCornerMarks)
                        {
                            if (j.iPos == (int)EnumCornerMarkPosType.EnumCornerMarkPosType_Top_Left)
                            {
                                r.sPopularity = j.sText;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
            return r;
        }

        /// <summary>
        /// Parses the part after a single '?' into key/value pairs. Example:
        /// "a?channelid=5&amp;subid=6" gives {channelid:"5", subid:"6"}. An empty string, no '?',
        /// or more than one '?' gives an empty dictionary.
        /// </summary>
        private Dictionary<string, string> _analysisActionString(string sAction)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            try
            {
                if (string.IsNullOrEmpty(sAction))
                {
                    return ret;
                }
                if (!(sAction.Contains("?")))
                {
                    return ret;
                }
                char[] charSplitFirst = new char[1] { '?' };
                string[] arrTemp = sAction.Split(charSplitFirst);
                if (arrTemp == null || arrTemp.Length != 2)
                {
                    return ret;
                }
                char[] charSplit = new char[1] { '&' };
                string[] arrTuples = arrTemp[1].Split(charSplit);
                if (arrTuples == null || arrTuples.Length == 0)
                {
                    return ret;
                }
                charSplit = new char[1] { '=' };
                foreach (string item in arrTuples)
                {
                    if (item.Contains("="))
                    {
                        string[] tuple = item.Split(charSplit);
                        // Pairs without exactly one '=' are skipped, for example "k=v=w" or
                        // "flag".
                        if (tuple != null && tuple.Length == 2)
                        {
                            // A repeated key makes Add throw. The catch keeps the pairs added
                            // before it, so a partial dictionary is returned.
                            ret.Add(tuple[0], tuple[1]);
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            return ret;
        }


        /// <summary>
        /// Throttle state for LiveItemCmd: when the last request was sent and for which game.
        /// </summary>
        private long lLastReqTime = 0;
        private int iLastGameId = 0;
        #endregion
        
        public void ShowReportWnd()
        {
            try
            {
                // Not logged in: only the login prompt opens and the report window is not shown,
                // so the user has to trigger this again after logging in.
                if (FXService.Instance.bLogined == false)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                ReportWindow report = new ReportWindow();
                report.Owner = FXService.Instance.GetTopWnd();
                report.ShowReportWnd();
            }
            catch
            {

            }
        }


        #region Vod列表

        private MatchVodListControl ctrl;
        /// <summary>
        /// One control is created once and reused. It is added to parent when it has no parent, or
        /// moved when it sits in a different Grid. A parent that is not a Grid leaves it where it
        /// is.
        /// </summary>
        public void CreateVodListCtrl(Grid parent)
        {
            try
            {
                if (ctrl == null)
                {
                    ctrl = new MatchVodListControl();
                }

                if (ctrl.Parent == null)
                {
                    parent.Children.Add(ctrl);
                    return;
                }

                if (ctrl.Parent != parent && ctrl.Parent is Grid g)
                {
                    g.Children.Remove(ctrl);
                    parent.Children.Add(ctrl);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("Add VodListCtrl Fail:" + e.Message);
            }
        }

        private ObservableCollection<VodListItem> _vMatchVod = new ObservableCollection<VodListItem>();
        public ObservableCollection<VodListItem> vMatchVod
        {
            get => _vMatchVod;
            set => Set(() => vMatchVod, ref _vMatchVod, value);
        }

        /// <summary>
        /// Row of the VOD list. bSelected raises change notifications; lVid and the payment id are
        /// passed to PlayVod.
        /// </summary>
        public class VodListItem : ViewModelBase
        {
            private bool _bSelected;
            public bool bSelected
            {
                get => _bSelected;
                set => Set(() => bSelected, ref _bSelected, value);
            }

            private string _sMatchTitle = "";
            public string sMatchTitle
            {
                get => _sMatchTitle;
                set => Set(() => sMatchTitle, ref _sMatchTitle, value);
            }

            public long lVid { get; set; }

            public string sPaymentPackageId { get; set; } = "";

        }

        private string _sVodTitle = "";
        public string sVodTitle
        {
            get => _sVodTitle;
            set => Set(() => sVodTitle, ref _sVodTitle, value);
        }

        public void ShowVodListWnd(VelreNex.WelriVo.ShowVodList vodList)
        {
            try
            {
                // An empty or null list is ignored, and the other panels keep their state.
                if (vodList.vVodVideoInfoList == null || vodList.vVodVideoInfoList.Count == 0)
                {
                    return;
                }
                // Showing VOD list closes related-live and subscription panels.
                bLiveItemVisible = false;
                bSubsListVisible = false;

                sVodTitle = vodList.sTitle;

                SetVodList(vodList);
            }
            catch (Exception e)
            {

            }
        }

        private void SetVodList(VelreNex.WelriVo.ShowVodList vodList)
        {
            try
            {
                if (vodList.vVodVideoInfoList == null || vodList.vVodVideoInfoList.Count == 0)
                {
                    return;
                }
                // A new collection replaces vMatchVod as a whole instead of editing the old one,
                // so one property change covers all rows.
                var itemList = new ObservableCollection<VodListItem>();
                foreach (var info in vodList.vVodVideoInfoList)
                {
                    VodListItem item = new VodListItem();
                    item.sMatchTitle = info.sTitle;
                    item.lVid = info.lVid;
                    item.sPaymentPackageId = info.sPaymentId;
                    itemList.Add(item);
                }
                // Index 0 exists because of the count check above; the first VOD starts selected.
                itemList[0].bSelected = true;
                vMatchVod = itemList;
            }
            catch (Exception e)
            {

            }
        }


        internal void PlayVod(VodListItem item)
        {
            try
            {
                // Plays the row's vid with its payment package id and an empty third argument.
                PlayerVM.Instance.DoPlayMatchVideo(item.lVid, item.sPaymentPackageId, "");

            }
            catch (Exception e)
            {
            }
        }


        #endregion



        #region 全屏发言

        #region 全屏直播间 发言限制 提示框

        private bool _bShowFullScreenSpeakForbidTips = false;
        public bool bShowFullScreenSpeakForbidTips
        {
            get => _bShowFullScreenSpeakForbidTips;
            set => Set(() => bShowFullScreenSpeakForbidTips, ref _bShowFullScreenSpeakForbidTips, value);
        }

        /// <summary>
        /// Default text, replaced by whatever message ShowFullScreenSpeakForbidTips is given.
        /// </summary>
        private string _sFullScreenSpeakForbidTips = "你已被禁止发言！";
        public string sFullScreenSpeakForbidTips
        {
            get => _sFullScreenSpeakForbidTips;
            set => Set(() => sFullScreenSpeakForbidTips, ref _sFullScreenSpeakForbidTips, value);
        }

        #endregion

       

        private bool _bLogin = false;

        public bool bLogin
        {
            get => _bLogin;
            set
            {
                Set(() => bLogin, ref _bLogin, value);
            }
        }

        /// <summary>
        /// Returns true when a login prompt was started or the message was sent, and false when a
        /// tip was shown or an exception was logged. Only trimmed, non-empty text counts as a send;
        /// for example "   " shows the empty-message tip.
        /// </summary>
        public bool DoFullScreenSendMsg(string content)
        {
            bool isLogined = false;
            string toast = "";

            try
            {
                if (FXService.Instance.bLogined == false)
                {
                    // Starts login and returns true without sending, so the caller cannot tell
                    // this case apart from a sent message by the return value.
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    isLogined = true;
                    return isLogined;
                }
                string sNewPost = content.Trim();

                if (sNewPost.Length <= 0)
                {
                    toast = "不能发送空消息！";
                }
                else if (FXService.Instance.bLogined == false)
                {
                    toast = "还没有登录";
                }
                else if (!IsCanSpeakOfFrequently())
                {
                    toast = GetSpeakFrequentlyForbidText();
                }
                else
                {
                    // Returning true here means the request was queued; it does not mean the
                    // server accepted it.
                    InvokeSpeakContent(sNewPost);
                    isLogined = true;
                }

                if (!isLogined)
                {
                    ShowFullScreenSpeakForbidTips(true, toast);
                }

            }
            catch (Exception e)
            {
                LogHelper.LogError("Exception : " + e.Message);
            }

            return isLogined;
        }
        /// <summary>
        /// Sends to watchVM.lCurPid, not ToolVM's own lCurPid, with iBulletColor as the font
        /// colour. The reply goes to OnSendMessageFinish.
        /// </summary>
        public void InvokeSpeakContent(string sText)
        {
            try
            {
                ZENTERIX.SendMessageReq req = new ZENTERIX.SendMessageReq();
                req.tUserId = FXService.Instance.UserId(true);
                req.lPid = watchVM.lCurPid;
                req.sContent = sText;
                req.tBulletFormat = new ZENTERIX.BulletFormat() { iFontColor = iBulletColor };
                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "sendMessage");
                tafReq.OnCallRsp = OnSendMessageFinish;
                tafReq.eReqMode = BelvaTra.Net.ReqMode.Normal_Req;
                BelvaTra.Net.NetService.Instance.Req(tafReq);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only the first match among nobind, server toast and notice is handled. A notice is
        /// passed to the chat plugin keyed by its type name and reported with send_location 1. A
        /// response that cannot be parsed throws, and the exception is swallowed.
        /// </summary>
        private void OnSendMessageFinish(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                ZENTERIX.SendMessageRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.SendMessageRsp>(obj.rspPack);
                if (rsp.iStatus == (int)SendMessageStatus.nobind)
                {
                    ShowFullScreenSpeakForbidTips(true, "发言需要绑定手机哦~");
                }
                else if (!string.IsNullOrEmpty(rsp.sToast))
                {
                    ShowFullScreenSpeakForbidTips(true, rsp.sToast);
                }
                else if (rsp.tNotice != null)
                {
                    Dictionary<string, object> dictInfo = new Dictionary<string, object>();
                    dictInfo.Add(rsp.tNotice.GetType().ToString(), rsp.tNotice);
                    m_ChatPlugin?.SetBusData(dictInfo);

                    List<Tuple<string, string>> reportDic = new List<Tuple<string, string>>();
                    reportDic?.Add(new Tuple<string, string>("ayyuid", watchVM.lCurPid.ToString()));
                    reportDic?.Add(new Tuple<string, string>("gameId", watchVM.iCurGameId.ToString()));
                    reportDic?.Add(new Tuple<string, string>("send_location", "1"));
                    WelriTo.ReportEventWithPropParam("click/zhibo/sendwords", "用户公屏输入框发送", reportDic, "直播间");
                }
                LogHelper.LogInfo($"send msg finish code:{obj.retCode}");
            }
            catch
            {

            }
        }

        /// <summary>
        /// 显示全屏模式下 
        /// </summary>
        public void ShowFullScreenSpeakForbidTips(bool show, string msg = "")
        {
            // A tip is shown only when show is true and msg is non-empty; any other call hides it.
            // Restarting the timer means the 5 s count starts again from the latest tip.
            try
            {
                if (show && msg.Length > 0)
                {
                    bShowFullScreenSpeakForbidTips = true;
                    sFullScreenSpeakForbidTips = msg;
                    if (_fullScreenSpeakForbidTipsTimer.Enabled)
                    {
                        _fullScreenSpeakForbidTipsTimer.Stop();
                    }
                    _fullScreenSpeakForbidTipsTimer.Start();
                }
                else
                {
                    _fullScreenSpeakForbidTipsTimer.Stop();
                    bShowFullScreenSpeakForbidTips = false;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("Exception : " + e.Message);
            }
        }

        private void FullScreenSpeakForbidTipsTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Runs from the timer's Elapsed event and hides the tip.
                ShowFullScreenSpeakForbidTips(false, "");
            }
            catch (Exception exp)
            {
                LogHelper.LogError("Exception : " + exp.Message);
            }
        }

        System.Timers.Timer _fullScreenSpeakForbidTipsTimer;

        public string GetSpeakFrequentlyForbidText()
        {
            // Remaining ban seconds, rounded down after adding 1. Example: BAN_SPEAK_TIME 20 and
            // CurBanTime 7.3 give 13.7, cast to 13.
            int iBanTime = (int)(BAN_SPEAK_TIME - CurBanTime + 1);
            return "说得太快啦，休息" + iBanTime + "秒吧~";
        }
        #endregion



        #region 限制发言规则

        /// <summary>
        /// Lifts a ban and clears every counter; BanTimeTimer_Tick calls it once the ban time is
        /// over.
        /// </summary>
        void ResetSpeakInfo()
        {
            bCanSpeak = true;
            CurSpeakTimes = 0;
            CurBanTime = 0;
            CurTimeAfterLastSpeak = 0;
        }

        /// <summary>
        /// Counts sends that come less than TWO_TIMES_SPEAK seconds apart. The send that reaches
        /// MAX_SPEAK_TIMES is still allowed but starts the ban. Example with the defaults: six
        /// sends within 6 s of each other all pass, the sixth starts a 20 s ban, and a seventh
        /// returns false. The counters start at 0, so the very first send counts as 1.
        /// </summary>
        public bool IsCanSpeakOfFrequently()
        {
            try
            {
                if (!bCanSpeak)
                {
                    return false;
                }

                CheckUpdateTimeLimitSetting();

                // A gap of at least 6 s starts the count again at 1 for this send.
                if (CurTimeAfterLastSpeak >= TWO_TIMES_SPEAK)
                {
                    CurSpeakTimes = 1;
                }
                else
                {
                    CurSpeakTimes++;
                    if (CurSpeakTimes >= MAX_SPEAK_TIMES)
                    {
                        bCanSpeak = false;
                        CurBanTime = 0;
                        BanTimeTimer?.Start();
                    }
                }

                // The gap is measured from this send; the timer stops by itself once the gap
                // passes TWO_TIMES_SPEAK.
                CurTimeAfterLastSpeak = 0;
                AfterLastSpeakTimer?.Start();

                return true;

            }
            catch
            {

            }
            // Reached only when an exception was caught; the send is then refused.
            return false;
        }

        /// <summary>
        /// The _NORMAL values are the source; CheckUpdateTimeLimitSetting copies them into the
        /// active fields on every check, so changes to the active fields alone last only until the
        /// next check.
        /// </summary>
        private float TWO_TIMES_SPEAK_NORMAL = 6;
        private float BAN_SPEAK_TIME_NORMAL = 20;
        private int MAX_SPEAK_TIMES_NORMAL = 6;
        private float TWO_TIMES_SPEAK = 6;
        private float BAN_SPEAK_TIME = 20;
        private int MAX_SPEAK_TIMES = 6;

        void CheckUpdateTimeLimitSetting()
        {
            try
            {
                TWO_TIMES_SPEAK = TWO_TIMES_SPEAK_NORMAL;
                BAN_SPEAK_TIME = BAN_SPEAK_TIME_NORMAL;
                MAX_SPEAK_TIMES = MAX_SPEAK_TIMES_NORMAL;
            }
            catch
            {

            }
        }

        private bool bCanSpeak = true;
        private int CurSpeakTimes;
        private float CurBanTime;
        private float CurTimeAfterLastSpeak;
        private System.Timers.Timer AfterLastSpeakTimer;
        private System.Timers.Timer BanTimeTimer;
        /// <summary>
        /// Raised with null when a BeginLiving message arrives on the bus.
        /// </summary>
        public System.Action<object> ResetSpeakEvent;

        private void BanTimeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // About 20 s with the default, the counter passes BAN_SPEAK_TIME after roughly 201
                // ticks of 0.1.
                CurBanTime += 0.1f;
                if (CurBanTime > BAN_SPEAK_TIME)
                {
                    // Ends the ban and also clears the send count, so the next send starts
                    // counting again.
                    ResetSpeakInfo();
                    BanTimeTimer.Stop();
                }
            }
            catch
            {


            }
        }

        private void AfterLastSpeakTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stops once the gap exceeds TWO_TIMES_SPEAK, so the value stays just above 6 and
                // the next send sees a gap large enough to restart the count.
                CurTimeAfterLastSpeak += 0.1f;
                if (CurTimeAfterLastSpeak > TWO_TIMES_SPEAK)
                {
                    AfterLastSpeakTimer.Stop();
                }
            }
            catch
            {


            }
        }




        #endregion


        #region ToolBar

        bool _bShowAdv = false;
        public bool bShowAdv
        {
            get
            {
                return _bShowAdv;
            }
            set
            {
                Set(() => bShowAdv, ref _bShowAdv, value);
            }
        }
        #endregion



        /// <summary>
        /// Loaded in the constructor. OnSendMessageFinish passes the server's send notice to it
        /// through SetBusData.
        /// </summary>
        private IModulePlugin m_ChatPlugin;

        /// <summary>
        /// Used as iFontColor in every SendMessageReq built by InvokeSpeakContent.
        /// </summary>
        public int iBulletColor = 0xffffff;
    }

}
