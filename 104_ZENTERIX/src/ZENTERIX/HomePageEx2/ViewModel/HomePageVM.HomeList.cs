/*
 * Loads the home page in two chains and keeps the navigation-bar layout values consistent.
 * ReqHomepageList sends a resource request for the background and open-screen data, and a header
 * request for up to four big cards plus recommend cards. Only a header response that fills at
 * least one big card goes on to GetPcHomePageFlow, which loads the card feed. Both list requests
 * carry ListRequestId and the ad funnel id in reqContext so the callbacks can tag cards with the
 * values from send time. Width setters cascade dMainViewWidth → NaviWidth → NaviScrollerWidth →
 * NaviOpacityStart, and bFirstNaviShow re-runs the middle step.
 */
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Data;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.Model.Banner;
using System.Windows.Controls;
using Zenterix.HomePageEx2.Helper;
using TeldaVio;
using VelreNex.DraroRia;
using VelreNex.WeChatGame;
using System.Windows.Documents;
using PriviZa;
using Wup;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        // Data Model
        // 一直展示的大卡
        private List<byte> vHomePageBigCardContext { get; set; }
        /// <summary>
        /// Paging context for the header request. It is sent as vContext and replaced from each
        /// successful header response: it keeps rsp.vContext when iHasMore is 1 and becomes null
        /// otherwise.
        /// </summary>
        private List<byte> vHomePageHeaderContext { get; set; }
        /// <summary>
        /// Paging context for the flow request. It is updated from the flow response the same way:
        /// rsp.vContext when iHasMore is 1, otherwise null.
        /// </summary>
        private List<byte> vHomePageFlowContext { get; set; }
        private List<byte> vLivePageHeaderContext { get; set; }
        private List<byte> vLivePageFlowContext { get; set; }
        // banner数据
        public ObservableCollection<GameBannerItem> vBanners
        {
            get { return _vBanners; }
            set { Set(() => vBanners, ref _vBanners, value); }
        }

        /// <summary>
        /// 轮播背景图也需要跟随缩放
        /// </summary>
        public double dMainViewWidth
        {
            get { return _dMainViewWidth; }
            set
            {
                Set(() => dMainViewWidth, ref _dMainViewWidth, value);
                // NaviWidth follows the main width minus 10, so 1000 gives 990. A width below 10
                // leaves NaviWidth at its previous value rather than making it negative.
                if (dMainViewWidth - 10 >= 0)
                {
                    NaviWidth = dMainViewWidth - 10;
                }
            }
        }


        /// <summary>
        /// 大卡区域外边距
        /// </summary>
        public Thickness BigCardViewMargin
        {
            get { return _bigCardViewMargin; }
            set
            {
                Set(() => BigCardViewMargin, ref _bigCardViewMargin, value);
            }
        }


        /// <summary>
        /// 按照图片长宽比例缩放
        /// </summary>
        public double NaviWidth
        {
            get
            {
                return _NaviWidth;
            }
            set
            {
                // The scroller width is recomputed only when Set reports that NaviWidth changed.
                // Assigning the same width again does nothing.
                if (Set(() => NaviWidth, ref _NaviWidth, value))
                {
                    // Values below 88 leave NaviScrollerWidth untouched. Otherwise, with NaviWidth
                    // 990, the scroller becomes 902 when the first item shows its selected
                    // background and 866 when it does not, a fixed gap of 36.
                    if (value - 88 >= 0)
                    {
                        if (bFirstNaviShow)
                        {
                            NaviScrollerWidth = value - 88;
                        }
                        else
                        {
                            NaviScrollerWidth = value - 124;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 导航区域文本可见宽度
        /// </summary>
        public double NaviScrollerWidth
        {
            get { return _NaviScrollerWidth; }
            set
            {
                if (Set(() => NaviScrollerWidth, ref _NaviScrollerWidth, value))
                {
                    // The zero check keeps the fade start from dividing by zero. With a width of
                    // 200 the fade starts at (200 − 20) / 200 = 0.9, so the last 20 units fade. A
                    // width below 20 gives a negative start.
                    if (NaviScrollerWidth != 0)
                    {
                        NaviOpacityStart = (NaviScrollerWidth - 20) / NaviScrollerWidth;
                    }
                }
            }
        }

        //首个位置显示选中背景
        public bool bFirstNaviShow
        {
            get
            {
                return _bFirstNaviShow;
            }
            set
            {
                // Toggling the flag recomputes the scroller from the current NaviWidth with the
                // same two offsets the NaviWidth setter uses. This keeps the two paths in step
                // whichever value changes last.
                if (Set(() => bFirstNaviShow, ref _bFirstNaviShow, value))
                {
                    if (bFirstNaviShow == true)
                    {
                        NaviScrollerWidth = NaviWidth - 88;
                    }
                    else
                    {
                        NaviScrollerWidth = NaviWidth - 124;
                    }
                }
            }
        }

        //内部字体渐变
        public double NaviOpacityStart
        {
            get { return _NaviOpacityStart; }
            set { Set(() => NaviOpacityStart, ref _NaviOpacityStart, value); }
        }


        /// <summary>
        /// Static, so a single value is shared by every HomePageVM instance.
        /// </summary>
        public static bool bFromGame = false;


        /// <summary>
        /// Bound as the virtualization cache length of the card list, so changing it changes how
        /// many off-screen items are kept realized.
        /// </summary>
        public VirtualizationCacheLength CacheLength
        {
            get { return _cacheLength; }
            set { Set(() => CacheLength, ref _cacheLength, value); }
        }

        public int ScrollLineDeltaItem
        {
            get { return _scrollLineDeltaItem; }
            set { Set(() => ScrollLineDeltaItem, ref _scrollLineDeltaItem, value); }
        }

        //返回给服务端要显示的卡片数,大卡，小卡是一个逻辑，首页一样 
        public int iCardShowLine { get; set; }
        /// <summary>
        /// Copied from iCardShowLine in each successful header response. It is only logged in this
        /// file.
        /// </summary>
        public int iHomePageCardShowLine { get; set; }

        // 一级菜单
        public ObservableCollection<LiveTagItem> vFirstTags
        {
            get { return _vFirstTags; }
            set { Set(() => vFirstTags, ref _vFirstTags, value); }
        }
        // 二级菜单
        public ObservableCollection<LiveTagItem> vSecondTags
        {
            get { return _vSecondTags; }
            set { Set(() => vSecondTags, ref _vSecondTags, value); }
        }

        /////三级菜单
       
        public bool bHasThirdMenu
        {
            get { return _bHasThirdMenu; }
            set { Set(() => bHasThirdMenu, ref _bHasThirdMenu, value); }
        }

        // 当前选中的标签ID
        public string SelTagId
        {
            get { return _selTagId; }
            set { Set(() => SelTagId, ref _selTagId, value); }
        }
        // 伴唱标签
        public bool bAccompanyTag
        {
            get { return _bAccompanyTag; }
            set { Set(() => bAccompanyTag, ref _bAccompanyTag, value); }
        }
        //卡片列表当前共多少页
        public int iMaxPageCount
        {
            get
            {
                return _iMaxPageCount;
            }
            set
            {
                // Unlike the other properties, this setter raises PropertyChanged on every
                // assignment, even when the page count is unchanged, so bindings refresh each
                // time.
                _iMaxPageCount = value;
                RaisePropertyChanged(() => iMaxPageCount);
            }
        }
        // 推荐标签
        public bool bRecommendTag
        {
            get { return _bRecommendTag; }
            set { Set(() => bRecommendTag, ref _bRecommendTag, value); }
        }
        
        //展示分页控制器
        public bool bShowPageCtrl
        {
            get { return _bShowPageCtrl; }
            set { Set(() => bShowPageCtrl, ref _bShowPageCtrl, value); }
        }

        //展示导航器后面面板
        public bool bShowNaviBr
        {
            get { return _bShowNaviBr; }
            set { Set(() => bShowNaviBr, ref _bShowNaviBr, value); }
        }

        public DataMode eDataMode
        {
            get { return _eDataMode; }
            set
            {
                Set(() => eDataMode, ref _eDataMode, value);
                // CleanAdornerHover(true) runs on every assignment, including the DATA_LOAD set at
                // the start of each request and repeated assignments of the same mode.
                Instance.CleanAdornerHover(true);
            }
        }

        // 推荐位数据
        public List<CardInfo> vRecommendLives
        {
            get { return _vRecommendLives; }
            set
            {
                Set(() => vRecommendLives, ref _vRecommendLives, value);
            }
        }

        public ObservableCollection<CardInfo> vLives
        {
            get { return _vLives; }
            set { Set(() => vLives, ref _vLives, value); }
        }
        public bool bShowShortPlay
        {
            get { return _bShowShortPlay; }
            set
            {
                // bShowOrderMoudle is the OR of the short-play and accompany flags. Each flag's
                // setter recomputes it only when its own value actually changes.
                if (Set(() => bShowShortPlay, ref _bShowShortPlay, value))
                {
                    bShowOrderMoudle = bShowShortPlay || bShowAccompany;
                }
                // This check sits outside the change test, so assigning true again still calls
                // PlayShortVideo.
                if (bShowShortPlay)
                {
                    PlayShortVideo();
                }
            }
        }

        public bool bShowRecommend
        {
            get { return _bShowRecommend; }
            set { Set(() => bShowRecommend, ref _bShowRecommend, value); }
        }
        /// <summary>
        /// 首次显示立即拉列表
        /// </summary>
        public void FirstTrayReq()
        {
            // The list is requested immediately only when bStartHide is set. Otherwise this call
            // does nothing.
            if (bStartHide)
            {
                ReqHomepageList();
            }
        }

        /// <summary>
        /// 请求直播列表
        /// </summary>
        private void ReqHomepageList()
        {
            // Entering DATA_LOAD also clears the adorner hover through the eDataMode setter. The
            // header callback later moves the mode to SUCCEED, NONE or ERROR.
            eDataMode = DataMode.DATA_LOAD;
            ZENTERIX.GetPcHomePageResourceReq req = new ZENTERIX.GetPcHomePageResourceReq();
            req.tId = FXService.Instance.UserId();
            
            //请求封装
            TafReq bReq = new TafReq();
            // The resource response goes to OnPcHomePageResource independently of the header
            // request sent below. The two responses can arrive in either order.
            bReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getPcHomePageResource");
            bReq.OnCallRsp += OnPcHomePageResource;

            NetService.Instance.Req(bReq);
            
            //获取推荐列表，开始计时，用于评估请求时长
            LastReqLiveListTick = Environment.TickCount64;

            //刷新大卡背景
            RefreshBigCardImage();

            // Per-request bookkeeping is reset before the header request goes out: the error
            // presenter id and the scroll offset are cleared, and lCurReqId is incremented.
            lLastErrorPid = 0;

            //记录首页滚动线条
            iEverScorlledOffset = 0;
            //记录首页请求ID
            lCurReqId++;
            //构建一个exposureId
            UpdateExposureIds(-1, 0);
            //请求touzi 停止视频推流
            StopVideo();

            // UpdateExposureIds(-1, 0) above must run before this request is built, because
            // ReqReportId[-1] is read from the entry it creates.
            ZENTERIX.GetPcHomePageHeaderReq livereq = new ZENTERIX.GetPcHomePageHeaderReq();

            ZENTERIX.UserId p_id = FXService.Instance.UserId();
            livereq.tId = p_id;
            livereq.vExposureId = ReqReportId[-1];
            livereq.vContext = vHomePageHeaderContext;
            livereq.mpExtInfo = AdvertiseVM.Instance.GetAdvertiseMapExtInfo();
            // ListRequestId is incremented once per header request and placed in reqContext.
            // GetPcHomePageFlow reuses the same value without incrementing, so header and flow
            // cards from one round share an id.
            ListRequestId += 1;
            
            //请求封装
            TafReq livebReq = new TafReq();
            // Only the very first header request in the view model's life gets lTimeoutTime 3000.
            // Clearing _bFirstReq here means retries and later refreshes use the default timeout.
            if(_bFirstReq)
            {
                _bFirstReq = false;
                livebReq.lTimeoutTime = 3000;
            }
            livebReq.reqPack = WupHelper.MakeupPacket(livereq, "wupui", "getPcHomePageHeader");
            livebReq.OnCallRsp = OnPcHomePageHeaderFinish;

            // reqContext is handed back on the TafRsp, which is how OnPcHomePageHeaderFinish
            // recovers the request id and funnel id from send time.
            Dictionary<string, object> crspDic = new Dictionary<string, object>();
            crspDic.Add("iListRequestId", ListRequestId);
            // When the advertise map has no adenv_req_uniq_id, the context still gets the key with
            // an empty string. The callback can then read it unconditionally, and an error is
            // logged.
            if (livereq.mpExtInfo != null && livereq.mpExtInfo.ContainsKey("adenv_req_uniq_id"))
            {
                crspDic.Add("adenv_req_uniq_id", livereq.mpExtInfo["adenv_req_uniq_id"]);
            }
            else
            {
                crspDic.Add("adenv_req_uniq_id", "");
                LogUtils.Error("Advertise", "首页漏斗埋点req上报，adenv_req_uniq_id为空。这不应该出现。");
            }
            livebReq.reqContext = crspDic;
            //清空推荐列表
            RecommendCollectionView = null;
            //记录请求时间
            _reqTick = Environment.TickCount64;
            // The recommend view is cleared and _reqTick recorded before sending, so the elapsed
            // time covers only the header request.
            NetService.Instance.Req(livebReq);
            LogHelper.LogInfo($"req live list, key:{sCurReqKey}, req id:{lCurReqId}");
            // The funnel request track is sent only when an advertise map was obtained. Otherwise
            // the empty fallback id is never reported.
            if(livereq.mpExtInfo != null)
            {
                AdvertiseVM.Instance.AdvFunnelReqTrack(crspDic["adenv_req_uniq_id"].ToString(), EAdvertiseType.HomePageCardReq);
            }
        }

        private void OnPcHomePageResource(TafRsp obj)
        {
            try
            {
                // A failed resource call clears the live card view and returns. The finally block
                // below still runs on this path and every other return.
                if (obj.iSuccess != 0)
                {
                    LiveCardsCollectionView = null;
                    LogHelper.LogError($"OnPcHomePageResource req error. game id:{iNeedRetryGameId}, cur game id:{_lastEnterId}");
                    return;
                }

                if (null == obj.rspPack)
                {
                    LogHelper.LogError("OnPcHomePageResource rspPack = null");
                    return;
                }

                // The decoded response is checked for null separately from rspPack, because
                // PacketToResp itself can yield null.
                ZENTERIX.GetPcHomePageResourceRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetPcHomePageResourceRsp>(obj.rspPack);

                if (null == rsp)
                {
                    LogHelper.LogError("OnPcHomePageResource rspPack = null");
                    return;
                }
                // kpi埋点合入,处理开屏资源，将开屏资源放入缓存
                if (rsp.vOpenScreenRes != null)
                {
                    // Open-screen resources are handled whenever present, before the focus
                    // background is examined, so a missing background does not block them.
                    HandelOpenScreenRes(rsp.vOpenScreenRes);
                }
                else
                {
                    LogHelper.LogError("rsp.vOpenScreenRes = null");
                }


                // Without a background image URL, the jump URL and image fall back to defaults.
                // The placeholder show is reported with an empty URL, and the download below is
                // skipped.
                if (null == rsp.tFocusRes || String.IsNullOrEmpty(rsp.tFocusRes.sBackGroundUrl))
                {
                    sHomePageUrls = "";
                    bHaveHomepageUrls = false;
                    imgBigCardBackground = _defImgBigCardBackground;
                    LogHelper.LogError("OnPcHomePageResource rsp.tFocusRes == null || string.IsNullOrEmpty(rsp.tFocusRes.sBackGroundUrl)");
                    //大家都没有上报, 上报占位图的点, 
                    Instance.ReportHomePicShowHelper(sHomePageUrls);
                    return;
                }
                else
                {
                    // The jump URL can be present even when only the background image matters.
                    // bHaveHomepageUrls is false for a null or empty jump URL.
                    sHomePageUrls = rsp.tFocusRes.sBackGroundJumpUrl;
                    bHaveHomepageUrls = !String.IsNullOrEmpty(sHomePageUrls);
                    if (bHaveHomepageUrls && sHomePageUrls.IndexOf("http", 0, StringComparison.OrdinalIgnoreCase) == -1)
                    {
                        sHomePageUrls = "https://" + sHomePageUrls;
                    }
                    Instance.ReportHomePicShowHelper(sHomePageUrls);
                }

                // The background is downloaded with up to 3 attempts. The callback marshals onto
                // the UI thread before touching imgBigCardBackground.
                DownloadReTryHelper.DownImage(new DownloadReTryHelper.DownTask() { url = rsp.tFocusRes.sBackGroundUrl, maxTryCount = 3, parameter = this, downCallBack = (task) => {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            // A failed download, where image is null after all tries, falls back
                            // to the default background instead of leaving the previous one.
                            if (null == task.image)
                            {
                                imgBigCardBackground = _defImgBigCardBackground;
                                LogHelper.LogError($"down fail imgBigCardBackground:{rsp.tFocusRes.sBackGroundUrl}");
                            }
                            else
                            {
                                imgBigCardBackground = task.image;
                                LogHelper.LogInfo($"down suc imgBigCardBackground:{rsp.tFocusRes.sBackGroundUrl}");
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                        
                    });
                } });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            finally
            {
                // Runs after every outcome, including errors and early returns. The last argument
                // asks for the face advertise only while no open-screen ad is playing.
                ReqFaceAdvertiseInfo(iNaviSelectedGameId, sGameName, EFaceAdSceneType.EFace_Ad_Scene_HomePage, !bOpenAdPlaying);
            }
        }


        //刷新首页轮播位
        private void OnPcHomePageHeaderFinish(TafRsp tafRsp)
        {
            try
            {
                //请求游戏过程中，切换导航请求，抛弃当前的请求
                if (iNaviSelectedGameId != -1)
                {
                    // A response that arrives after a game navigation item was selected
                    // (iNaviSelectedGameId not -1) is dropped. It neither touches the retry state
                    // nor changes the list.
                    return;
                }

                //清除重试目标
                iNeedRetryGameId = -1;

                // Transport failure, a non-zero iSuccess or a non-zero retCode all count as a
                // failure and go through the same retry path.
                if (tafRsp == null || tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                {
                    if (null != tafRsp)
                    {
                        LogHelper.LogError($"req live list error, iSuccess:{tafRsp.iSuccess}, retCode:{tafRsp.retCode}, retry time:{iRetryTime}");
                    }
                    else
                    {
                        LogHelper.LogError($"req live list error, tafRsp is null! retry time:{iRetryTime}");
                    }
                    //直接重试3次

                    iRetryTime++;
                        // iRetryTime counts failures across attempts. The first three failures
                        // each re-run the whole ReqHomepageList, resource request included. The
                        // fourth sets DATA_ERROR. The counter returns to 0 only after a later
                        // response is parsed.
                        if (iRetryTime <= 3)
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                // The retry is posted to the UI thread and wrapped in its own try,
                                // because an exception there would not reach this method's catch.
                                ReqHomepageList();
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError(ex.ToString());
                            }
                        });
                    }
                    else
                    {
                        eDataMode = DataMode.DATA_ERROR;
                    }
                    return;
                }

                // Set before the response is decoded, so the recommend tag is on even if decoding
                // then fails with DATA_ERROR.
                bRecommendTag = true;

                ZENTERIX.GetPcHomePageHeaderRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetPcHomePageHeaderRsp>(tafRsp.rspPack);
                // A response without vFocusContent is treated as an error with no retry, and
                // iRetryTime is left as it was.
                if (rsp == null || rsp.vFocusContent == null)
                {
                    eDataMode = DataMode.DATA_ERROR;
                    LogHelper.LogError("OnPcHomePageHeaderFinish  rsp == null || rsp.vFocusContent == null");
                    return;
                }

                // From here the response is committed. The header paging context and
                // card-show-line value are stored before any cards are built.
                LogHelper.LogInfo("OnPcHomePageHeaderFinish success");


                //记录下一次请求的上下文
                vHomePageHeaderContext = rsp.iHasMore == 1 ? rsp.vContext : null;

                //记录大卡小卡机制
                iHomePageCardShowLine = rsp.iCardShowLine;

                //处理context
                Dictionary<string, object> dic = null;
                // The context dictionary written in ReqHomepageList supplies the funnel id for
                // AdvertiseVM and the ListRequestId stamped on every card built below.
                if (null != tafRsp && null != tafRsp.reqContext)
                {
                    dic = tafRsp.reqContext as Dictionary<string, object>;
                }
                //首页请求或者游戏或壁纸请求id保持不变，成功，退出重试逻辑
                iRetryTime = 0;

                //广告漏斗埋点网络请求成功，过滤大卡的曝光
                AdvertiseVM.Instance.sAdenvReqUniqIdTmp = dic["adenv_req_uniq_id"].ToString();
                int recvListRequestId = (int)dic["iListRequestId"];
                //刷新大卡
                int iIndexNum = 0;
                // iIndexNum counts every focus item, including ones GenerateCardItem rejects.
                // iBigCardCount counts only slots actually filled.
                int iBigCardCount = 0;

                //保底数据，刷新数据不足4条时
                CardInfo emptyCard = new CardInfo();
                // All four big-card slots are reset to an empty card first, so a response with
                // fewer than four cards does not leave stale cards from the previous load.
                // vBigCardList must hold at least four entries.
                for (int x = 0; x < 4; x++)
                {
                    vBigCardList[x].SetData(emptyCard);
                }

                foreach (var item in rsp.vFocusContent)
                {
                    // A rejected item still advances the position. For items A, bad, B, slot 0
                    // gets A, slot 1 stays empty and slot 2 gets B.
                    iIndexNum += 1;
                    CardInfo cardItem = GenerateCardItem(item, recvListRequestId);
                    if (cardItem == null)
                    {
                        LogHelper.LogError($"GenerateCardItem, item is null! {iIndexNum}");
                        continue;
                    }
                    if (cardItem != null)
                    {
                        cardItem.tBaseInteractData.bBigCard = true;
                        cardItem.iIndexPos = iIndexNum - 1;
                        // The fifth item, position 4, ends the loop, so at most four big cards are
                        // used and later focus items are ignored.
                        if (cardItem.iIndexPos >= 4)
                        {
                            break;
                        }
                        
                        vBigCardList[cardItem.iIndexPos].SetData(cardItem, true);

                        // When lBigCardDebugPid is positive, it overrides the presenter id of slot
                        // 3 only.
                        if (lBigCardDebugPid > 0 && cardItem.iIndexPos == 3)
                        {
                            vBigCardList[cardItem.iIndexPos].lPresenterId = lBigCardDebugPid;
                        }

                        iBigCardCount += 1;
                        LogHelper.LogInfo($"vBigCardList[{cardItem.iIndexPos}]." + $" pid={vBigCardList[cardItem.iIndexPos].lPresenterId}, " +
                         "nick=" + vBigCardList[cardItem.iIndexPos].sNick
                         + ", desc=" + vBigCardList[cardItem.iIndexPos].sLiveDesc);

                    }

                    // The room id is taken from the item that filled the first slot. Rejected
                    // items skip this check through continue, and later items raise the count past
                    // 1.
                    if (iBigCardCount == 1)
                    {
                        iBigCardRoomId = item.tItem.iRoomId;
                    }
                }

                // Recommend cards get iIndexPos from the temporary list's count at insertion.
                // Rejected items leave no gaps, so positions run 0, 1, 2 over the kept cards.
                List<CardInfo> tempListRecommend = new List<CardInfo>();
                foreach (var item in rsp.vRcmdContent)
                {
                    CardInfo cardRec = GenerateCardItem(item, recvListRequestId);

                    if (cardRec == null)
                    {
                        LogHelper.LogError($"GenerateCardItem, item is null! index:{tempListRecommend.Count}");
                        continue;
                    }

                    if (cardRec.eCardType == CardType.kAdvCard)
                    {
                        LogUtils.Log("Advertise", $"信息流卡片广告信息（首页）：卡片在第{tempListRecommend.Count}个位置");
                        if (cardRec.tAdvInfo != null)
                        {
                            // An ad card's iCardIndex and funnel CardPosition equal the position
                            // it is about to take, and its Rsp track is reported at once.
                            cardRec.tAdvInfo.iCardIndex = tempListRecommend.Count;
                            //用这个取位置
                            cardRec.tAdvInfo.FunnelTrackInfo.CardPosition = cardRec.tAdvInfo.iCardIndex;
                            cardRec.tAdvInfo.ReportTrack(ETrackType.Rsp);
                        }
                    }
                    else if(cardRec.eCardType == CardType.kEmulatorCard)
                    {
                        LogUtils.Log("Advertise", $"PC模拟器卡片：卡片在第{tempListRecommend.Count}个位置");
                    }
                    if (cardRec != null)
                    {
                        //index位置只在这里赋值
                        cardRec.iIndexPos = tempListRecommend.Count;
                        tempListRecommend.Add(cardRec);
                    }
                }

                LogHelper.LogInfo($"OnPcHomePageHeaderFinish: GenerateCardItem tempList.Count = {tempListRecommend.Count}, iHomePageCardShowLine = {iHomePageCardShowLine}");


                // With no big card filled, the mode becomes DATA_NONE and the method returns. The
                // recommend area is not refreshed and the flow request is never sent.
                if (iBigCardCount <= 0)
                {
                    eDataMode = DataMode.DATA_NONE;
                    LogHelper.LogError($"iBigCardCount <= 0! no bigcard");
                    return;
                }
                else if (iBigCardCount > 0)
                {
                    eDataMode = DataMode.DATA_SUCCEED;
                    // The big card display is refreshed only while no open-screen ad is playing.
                    // The UI-thread callback checks IsNeedPlayOpenAd again before showing slot 0.
                    if (!bOpenAdPlaying)
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            if (!Instance.IsNeedPlayOpenAd())
                            {
                                // BigCardInfo is built as a new CardInfo filled from slot 0 with
                                // the loading image as cover. Its cover image is then refreshed
                                // and its living info requested by presenter id.
                                CardInfo card = new CardInfo();
                                card.BigCoverUrlImg = _loadingImage;
                                card.SetData(vBigCardList[0]);
                                BigCardInfo = card;
                                BigCardInfo.BigCoverUrlImg = _loadingImage;

                                RefreshBigCardImage(card.sCoverUrl);
                                ReqBigCardLivingInfo(BigCardInfo.lPresenterId);
                                LogHelper.LogInfo($"refhresh bigcard Info BigCardInfo and ReqBigCardLivingInfo");
                            }
                        });
                        LogHelper.LogInfo($"refhresh bigcard Info BigCardInfo:{vBigCardList[0].lPresenterId}/{vBigCardList[0].sNick}");
                    }
                    // Tab reporting and the report timer start on each successful load that has at
                    // least one big card, whether or not the big card display was refreshed.
                    ReportTabInterface();
                    StartReportTimer();
                }
                //-------------刷新推荐位
                if (tempListRecommend == null || tempListRecommend.Count <= 0)
                {
                    // An empty recommend result clears the view. The loops below do nothing, and
                    // bShowRecommend becomes false.
                    RecommendCollectionView = null;
                }
                //vRecommendCardList是记录当前页面推荐位数据
                else if (vRecommendCardList == null || vRecommendCardList.Count <= 0)
                {
                    // The first non-empty result seeds vRecommendCardList. Later loads reuse the
                    // existing CardInfo objects and update them through SetData.
                    vRecommendCardList = new List<CardInfo>(tempListRecommend);
                    LogHelper.LogInfo($"OnPcHomePageHeaderFinish: refresh vRecommendCardList vRecommendCardList.Count = {vRecommendCardList.Count}");
                }

                // Grows the list with blank cards until it holds at least as many entries as the
                // new result, so the SetData loop below can index every position.
                for (int i = 0; i < tempListRecommend.Count; i++)
                {
                    if (vRecommendCardList.Count <= i)
                    {
                        vRecommendCardList.Add(new CardInfo());

                    }
                }

                for (int i = 0; i < tempListRecommend.Count; i++)
                {
                    vRecommendCardList[i].SetData(tempListRecommend[i]);
                }

                // Visibility follows the count of the new result, not the length of
                // vRecommendCardList.
                bShowRecommend = tempListRecommend.Count > 0;

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    // The collection view is rebuilt on the UI thread and the recommend height
                    // adjusted afterwards, so the layout matches the new item count.
                    RecommendCollectionView = CollectionViewSource.GetDefaultView(vRecommendCardList);
                    AdjustRecommendHeight();
                });
                    
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // When the ad card count is zero, an empty ad funnel response is tracked
                        // against the funnel id stored from this response.
                        if (AdvertiseVM.Instance.iAdvCardNum == 0)
                        {
                            AdvertiseVM.Instance.AdvEmptyFunnelRspTrack(AdvertiseVM.Instance.sAdenvReqUniqIdTmp, EAdvertiseType.HomePageGameCardReq);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("OnTestLiveListFinish UI error:" + ex.Message);
                    }
                });
                // The flow request is chained only after a successful header response with at
                // least one big card. This ordering lets the flow callback see whether the
                // recommend view is empty.
                GetPcHomePageFlow();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OnTestLiveListFinish error:" + ex.Message);
            }
        }

        

        private void GetPcHomePageFlow()
        {
            try
            {
                //构建一个exposureId
                UpdateExposureIds(-1, 0);

                ZENTERIX.GetPcHomePageFlowReq req = new ZENTERIX.GetPcHomePageFlowReq();
                ZENTERIX.UserId p_id = FXService.Instance.UserId();
                req.tId = p_id;
                // A fresh exposure id is built for the flow request instead of reusing the
                // header's, again keyed -1.
                req.vExposureId = ReqReportId[-1];
                req.vContext = vHomePageFlowContext;

                //请求封装
                TafReq bReq = new TafReq();
                //清除列表
                LiveCardsCollectionView = null;
                // The live card view is cleared when the flow request is built, so the list is
                // empty until OnPcHomePageFlowFinish supplies new cards.
                req.mpExtInfo = AdvertiseVM.Instance.GetAdvertiseMapExtInfo();
                bReq.OnCallRsp = OnPcHomePageFlowFinish;
                Dictionary<string, object> crspDic = new Dictionary<string, object>();
                crspDic.Add("iListRequestId", ListRequestId);
                if (req.mpExtInfo != null && req.mpExtInfo.ContainsKey("adenv_req_uniq_id"))
                {
                    crspDic.Add("adenv_req_uniq_id", req.mpExtInfo["adenv_req_uniq_id"]);
                }
                else
                {
                    crspDic.Add("adenv_req_uniq_id", "");
                    LogUtils.Error("Advertise", "首页漏斗埋点req上报，adenv_req_uniq_id为空。这不应该出现。");
                }
                // The ad card count at send time is stored in the context. The callback compares
                // it with the current count to decide whether to track an empty funnel response.
                crspDic.Add("iAdvCardNum", AdvertiseVM.Instance.iAdvCardNum);
                bReq.reqContext = crspDic;
                
                bReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getPcHomePageFlow");
                NetService.Instance.Req(bReq);
                LogHelper.LogInfo($"req live list, key:{sCurReqKey}, req id:{lCurReqId}");
                if(req.mpExtInfo != null)
                {
                    AdvertiseVM.Instance.AdvFunnelReqTrack(crspDic["adenv_req_uniq_id"].ToString(), EAdvertiseType.HomePageCardReq);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }

        //刷新信息流列表
        private void OnPcHomePageFlowFinish(TafRsp tafRsp)
        {
            try
            {
                //请求游戏过程中，切换导航请求，抛弃当前的请求
                if (iNaviSelectedGameId != -1)
                {
                    return;
                }
                // Flow failures are logged and not retried, unlike header failures. The list stays
                // cleared, since it was emptied before the request.
                if (tafRsp == null || tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                {
                    if (null != tafRsp)
                    {
                        LogHelper.LogError($"OnPcHomePageFlowFinish: req live list error, iSuccess:{tafRsp.iSuccess}, retCode:{tafRsp.retCode}, retry time:{iRetryTime}");
                    }
                    else
                    {
                        LogHelper.LogError($"OnPcHomePageFlowFinish: req live list error, tafRsp is null! retry time:{iRetryTime}");
                    }
                    return;
                }
                ZENTERIX.GetPcHomePageFlowRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetPcHomePageFlowRsp>(tafRsp.rspPack);

                // A null decoded response leaves the flow paging context unchanged.
                if (rsp == null)
                {
                    LogHelper.LogError($"OnPcHomePageFlowFinish: req == null");
                    return;
                }

                LogHelper.LogInfo("OnPcHomePageFlowFinish success");


                //记录下一次请求的上下文
                vHomePageFlowContext = rsp.iHasMore == 1 ? rsp.vContext : null;

                //伴唱部分
                GenerateAccompany(2, rsp.vACMasterList);

                //更新标题
                if (bShowOrderMoudle || (null != RecommendCollectionView && !RecommendCollectionView.IsEmpty))
                {
                    // The first title is used when a short-play or accompany module is shown, or
                    // when the recommend view has items. Otherwise the second title is used.
                    sHomePageAllGameTitle = "全部推荐";
                }
                else
                {
                    sHomePageAllGameTitle = "为你推荐";
                }

                Dictionary<string, object> dic = null;
                if (null != tafRsp && null != tafRsp.reqContext)
                {
                    dic = tafRsp.reqContext as Dictionary<string, object>;
                }
                AdvertiseVM.Instance.sAdenvReqUniqIdTmp = dic["adenv_req_uniq_id"].ToString();
                

                // Both ids come from the send-time context. ListRequestId may have advanced since
                // then if a new header request went out.
                int recvListRequestId = (int)dic["iListRequestId"];
                int advCardNum = (int)dic["iAdvCardNum"];
                ObservableCollection<CardInfo> tempList = new ObservableCollection<CardInfo>();

                // TestCount counts every feed item, including rejected ones. Positions come from
                // tempList.Count, so kept cards are numbered without gaps.
                int TestCount = 0;
                foreach (var item in rsp.vRcmdLive)
                {
                    TestCount += 1;
                    CardInfo tempCardListItem = GenerateCardItem(item, recvListRequestId);
                    if (tempCardListItem == null)
                    {
                        LogHelper.LogError($"GenerateCardItem, item is null! index:{tempList.Count}");
                        continue;
                    }
                    // Every feed card is marked as a Virtual list item before it is added.
                    tempCardListItem.eListType = CardInfo.ListType.Virtual;
                    if (tempCardListItem.eCardType == CardType.kAdvCard)
                    {
                        LogUtils.Log("Advertise", $"广告小卡：卡片在第{tempList.Count}个位置");
                    }
                    else if(tempCardListItem.eCardType == CardType.kEmulatorCard)
                    {
                        LogUtils.Log("Advertise", $"PC模拟器卡片：卡片在第{tempList.Count}个位置");
                    }
                    if (tempCardListItem != null)
                    {
                        //index位置只在这里赋值
                        tempCardListItem.iIndexPos = tempList.Count;
                        tempList.Add(tempCardListItem);
                    }
                }
                // The empty funnel response is tracked only when AdvertiseVM.Instance.iAdvCardNum
                // still equals the count captured when the request was sent.
                if(AdvertiseVM.Instance.iAdvCardNum == advCardNum)
                {
                    AdvertiseVM.Instance.AdvEmptyFunnelRspTrack(AdvertiseVM.Instance.sAdenvReqUniqIdTmp, EAdvertiseType.HomePageGameCardReq);
                }
                LogHelper.LogInfo($"OnPcHomePageFlowFinish: HandleLivingItem vTemp.Count = {tempList.Count}");

                //回到UI线程
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    // The card list, its count and the collection view are replaced together on
                    // the UI thread. SetLiveCardsFilfter is applied to the new view.
                    vCardList = tempList;
                    iCurLiveCardListCount = vCardList.Count;
                    LiveCardsCollectionView = CollectionViewSource.GetDefaultView(vCardList);
                    SetLiveCardsFilfter();
                });

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// 解析数据转为伴唱实体类
        /// </summary>
        /// <param name="vACMasterList"></param>
        private void GenerateAccompany(int type, List<byte> vACMasterList)
        {
            try
            {
                // Accompany is shown exactly when the list has at least one byte. The recommend
                // card is still built and pushed to the view when the list is null or empty.
                if (vACMasterList == null || vACMasterList.Count <= 0)
                {
                    bShowAccompany = false;
                }
                else
                {
                    bShowAccompany = true;
                }
                LogHelper.LogInfo($"GenerateAccompany: bShowAccompany = {bShowAccompany}");
                // The type argument becomes iAppId, and SrcType is fixed at 208. The current
                // sGameName is captured at build time.
                tAccompanyMaster = new MasterRecommendCard
                {
                    iAppId = type,
                    vData = vACMasterList,
                    SrcType = 208,
                    GameName = sGameName
                };

                UpdateRecommendCardView(tAccompanyMaster);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }

        private MasterRecommendCard tAccompanyMaster { get; set; }

        public bool bShowAccompany
        {
            get { return _bShowAccompany; }
            set
            {
                // Like bShowShortPlay, this flag recomputes bShowOrderMoudle only when its own
                // value changes.
                if (Set(() => bShowAccompany, ref _bShowAccompany, value))
                {
                    bShowOrderMoudle = bShowShortPlay || bShowAccompany;
                }
            }
        }

        private ShortPlayInfo tShortPlayInfo { get; set; }
        private void GenerateShortPlay(int type, ZENTERIX.PcCollectionModule pcCollection)
        {
            try
            {
                // A missing module, or an iShowMoudle of 0, hides short play and leaves
                // tShortPlayInfo and the title as they were.
                if (pcCollection == null || pcCollection.iShowMoudle == 0)
                {
                    bShowShortPlay = false;
                    return;
                }

                var list = pcCollection.vCollectionList;
                // An empty collection also hides short play, even when the module is flagged to
                // show.
                if (list == null || list.Count <= 0)
                {
                    bShowShortPlay = false;
                    return;
                }
                // Setting the flag to true triggers PlayShortVideo through the setter before
                // tShortPlayInfo is rebuilt.
                bShowShortPlay = true;
                // Each collection item is serialized back to bytes with WupHelper.RespToBytes, so
                // ShortPlayInfo carries one byte array per item, in list order.
                List<byte[]> dataList = new List<byte[]>();
                foreach (var item in list)
                {
                    dataList.Add(WupHelper.RespToBytes(item));
                }

                sShortPlayTitle = pcCollection.sModuleName;

                tShortPlayInfo = new ShortPlayInfo
                {
                    iAppId = type,
                    vData = dataList,
                    Title = pcCollection.sModuleName,
                    GameName = sGameName
                };

                // The module name is used both for sShortPlayTitle and as the info's Title. The
                // view update receives the newly built info.
                UpdateShortPlayCardView(tShortPlayInfo);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }

    }
}
