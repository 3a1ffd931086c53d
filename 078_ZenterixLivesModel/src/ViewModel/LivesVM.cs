/*
 * Drives a paged list of live items for one game and tag. ReqLivingItem sends a list request and
 * records its id. OnCallBackListReqAsync accepts only the reply to that latest request, parses it
 * on a new thread, and fills the banners, the first-level tags and a pending buffer of items.
 * vLives is filled from the buffer a page at a time: AdjustListShowCount runs on the UI
 * dispatcher, then InscreaseLiving runs on each further call. The parsed reply is kept in
 * GameListRsp for ChangeSelectedTag, and its context bytes go into the next request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using BelvaTra.Dispatcher;
using Zenterix.LivesModel.Model;
using Zenterix.MsgBus;
using BelvaTra.UILibrary.Helper;
using Wup;
using BelvaTra.Net;
using System.Linq;

namespace Zenterix.LivesModel.ViewModel
{
    /// <summary>
    /// One shared instance, reached through VM; the private constructor stops other code from
    /// creating a second one, so every view works on the same state.
    /// </summary>
    class LivesVM : ViewModelBase
    {
        private static LivesVM _vm = new LivesVM();

        internal static LivesVM VM
        {
            get { return _vm; }
        }

        /// <summary>
        /// Set by the view; RefreshBanner passes it the banner collection, but only when that
        /// collection is non-empty.
        /// </summary>
        public Action<ObservableCollection<GameBannerItem>> ActUpdateBannerItems { get; set; }

        private int _iViewIndicator = (int)ViewIndicator.IND_DATA;
        public int iViewIndicator
        {
            get => _iViewIndicator;
            set
            {
                _iViewIndicator = value;
                RaisePropertyChanged("iViewIndicator");
            }
        }

        private string _sGameName = "全部直播";
        public string sGameName
        {
            get => _sGameName;
            set
            {
                _sGameName = value;
                RaisePropertyChanged("sGameName");
            }
        }

        private int _iGameId = 0;
        public int iGameId
        {
            get => _iGameId;
            set
            {
                _iGameId = value;
                RaisePropertyChanged("iGameId");
            }
        }

        /// <summary>
        /// Set from each accepted reply to the reply's iMaxPage plus one.
        /// </summary>
        private int _iMaxPageCount = 0;
        public int iMaxPageCount
        {
            get => _iMaxPageCount;
            set
            {
                _iMaxPageCount = value;
                RaisePropertyChanged("iMaxPageCount");
            }
        }

        /// <summary>
        /// Becomes true once the pending buffer has been emptied into vLives.
        /// </summary>
        private bool _bShowPageCtrl = false;
        public bool bShowPageCtrl
        {
            get { return _bShowPageCtrl; }
            set { Set("bShowPageCtrl", ref _bShowPageCtrl, value); }
        }

        private ObservableCollection<GameBannerItem> _vBanners = new ObservableCollection<GameBannerItem>();
        public ObservableCollection<GameBannerItem> vBanners
        {
            get { return this._vBanners; }
            set
            {
                this._vBanners = value;
                this.RaisePropertyChanged("vBanners");
            }
        }

        /// <summary>
        /// Invoked after every request that is actually sent.
        /// </summary>
        public Action ActScrollToHome { get; set; }
        public Action ActCheckLoadGuruListView { get; set; }

        private ObservableCollection<LivingItem> _vLives = new ObservableCollection<LivingItem>();
        public ObservableCollection<LivingItem> vLives
        {
            get { return this._vLives; }
            set
            {
                Set("vLives", ref this._vLives, value);
            }
        }
        /// <summary>
        /// Together with iGameId, these two form the key that the 30-second repeat check in
        /// ReqLivingItem compares.
        /// </summary>
        public int iCurrentPage { get; set; } = 0;
        /// <summary>
        /// Sent as the request's vContext and replaced by the reply's vContext, so each request
        /// carries the context returned by the previous one.
        /// </summary>
        public List<byte> ReqContext { get; set; } = new List<byte>();
        public string sCurTagId { get; set; } = "";
        /// <summary>
        /// Page size used by both AdjustListShowCount and InscreaseLiving.
        /// </summary>
        public int iOnePageShowCount = 10;
        /// <summary>
        /// Items from the latest reply that are not yet in vLives; it is null between receiving a
        /// reply and the dispatcher handing over the newly parsed list.
        /// </summary>
        private List<LivingItem> vInscreaseLivingItem = null;
        /// <summary>
        /// Id of the most recent request; a reply carrying any other id is dropped.
        /// </summary>
        private int iLastReqId = 0;
        private Int64 lTagLastTime = 0;
        /// <summary>
        /// Null means no reply has been accepted yet; the loading and failed indicators from a
        /// missing packet are shown only in that state.
        /// </summary>
        private ZENTERIX.UserRecListRsp GameListRsp = null;

        private LivesVM()
        {
        }

        /// <summary>
        /// Keeps the current game and tag, so asking for the current page again within 30 seconds
        /// sends nothing.
        /// </summary>
        public void SwitchToPage(int page)
        {
            this.ReqLivingItem(this.iGameId, page, this.sCurTagId);
        }

        /// <summary>
        /// Clearing GameListRsp, the banners and the tags makes the next reply rebuild them all and
        /// show the loading indicator. iGameId, iCurrentPage and the last request time are kept, so
        /// a same-game, same-page request with an empty tag within 30 seconds is still skipped
        /// unless bForce is set.
        /// </summary>
        public void ResetAllItems()
        {
            this.vFirstTags = new ObservableCollection<LiveTagItem>();
            this.vBanners = new ObservableCollection<GameBannerItem>();
            this.vLives = new ObservableCollection<LivingItem>();
            GameListRsp = null;
            ReqContext = new List<byte>();
            SelTagId = "";
            sCurTagId = "";
            bShowPageCtrl = false;
            iMaxPageCount = 0;
            this.bAccompanyTag = false;
        }

        public void ReqLivingItem(int gameid, int page, string tag, bool bForce = false)
        {

            try
            {
                // Example: game 3, page 1, tag "" is requested, then requested again 10 seconds
                // later, so it returns here; after 31 seconds, or with bForce true, it is sent
                // again.
                if (this.iCurrentPage == page && this.sCurTagId == tag && !bForce && this.iGameId == gameid)
                {
                    if (DateTime.Now.Ticks - this.lTagLastTime < TimeSpan.FromSeconds(30).Ticks)
                        return;
                }

                // Once a reply is shown, later requests keep the old list visible instead of
                // switching to the loading state.
                if (this.GameListRsp == null)
                {
                    iViewIndicator = (int)ViewIndicator.IND_LOADING;
                }
                // Recorded before sending, so an identical call made while this request is pending
                // is caught by the check above.
                this.lTagLastTime = DateTime.Now.Ticks;
                this.iGameId = gameid;
                this.iCurrentPage = page;
                this.sCurTagId = tag;
                ZENTERIX.UserRecListReq req = new ZENTERIX.UserRecListReq();
                req.tId = CenterInfo.Instance.UserId(false);

                req.vContext = this.ReqContext;
                req.iContentType = 0;
                req.iGameId = gameid;
                req.tLocation = new ZENTERIX.LocationPos();
                req.sFilterTagId = tag;

                ZENTERIX.PcUserRecListReq vpcReq = new ZENTERIX.PcUserRecListReq();
                vpcReq.iPage = page;
                vpcReq.tSubReq = req;

                TafReq treq = new TafReq();
                // Wraps the request for the "mobileui" service's "getPcRecListByGame" function.
                treq.Pack = WupHelper.MakeupPacket(vpcReq, "mobileui", "getPcRecListByGame");
                treq.ActOnCall = OnCallBackListReqAsync;
                treq.eReqMode = ReqMode.WUP_CACHE;
                // Overwrites the previous id, so a slower reply to an earlier request is ignored
                // once it arrives.
                this.iLastReqId = NetImpl.Req(treq);
                this.ActScrollToHome?.Invoke();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tops vLives up to one page from the pending buffer. Example: vLives holds 3, the page
        /// size is 10 and 25 are pending, so 7 move over, 18 stay pending and bShowPageCtrl becomes
        /// false.
        /// </summary>
        public void AdjustListShowCount()
        {
            try
            {
                if (this.vInscreaseLivingItem == null || this.vInscreaseLivingItem.Count <= 0)
                    return;
                // If vLives already holds a page or more, nothing moves and bShowPageCtrl is left
                // unchanged.
                if (this.vLives.Count >= this.iOnePageShowCount)
                    return;
                int icount = Math.Min((this.iOnePageShowCount - this.vLives.Count), this.vInscreaseLivingItem.Count);
                List<LivingItem> vTemp = this.vInscreaseLivingItem.GetRange(0, icount);
                this.vInscreaseLivingItem.RemoveRange(0, icount);

                if (vTemp == null)
                    return;

                foreach (LivingItem item in vTemp)
                {
                    this.vLives.Add(item);
                }

                this.bShowPageCtrl = this.vInscreaseLivingItem.Count <= 0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends up to one more page from the buffer. Example: with 18 pending, one call adds 10
        /// and the next adds the last 8, which sets bShowPageCtrl to true.
        /// </summary>
        internal void InscreaseLiving()
        {
            try
            {
                if (this.vInscreaseLivingItem == null || this.vInscreaseLivingItem.Count <= 0)
                    return;
                int icount = Math.Min(this.iOnePageShowCount, this.vInscreaseLivingItem.Count);
                List<LivingItem> vTemp = this.vInscreaseLivingItem.GetRange(0, icount);
                this.vInscreaseLivingItem.RemoveRange(0, icount);

                if (vTemp == null)
                    return;

                foreach (LivingItem item in vTemp)
                {
                    this.vLives.Add(item);
                }

                this.bShowPageCtrl = this.vInscreaseLivingItem.Count <= 0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs as the network callback. Id and packet checks happen here; decoding and list
        /// building happen on a new thread.
        /// </summary>
        private void OnCallBackListReqAsync(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                if (reqid != this.iLastReqId)
                    return;
                // A missing packet shows the failed state only if nothing has been shown yet;
                // otherwise the old list stays.
                if (pack == null)
                {
                    if (this.GameListRsp == null)
                        this.iViewIndicator = (int)ViewIndicator.IND_NETFAILED;
                    return;
                }
                // Clears the old buffer at once, so InscreaseLiving called during parsing adds
                // nothing from the previous reply.
                this.vInscreaseLivingItem = null;
                Thread t = new Thread(new ThreadStart(() =>
                {
                    ZENTERIX.PcUserRecListRsp vpc = pack.PacketToResp<ZENTERIX.PcUserRecListRsp>();
                    // A reply that does not decode, or has no sub-response, shows the failed state
                    // even when earlier data is on screen.
                    if (vpc == null || vpc.tSubRsp == null)
                    {
                        if (vpc == null || vpc.tSubRsp == null)
                        {
                            this.iViewIndicator = (int)ViewIndicator.IND_NETFAILED;
                            return;
                        }
                    }
                    GameListRsp = vpc.tSubRsp;
                    // Example: iMaxPage 4 gives iMaxPageCount 5.
                    iMaxPageCount = vpc.iMaxPage + 1;
                    ReqContext = vpc.tSubRsp.vContext;

                    List<LivingItem> vTemp = HandleLivingItem(vpc.tSubRsp);

                    int btanners = 0;
                    ObservableCollection<GameBannerItem> vB = null;
                    // Banners are built only while none are held; otherwise the existing count
                    // decides between the data and no-data states below.
                    if (this.vBanners == null || this.vBanners.Count <= 0)
                    {
                        vB = HandleGamePageBanner(vpc.tSubRsp);
                        btanners = vB.Count;
                    }
                    else
                        btanners = this.vBanners.Count;

                    // With no live items, the view shows data if any banners exist and no-data if
                    // not, and vLives is replaced by an empty collection.
                    if (vTemp == null || vTemp.Count <= 0)
                    {
                        if (btanners > 0)
                        {
                            this.iViewIndicator = (int)ViewIndicator.IND_DATA;
                            if (vB != null && vB.Count > 0)
                            {
                                this.vBanners = vB;
                                this.RefreshBanner();
                            }
                        }
                        else
                        {
                            this.iViewIndicator = (int)ViewIndicator.IND_NODATA;
                        }

                        this.vLives = new ObservableCollection<LivingItem>();
                        return;
                    }

                    ObservableCollection<LiveTagItem> vT = null;
                    // Tags are built only the first time. The first tag becomes both current and
                    // selected without a new request being sent.
                    if (vFirstTags == null || vFirstTags.Count <= 0)
                    {
                        vT = HandleGamePageTags(vpc.tSubRsp);
                        if (vT != null && vT.Count > 0)
                        {
                            this.sCurTagId = vT[0].TagId;
                            this.SelTagId = vT[0].TagId;
                        }
                    }

                    try
                    {
                        this.iViewIndicator = (int)ViewIndicator.IND_DATA;
                        if (vT != null)
                            vFirstTags = vT;
                        if (vB != null && vB.Count > 0)
                        {
                            this.vBanners = vB;
                            this.RefreshBanner();
                        }
                        // The buffer swap and first fill run on the UI thread. bShowPageCtrl is
                        // set false here because vTemp is non-empty, and AdjustListShowCount then
                        // sets its final value.
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                bShowPageCtrl = vTemp.Count <= 0;
                                this.vLives.Clear();
                                this.vInscreaseLivingItem = vTemp;
                                AdjustListShowCount();
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                    catch (Exception)
                    {
                    }
                }));
                t.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing on an empty collection, so a view is never handed zero banners.
        /// </summary>
        public void RefreshBanner()
        {
            if (this.vBanners.Count == 0)
                return;
            this.ActUpdateBannerItems?.Invoke(vBanners);
        }

        /// <summary>
        /// Never returns null. Each banner's iIndex is its position in the reply, counting from 0.
        /// </summary>
        private ObservableCollection<GameBannerItem> HandleGamePageBanner(ZENTERIX.UserRecListRsp rsp)
        {
            ObservableCollection<GameBannerItem> vB = new ObservableCollection<GameBannerItem>();
            try
            {
                if (rsp == null || rsp.vBanners == null)
                    return vB;
                int index = 0;
                foreach (ZENTERIX.BannerItem item in rsp.vBanners)
                {
                    GameBannerItem gamebanner = new GameBannerItem();
                    gamebanner.Item = item;
                    gamebanner.iIndex = index;
                    vB.Add(gamebanner);
                    index++;
                }
            }
            catch (Exception)
            {
            }
            return vB;
        }

        /// <summary>
        /// Parses the query part of an action string into a dictionary. Example:
        /// "x?channelid=5&amp;subid=7" gives {channelid: "5", subid: "7"}. Null, empty or '?'-free
        /// input gives an empty dictionary.
        /// </summary>
        Dictionary<string, string> _analysisActionString(string sAction)
        {
            Dictionary<string, string> vRetDict = new Dictionary<string, string>();
            try
            {
                if (sAction == null || sAction.Length == 0)
                    return vRetDict;
                if (!sAction.Contains("?"))
                    return vRetDict;
                char cMain = '?';
                string[] strArrayMain = sAction.Split(cMain);
                // Exactly one '?' is required; "a?b?c" splits into three parts and yields an empty
                // result.
                if (strArrayMain == null || strArrayMain.Length != 2)
                    return vRetDict;
                cMain = '&';
                string[] strParts = strArrayMain[1].Split(cMain);
                if (strParts == null || strParts.Length <= 0)
                    return vRetDict;
                cMain = '=';
                foreach (string item in strParts)
                {
                    if (item.Contains("="))
                    {
                        string[] strAnalysis = item.Split(cMain);
                        // Pairs such as "a=b=c" split into three parts and are skipped, as are
                        // parts with no '='.
                        if (strAnalysis != null && strAnalysis.Length == 2)
                        {
                            // A repeated key makes Add throw; the catch below then returns only
                            // the pairs added before it.
                            vRetDict.Add(strAnalysis[0], strAnalysis[1]);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return vRetDict;
        }

        /// <summary>
        /// Returns null, not an empty list, when no item qualifies, and the caller treats that as
        /// no data. Only items whose content type is 1 are used.
        /// </summary>
        private List<LivingItem> HandleLivingItem(ZENTERIX.UserRecListRsp rsp)
        {
            List<LivingItem> vLives = null;
            try
            {
                int irect = 200;
                foreach (ZENTERIX.UserRecItem item in rsp.vItems)
                {
                    if (item == null || item.iContentType != 1)
                        continue;
                    // The counter starts at 200 and is decremented before the test, so after 199
                    // items are added the next qualifying item breaks the loop.
                    if (--irect <= 0)
                        break;
                    if (vLives == null)
                        vLives = new List<LivingItem>();

                    LivingItem live = new LivingItem
                    {
                        sVideoUrl = item.sCoverUrl,
                        sAvatarUrl = item.sAvatar,
                        sNick = item.sNickName,
                        sLiveDesc = item.sTitle.Replace("\r\n", " ").Replace("\n", " "),
                    };
                    // The ids come from the action string's channelid, subid and liveuid values. A
                    // value that is not a number throws, ends the loop, and returns the items
                    // built before this one.
                    Dictionary<string, string> vtDict = _analysisActionString(item.sAction);
                    if (vtDict != null && vtDict.Count > 0)
                    {
                        if (vtDict.ContainsKey("channelid"))
                            live.lChannelId = Int64.Parse(vtDict["channelid"].ToString());
                        if (vtDict.ContainsKey("subid"))
                            live.lSubchannel = Int64.Parse(vtDict["subid"].ToString());
                        if (vtDict.ContainsKey("liveuid"))
                            live.lPid = Int64.Parse(vtDict["liveuid"].ToString());
                    }

                    if (item.vCornerMarks != null)
                    {
                        foreach (ZENTERIX.CornerMark mark in item.vCornerMarks)
                        {
                            // A popularity mark sets the popularity text. A level mark whose text
                            // contains a fixed marker sets sTVIcon, with any "<ua>" in the icon
                            // replaced by "13".
                            if (mark.iPos == (int)MarkPOS.VIDEO_POPULARITY)
                                live.sPopularity = mark.sText;
                            else if (mark.iPos == (int)MarkPOS.ZENTERIX_LEVEL)
                            {
                                if (!String.IsNullOrEmpty(mark.sText) && mark.sText.IndexOf("上电视", StringComparison.Ordinal) != -1)
                                    live.sTVIcon = mark.sIcon.IndexOf("<ua>", StringComparison.Ordinal) != -1 ? mark.sIcon.Replace("<ua>", "13") : mark.sIcon;
                            }
                        }
                    }
                    vLives.Add(live);
                }
            }
            catch (Exception)
            {
            }
            return vLives;
        }

        /// <summary>
        /// Reset to false by ResetAllItems.
        /// </summary>
        private bool _bAccompanyTag = false;
        public bool bAccompanyTag
        {
            get { return _bAccompanyTag; }
            set { Set("bAccompanyTag", ref _bAccompanyTag, value); }
        }

        #region Tags

        /// <summary>
        /// Set from the first tag of a new reply and by ChangeSelectedTag.
        /// </summary>
        private string _selTagId = "";
        public string SelTagId
        {
            get => _selTagId;
            set => Set(nameof(SelTagId), ref _selTagId, value);
        }

        private ObservableCollection<LiveTagItem> _vFirstTags = new ObservableCollection<LiveTagItem>();
        public ObservableCollection<LiveTagItem> vFirstTags
        {
            get { return _vFirstTags; }
            set { Set("vFirstTags", ref _vFirstTags, value); }
        }

        /// <summary>
        /// Filled by ChangeSelectedTag with the children of a tag that has two levels.
        /// </summary>
        private ObservableCollection<LiveTagItem> _vSecondTags = new ObservableCollection<LiveTagItem>();
        public ObservableCollection<LiveTagItem> vSecondTags
        {
            get { return _vSecondTags; }
            set { Set("vSecondTags", ref _vSecondTags, value); }
        }

        /// <summary>
        /// 处理标签列表
        /// </summary>
        /// <param name="rsp"></param>
        /// <returns></returns>
        private ObservableCollection<LiveTagItem> HandleGamePageTags(ZENTERIX.UserRecListRsp rsp)
        {
            ObservableCollection<LiveTagItem> vTagItem = new ObservableCollection<LiveTagItem>();
            try
            {
                if (rsp == null || rsp.vChildFilterTags == null)
                    return vTagItem;
                foreach (ZENTERIX.FilterTag item in rsp.vChildFilterTags)
                {
                    // Top-level tags are those whose parent id is the empty string; a tag with a
                    // null parent id is not included.
                    if (item.sParentTagId != null && item.sParentTagId.Length == 0)
                    {
                        LiveTagItem Tag = new LiveTagItem();
                        Tag.TagId = item.sId;
                        Tag.TagName = item.sName;
                        Tag.TagShowName = item.sName;
                        // Keeps the tag's serialized bytes alongside the readable fields.
                        Tag.vFilterTag = item.RespToBytes().ToList();
                        Tag.iType = item.iType;
                        // A tag is marked as having two levels as soon as any other tag names it
                        // as its parent.
                        if (HasChildrenTag(rsp.vChildFilterTags, item.sId))
                            Tag.TagType = (int)TagTypeFlag.DOUBLE_CLASS_TAG;
                        else
                            Tag.TagType = (int)TagTypeFlag.SINGLE_TAG;
                        vTagItem.Add(Tag);
                    }
                }
            }
            catch (Exception)
            {
            }
            return vTagItem;
        }

        /// <summary>
        /// 查找是否有子标签
        /// </summary>
        /// <param name="Tags"></param>
        /// <param name="PTagId"></param>
        /// <returns></returns>
        private bool HasChildrenTag(List<ZENTERIX.FilterTag> Tags, string PTagId)
        {
            try
            {
                // Null or empty input yields false, and so does an exception during the scan.
                if (Tags == null || Tags.Count == 0 || PTagId == null || PTagId.Length == 0)
                    return false;
                foreach (ZENTERIX.FilterTag item in Tags)
                {
                    if (item.sParentTagId == PTagId)
                        return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// 改变选中标签
        /// </summary>
        /// <param name="TagId"></param>
        /// <param name="TagShowName"></param>
        public void ChangeSelectedTag(string TagId, int TagType, string TagShowName)
        {
            try
            {
                // Requires a held reply that contains filter tags and a non-empty tag id;
                // otherwise the selection is not changed.
                if (GameListRsp == null 
                    || TagId == null 
                    || TagId.Length == 0
                    || GameListRsp.vChildFilterTags == null 
                    || GameListRsp.vChildFilterTags.Count == 0)
                    return;
                // The selection is recorded before the type check, so choosing a single-level tag
                // only selects it and leaves vSecondTags as it was.
                SelTagId = TagId;
                if (TagType != (int)TagTypeFlag.DOUBLE_CLASS_TAG)
                    return;

                // Collects the direct children of the chosen tag in reply order.
                ObservableCollection<LiveTagItem> vComboBoxSource = new ObservableCollection<LiveTagItem>();
                foreach (ZENTERIX.FilterTag fTag in GameListRsp.vChildFilterTags)
                {
                    if (fTag.sParentTagId == TagId)
                    {
                        LiveTagItem temp = new LiveTagItem();
                        temp.TagId = fTag.sId;
                        temp.TagName = fTag.sName;
                        temp.TagShowName = fTag.sName;
                        vComboBoxSource.Add(temp);
                    }
                }
                // Gives each child its own children as vChildTagInfos, which may be empty; deeper
                // levels are not collected.
                foreach (LiveTagItem item in vComboBoxSource)
                {
                    ObservableCollection<LiveTagItem> temp = new ObservableCollection<LiveTagItem>();
                    foreach (ZENTERIX.FilterTag fTag in GameListRsp.vChildFilterTags)
                    {
                        if (fTag.sParentTagId == item.TagId)
                        {
                            LiveTagItem fLiveTag = new LiveTagItem();
                            fLiveTag.TagId = fTag.sId;
                            fLiveTag.TagName = fTag.sName;
                            fLiveTag.TagShowName = fTag.sName;
                            temp.Add(fLiveTag);
                        }
                    }
                    item.vChildTagInfos = temp;
                }
                // Replaced as a whole, so its change notification is raised once after the full
                // tree is built.
                vSecondTags = vComboBoxSource;
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
