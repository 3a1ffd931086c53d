using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using GalaSoft.MvvmLight.Command;
using VelreNex.SolvoVo;
using Wup;
using Zenterix.LivesPage.Model;

namespace Zenterix.LivesPage.ViewModel
{
    /// <summary>
    /// The live list page: EnterLives asks the server for the game's recommended list
    /// (mobileui.getRecListByGame) and the reply fills the banners, the filter tags and the cards.
    /// </summary>
    public class LivesVM : ViewModelBase
    {
        public static LivesVM Instance { get; } = new LivesVM();

        public enum DataMode
        {
            DATA_LOADING,
            DATA_SUCCEED,
            DATA_EMPTY,
            DATA_FAILED,
        }

        private DataMode _eDataMode = DataMode.DATA_LOADING;
        public DataMode eDataMode
        {
            get { return _eDataMode; }
            set { Set("eDataMode", ref _eDataMode, value); }
        }

        private int _iGameId;
        public int iGameId
        {
            get { return _iGameId; }
            set { Set("iGameId", ref _iGameId, value); }
        }

        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { Set("sGameName", ref _sGameName, value); }
        }

        private ObservableCollection<LivingItem> _vLives = new ObservableCollection<LivingItem>();
        public ObservableCollection<LivingItem> vLives
        {
            get { return _vLives; }
            set { Set("vLives", ref _vLives, value); }
        }

        private ObservableCollection<GameBannerItem> _vBanners = new ObservableCollection<GameBannerItem>();
        public ObservableCollection<GameBannerItem> vBanners
        {
            get { return _vBanners; }
            set { Set("vBanners", ref _vBanners, value); }
        }

        private ObservableCollection<LiveTagItem> _vFirstTags = new ObservableCollection<LiveTagItem>();
        public ObservableCollection<LiveTagItem> vFirstTags
        {
            get { return _vFirstTags; }
            set { Set("vFirstTags", ref _vFirstTags, value); }
        }

        private string _SelTagId = "";
        public string SelTagId
        {
            get { return _SelTagId; }
            set { Set("SelTagId", ref _SelTagId, value); }
        }

        private double _CardWidth = 245;
        public double CardWidth
        {
            get { return _CardWidth; }
            set { Set("CardWidth", ref _CardWidth, value); }
        }

        private double _CardHeight = 204;
        public double CardHeight
        {
            get { return _CardHeight; }
            set { Set("CardHeight", ref _CardHeight, value); }
        }

        private bool _IsShowGameCardSize;
        public bool IsShowGameCardSize
        {
            get { return _IsShowGameCardSize; }
            set { Set("IsShowGameCardSize", ref _IsShowGameCardSize, value); }
        }

        public bool m_bUIVisible { get; set; }
        public bool bAccompanyTag { get; set; }
        public bool bRefreshing { get; set; }
        public string sReportCurTagName { get; set; } = "";
        public string sCurTagId { get; set; } = "";
        public int iCurrentPage { get; set; }
        public int iOnePageShowCount { get; set; } = 10;
        public int ListRequestId { get; private set; }
        public int _lastEnterId { get; private set; }
        public Dictionary<int, string> gameNameDict { get; } = new Dictionary<int, string>();
        public List<byte> ReqContext { get; set; } = new List<byte>();

        public Action ActScrollToHome { get; set; }
        public Action ActCheckLoadGuruListView { get; set; }
        public Action ActPrepareToReportShow { get; set; }
        public Action initializePagination { get; set; }
        public Action<ObservableCollection<GameBannerItem>> ActUpdateBannerItems { get; set; }
        public Action<string> downloadCallback { get; set; }

        public ICommand RefreshCmd { get; }

        /// <summary>Cards of the last reply not shown yet; they move into vLives a screen at a time.</summary>
        private List<LivingItem> _vPending = new List<LivingItem>();
        private int _iReqSeq;
        private long _lLastReqTicks;

        private LivesVM()
        {
            RefreshCmd = new RelayCommand(() => ReqLivingItem(iGameId, iCurrentPage, sCurTagId, true));
        }

        public void SetData(Dictionary<string, object> cfg)
        {
            if (cfg == null)
                return;
            if (cfg.TryGetValue(typeof(EnterLives).ToString(), out var obj) && obj is EnterLives enter)
            {
                _lastEnterId = enter.iGameId;
                gameNameDict[enter.iGameId] = enter.sGameName;
                sGameName = enter.sGameName;
                // Another game starts from its first page with its own tags and banners.
                if (enter.iGameId != iGameId || vLives.Count == 0)
                {
                    ResetAllItems();
                    ReqLivingItem(enter.iGameId, 0, "", true);
                }
                LivesReportEventWithPropParam();
            }
        }

        public void ResetAllItems()
        {
            vFirstTags = new ObservableCollection<LiveTagItem>();
            vBanners = new ObservableCollection<GameBannerItem>();
            vLives = new ObservableCollection<LivingItem>();
            _vPending = new List<LivingItem>();
            ReqContext = new List<byte>();
            SelTagId = "";
            sCurTagId = "";
            bAccompanyTag = false;
        }

        /// <summary>
        /// The same game, page and tag asked again within 30 seconds is skipped unless bForce.
        /// </summary>
        public void ReqLivingItem(int gameid, int page, string tag, bool bForce = false)
        {
            try
            {
                if (!bForce && iGameId == gameid && iCurrentPage == page && sCurTagId == tag
                    && DateTime.Now.Ticks - _lLastReqTicks < TimeSpan.FromSeconds(30).Ticks)
                    return;

                _lLastReqTicks = DateTime.Now.Ticks;
                iGameId = gameid;
                iCurrentPage = page;
                sCurTagId = tag ?? "";
                // A new page or tag starts a new list, so the paging context is not sent.
                if (page == 0)
                    ReqContext = new List<byte>();

                var req = new ZENTERIX.UserRecListReq();
                req.tId = FXService.Instance.UserId(true);
                req.vContext = ReqContext;
                req.iContentType = 0;
                req.iGameId = gameid;
                req.tLocation = new ZENTERIX.LocationPos();
                req.sFilterTagId = sCurTagId;

                int seq = Interlocked.Increment(ref _iReqSeq);
                ListRequestId = seq;
                eDataMode = DataMode.DATA_LOADING;
                bRefreshing = true;
                NetService.Instance.Req(new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "mobileui", "getRecListByGame"),
                    OnCallRsp = OnListRsp,
                    reqContext = seq
                });
                ActScrollToHome?.Invoke();
            }
            catch (Exception e)
            {
                LogHelper.LogError("ReqLivingItem: " + e.Message);
            }
        }

        /// <summary>
        /// Only the answer to the newest request changes the page.
        /// </summary>
        private void OnListRsp(TafRsp obj)
        {
            try
            {
                if (!(obj?.reqContext is int seq) || seq != ListRequestId)
                    return;
                bRefreshing = false;
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"getRecListByGame failed, iSuccess:{obj.iSuccess}");
                    eDataMode = DataMode.DATA_FAILED;
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.UserRecListRsp>(obj.rspPack);
                if (rsp == null)
                {
                    eDataMode = DataMode.DATA_FAILED;
                    return;
                }
                if (rsp.vContext != null)
                    ReqContext = rsp.vContext;

                var vItems = new List<LivingItem>();
                if (rsp.vItems != null)
                {
                    foreach (var item in rsp.vItems)
                    {
                        if (item == null)
                            continue;
                        var live = new LivingItem()
                        {
                            sNick = item.sNickName,
                            sLiveDesc = (item.sTitle ?? "").Replace("\r\n", " ").Replace("\n", " "),
                            sCoverUrl = item.sCoverUrl,
                            sAvatarUrl = item.sAvatar,
                            iIndexPos = vItems.Count,
                        };
                        var args = ParseAction(item.sAction);
                        long.TryParse(args.GetValueOrDefault("liveuid"), out long lPid);
                        long.TryParse(args.GetValueOrDefault("channelid"), out long lChannel);
                        long.TryParse(args.GetValueOrDefault("subid"), out long lSub);
                        live.lPid = lPid;
                        live.lChannelId = lChannel;
                        live.lSubchannel = lSub;
                        vItems.Add(live);
                    }
                }

                // Banners and tags come with the first page of a game and stay until it changes.
                if (vBanners.Count == 0 && rsp.vBanners != null && rsp.vBanners.Count > 0)
                {
                    var vB = new ObservableCollection<GameBannerItem>();
                    foreach (var banner in rsp.vBanners)
                        vB.Add(new GameBannerItem() { iIndex = vB.Count, Item = banner });
                    vBanners = vB;
                    ActUpdateBannerItems?.Invoke(vBanners);
                }
                if (vFirstTags.Count == 0 && rsp.vChildFilterTags != null && rsp.vChildFilterTags.Count > 0)
                {
                    var vT = new ObservableCollection<LiveTagItem>();
                    foreach (var tag in rsp.vChildFilterTags)
                    {
                        vT.Add(new LiveTagItem()
                        {
                            TagId = tag.sId,
                            TagName = tag.sName,
                            TagShowName = tag.sName,
                            vFilterTag = new List<byte>(tag.RespToBytes()),
                        });
                    }
                    vFirstTags = vT;
                    SelTagId = string.IsNullOrEmpty(rsp.sDefaultTagId) ? vT[0].TagId : rsp.sDefaultTagId;
                }

                _vPending = new List<LivingItem>(vItems);
                vLives = new ObservableCollection<LivingItem>();
                AdjustListShowCount();
                eDataMode = vItems.Count > 0 ? DataMode.DATA_SUCCEED : DataMode.DATA_EMPTY;
                // A new game or tag starts the page bar again at its first page.
                if (iCurrentPage == 0)
                    initializePagination?.Invoke();
                ActPrepareToReportShow?.Invoke();
            }
            catch (Exception e)
            {
                LogHelper.LogError("OnListRsp: " + e.Message);
                eDataMode = DataMode.DATA_FAILED;
            }
        }

        /// <summary>
        /// The item's action is a query string such as "...?liveuid=1&channelid=2&subid=3".
        /// </summary>
        private static Dictionary<string, string> ParseAction(string sAction)
        {
            var dict = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(sAction))
                return dict;
            int q = sAction.IndexOf('?');
            foreach (var pair in sAction.Substring(q + 1).Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    dict[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
            return dict;
        }

        /// <summary>Fills vLives up to one screen from the pending cards.</summary>
        public void AdjustListShowCount()
        {
            MovePending(iOnePageShowCount - vLives.Count);
        }

        /// <summary>Shows one more screen of the pending cards, when the list is scrolled to its end.</summary>
        public void InscreaseLiving()
        {
            MovePending(iOnePageShowCount);
        }

        private void MovePending(int count)
        {
            try
            {
                count = Math.Min(count, _vPending.Count);
                if (count <= 0)
                    return;
                var vTemp = _vPending.GetRange(0, count);
                _vPending.RemoveRange(0, count);
                foreach (var item in vTemp)
                    vLives.Add(item);
            }
            catch (Exception e)
            {
                LogHelper.LogError("MovePending: " + e.Message);
            }
        }

        public void SwitchToPage(int page)
        {
            ReqLivingItem(iGameId, page, sCurTagId);
        }

        public void ChangeSelectedTag(string tagId, int tagType, string tagShowName)
        {
            SelTagId = tagId;
            sReportCurTagName = tagShowName;
        }

        public void OnEntryScrollOffsetChange(object viewer)
        {
        }

        public void LivesReportEventWithPropParam()
        {
            WelriTo.ReportEventWithPropParam("pageview/page", "", null, sGameName, "");
        }
    }
}
