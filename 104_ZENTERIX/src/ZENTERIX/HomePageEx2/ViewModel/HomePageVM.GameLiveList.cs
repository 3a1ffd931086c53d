/*
 * Loads and shows the live-card lists of a game's live page. The header response handler builds
 * the banners or modules, the recommended cards and the first-level tags, then requests the card
 * flow for the first tag. The flow response handler turns items into CardInfo objects and shows
 * them through a collection view on the UI thread, with a filter that hides a trailing partial
 * row. Shared fields keep this in order: iNaviSelectedGameId drops responses for a game no longer
 * selected, iLastReqId drops responses with an outdated request id, and vLivePageFlowContext is
 * sent back with each later flow request. Reset helpers clear this state, and InitMsgBus wires
 * message-bus notifications to handlers.
 */
using BelvaTra.UI;
using System;
using System.Linq;
using System.Text.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using BelvaTra;
using BelvaTra.Log;
using ZENTERIX;
using Wup;
using BelvaTra.Tools;
using Zenterix.HomePageEx2.Model;
using BelvaTra.MsgBus;
using System.Windows;
using Zenterix.HomePageEx2.Model.Banner;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// Handles the header response for a game page. It reads the request context, drops the
        /// response if another game is now selected, and schedules a delayed retry on failure. On
        /// success it fills banners, recommended cards, accompany and short-play blocks and
        /// first-level tags, then starts the flow request for the first tag.
        /// </summary>
        private void OnPcRecListHeaderByGame(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                // Milliseconds since _reqTick; it is used only in the log lines below.
                long b = Environment.TickCount64 - _reqTick;

                bool bRetryOnInit = false;
                int iListRequestId = 0;
                int iGameId = 0;
                Dictionary<string, object> dicContext = null;
                // Without a dictionary context the ids stay 0, so the game check below passes only
                // when iNaviSelectedGameId is also 0. A context missing any of the four keys
                // throws, and the outer catch logs it.
                if (obj != null && obj.reqContext != null && obj.reqContext is Dictionary<string, object>)
                {
                    dicContext = obj.reqContext as Dictionary<string, object>;
                    bRetryOnInit = (bool)dicContext["bRetryOnInit"];
                    iListRequestId = (int)dicContext["iListRequestId"];
                    iGameId = (int)dicContext["iGameId"];
                    // Stored on the AdvertiseVM singleton so the empty-funnel report near the end
                    // of this method uses this request's ad id.
                    AdvertiseVM.Instance.sAdenvReqUniqIdTmp = dicContext["adenv_req_uniq_id"].ToString();
                }
                // A user who switched games before the response arrived would otherwise get cards
                // from the old game.
                if (iGameId != iNaviSelectedGameId)
                {
                    return;
                }

                // Remembered so the delayed retry below knows which game to request again.
                iNeedRetryGameId = iGameId;
                if (obj.iSuccess != 0)
                {
                    LogHelper.LogError(string.Format("req live list error1, need retry:{0} ,cur error time:{1}, retry game id:{2}, cur game id:{3}, callbackTick{4}"
                        , bRetryOnInit , iErrorTime, iNeedRetryGameId, _lastEnterId, b));
                    // A retry happens only for requests sent with bRetryOnInit and while
                    // iErrorTime is below iMaxRetryTime. If iMaxRetryTime is 3, failures one to
                    // three each schedule a retry, and the fourth does not. A success at the reset
                    // below sets the counter back to 0.
                    if (bRetryOnInit && iErrorTime < iMaxRetryTime)
                    {
                        iErrorTime++;
                        // No retry is scheduled if the user has since entered a different game.
                        if (iNeedRetryGameId == _lastEnterId)
                        {
                            // The lambda runs after uRetryInterval and checks both conditions
                            // again. By then a success may have reset iErrorTime to 0, or another
                            // game may have been entered, and in either case the retry is skipped.
                            DelayTaskHelp.Instance.AddTask(uRetryInterval, new Action<object>((data) =>
                            {
                                try
                                {
                                    if (iErrorTime > 0 && iNeedRetryGameId == _lastEnterId)
                                    {
                                        ReqLivingItem(iNeedRetryGameId, 0,"",true, true);
                                    }
                                }
                                catch (Exception e)
                                {
                                    LogHelper.LogError(e.ToString());
                                }

                            }), null);
                        }
                    }
                    return;
                }
                // A response whose request id differs from iLastReqId belongs to an older request.
                // It is dropped without a retry.
                if (obj.rspPack == null || this.iLastReqId != obj.rspPack.RequestId)
                {
                    LogHelper.LogError(string.Format("req live list error2, need retry:{0} ,cur error time:{1}, retry game id:{2}, cur game id:{3}, callbackTick{4}"
                        , bRetryOnInit , iErrorTime, iNeedRetryGameId, _lastEnterId, b));
                    return;
                }
                
                LogHelper.LogInfo("OnPcRecListHeaderByGame success");
                // Resetting the counter here gives a later failure the full retry budget again.
                iErrorTime = 0; //成功

                GetPcRecListHeaderByGameRsp tmpRsp = WupHelper.PacketToResp<GetPcRecListHeaderByGameRsp>(obj.rspPack);
                this.GameListRsp = tmpRsp;
                if (tmpRsp != null)
                {
                    // The header context is kept in vLivePageHeaderContext, and ResetContext
                    // clears it.
                    vLivePageHeaderContext = tmpRsp.vContext;
                }
                if (tmpRsp == null)
                {
                    LogHelper.LogError(string.Format("req live list error3, need retry:{0} ,cur error time:{1}, retry game id:{2}, cur game id:{3}, callbackTick{4}"
                        , bRetryOnInit , iErrorTime, iNeedRetryGameId, _lastEnterId, b));
                    // A response that fails to decode is treated as a page with no data.
                    eDataMode = DataMode.DATA_NONE;
                    return;
                }
                LogHelper.LogInfo(string.Format("succend callbackTick{0}", b));
                // Newer responses carry PC banner modules and go through InitGameModuleView.
                // Otherwise the plain banner list is built, but only while no banners exist yet,
                // so an existing carousel is not rebuilt on refresh.
                if (tmpRsp.vPcBanner != null && tmpRsp.vPcBanner.Count >0)
                {
                    InitGameModuleView(tmpRsp.vPcBanner, tmpRsp.vKingKongEntrance, tmpRsp.vGameLauncher);
                }//适配 轮播和模块的兼容
                else
                {   
                    ObservableCollection<GameBannerItem> tmpBanners = null;
                    //不刷新
                    if (vBanners == null || vBanners.Count <= 0)
                    {
                        tmpBanners = HandleGamePageBanner(tmpRsp.vBanners);
                    }
                    if (tmpBanners != null && tmpBanners.Count > 0)
                    {
                        vBanners = tmpBanners;
                        InitGamePageBanner();
                    }
                }
               
                // HandleLivingItem uses the current bShowOrderMoudle and bRecommendTag values,
                // which come from earlier state, because bRecommendTag is only updated further
                // down. When both conditions hold it also empties vRecommendLives.
                List<CardInfo> tmpData = HandleLivingItem(tmpRsp.vItems, iListRequestId);
                iHomePageCardShowLine = tmpRsp.iCardShowLine;
                LogHelper.LogInfo(string.Format("OnPcRecListHeaderByGame: HandleLivingItem vTempList.Count = {0}, iHomePageCardShowLine = {1}", tmpData.Count, iHomePageCardShowLine));
                ReportTabInterface();
                GenerateAccompany(3, tmpRsp.vACMasterList);
                GenerateShortPlay(3, tmpRsp.tCollectionModule);
                LogHelper.LogInfo(string.Format("GenerateShortPlay: bShowShortPlay = {0}", bShowShortPlay));
                ObservableCollection<LiveTagItem> tmpTagItems = null;
                //不刷新
                if (vFirstTags == null || vFirstTags.Count <= 0)
                {
                    tmpTagItems = HandleGamePageTags(tmpRsp);
                    // HandleGamePageTags always returns a collection, even on error, so reading
                    // Count here is fine.
                    LogHelper.LogInfo(string.Format("OnPcRecListHeaderByGame: HandleGamePageTags vTagTemp.Count = {0}", tmpTagItems.Count));
                    if (tmpTagItems != null && tmpTagItems.Count > 0)
                    {
                        // The first first-level tag becomes the selected one. Its id is used for
                        // the flow request at the end of this method.
                        LiveTagItem tmp = tmpTagItems[0];
                        sCurTagId = tmp.TagId;
                        SelTagId = tmp.TagId;
                        sReportCurTagName = tmp.TagName;
                        // Tag type 12 marks the recommend tag, which makes later HandleLivingItem
                        // calls merge the recommended cards into the flow list.
                        bRecommendTag = (tmp.iType == 12);//推荐tag
                    }
                }
                // With the order module hidden, no recommend view is shown. vRecommendLives is
                // still filled so HandleLivingItem can later move those cards into the flow list.
                if (!bShowOrderMoudle)
                {
                    RecommendCollectionView = null;
                    //不刷新
                    if (vRecommendLives == null || vRecommendLives.Count <= 0)
                    {
                        // On the first fill the list holds the same CardInfo objects as tmpData.
                        // Later fills update the existing instances in place, so bound items
                        // change without replacing the list.
                        vRecommendLives = new List<CardInfo>(tmpData);
                        LogHelper.LogInfo(string.Format("OnPcRecListHeaderByGame: refresh vRecommendLives vRecommendLives.Count = {0}", vRecommendLives.Count));
                    }
                    // Pads with blank cards up to the new length. For example, 4 existing cards
                    // and 6 new ones give two blank cards, then all 6 receive SetData. With 8
                    // existing and 6 new, the last 2 keep their old data.
                    while (vRecommendLives.Count < tmpData.Count)
                    {
                        vRecommendLives.Add(new CardInfo());//添加空白项光轮
                    }
                    for (int i = 0; i < Math.Min(vRecommendLives.Count, tmpData.Count); i++)
                    {
                        vRecommendLives[i].SetData(tmpData[i]);
                    }
                }
                else 
                {
                    // An empty result clears the recommend view and leaves vRecommendLives as it
                    // was.
                    if (tmpData == null || tmpData.Count<=0)
                    {
                        RecommendCollectionView = null;
                    }
                    else 
                    {
                        //不刷新
                        if (vRecommendLives == null || vRecommendLives.Count <= 0)
                        {
                            vRecommendLives = new List<CardInfo>(tmpData);
                            LogHelper.LogInfo(string.Format("OnPcRecListHeaderByGame: refresh vRecommendLives vRecommendLives.Count = {0}", vRecommendLives.Count));
                        }
                        while (vRecommendLives.Count < tmpData.Count)
                        {
                            vRecommendLives.Add(new CardInfo());//添加空白项光轮
                        }
                        for (int i = 0; i < Math.Min(vRecommendLives.Count, tmpData.Count); i++)
                        {
                            vRecommendLives[i].SetData(tmpData[i]);
                        }
                        bShowRecommend = tmpData.Count > 0;
                        if (bShowRecommend)
                        {
                            eDataMode = DataMode.DATA_SUCCEED;
                        }
                        // The view is built asynchronously on the UI thread, so it exists only
                        // after this callback has returned.
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            RecommendCollectionView = CollectionViewSource.GetDefaultView(vRecommendLives);
                            AdjustRecommendHeight();
                        });
                    }
                }


                // If no ad cards were counted, the ad funnel is told that this request produced an
                // empty response.
                if (AdvertiseVM.Instance.iAdvCardNum == 0)
                {
                    AdvertiseVM.Instance.AdvEmptyFunnelRspTrack(AdvertiseVM.Instance.sAdenvReqUniqIdTmp,PriviZa.EAdvertiseType.LivePageCardReq);
                }
                // vFirstTags is assigned only after a new tag set was built. So the flow request
                // for page 0 starts only on the first fill, not when tags already existed.
                if (tmpTagItems != null && tmpTagItems.Count > 0)
                {
                    vFirstTags = tmpTagItems;
                    GetPcRecListFlowByGame(iGameId, tmpTagItems[0].TagId, 0);
                }


                StartReportTimer();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
            finally
            {
                // In finally, so bRefreshing is cleared on every exit, including the early returns
                // and exceptions.
                bRefreshing = false;
            }
        }

        /// <summary>
        /// Builds and sends the flow request for one game, tag and page. It sends back the saved
        /// flow context and ad extension info. It stores gameid, page, list request id, ad id and
        /// the current ad card count in reqContext for OnPcRecListFlowByGame to read. Overwriting
        /// iLastReqId makes both response handlers drop any older response still pending.
        /// </summary>
        public void GetPcRecListFlowByGame(int gameid,string tag, int page)
        {
            try
            {
                // The report ids of the previous page are cleared before a new page loads.
                vLiveReportPid.Clear();
                UpdateExposureIds(gameid);
                GetPcRecListFlowByGameReq iReq = new GetPcRecListFlowByGameReq();
                iReq.tId = FXService.Instance.UserId();
                iReq.iGameId = gameid;
                iReq.sFilterTagId = tag;
                // Stored at request time so SwitchToPage can request another page of the same tag.
                sCurTagId = tag;
                // With no saved context, as after ResetContext, the request goes out without
                // vContext.
                if (vLivePageFlowContext != null && vLivePageFlowContext.Count>0)
                {
                    iReq.vContext = vLivePageFlowContext;
                }
                iReq.iIpStack = BelvaTra.Net.NetService.Instance.GetIPStack();
                iReq.iPage = page;
                // UpdateExposureIds runs first for the same game id, before its entry in
                // ReqReportId is read.
                iReq.vExposureId = ReqReportId[gameid];
                iReq.mpExtInfo = GetAdvertiseMapExtInfo();
                BelvaTra.Net.TafReq iTafReq = new BelvaTra.Net.TafReq();
                Dictionary<string, object> dicContext = new Dictionary<string, object>();
                dicContext.Add("iListRequestId", ListRequestId);
                // The key is always added, with an empty string as fallback, because
                // OnPcRecListFlowByGame reads it without checking.
                if (iReq.mpExtInfo.ContainsKey("adenv_req_uniq_id"))
                {
                    dicContext.Add("adenv_req_uniq_id", iReq.mpExtInfo["adenv_req_uniq_id"]);
                }
                else
                {
                    dicContext.Add("adenv_req_uniq_id", "");
                    LogUtils.Error("Advertise", $"{PriviZa.EAdvertiseType.LivePageCardReq}漏斗埋点req上报，adenv_req_uniq_id为空。这不应该出现。");
                }
                // The handler is attached before Req sends the packet, so the response always has
                // a receiver.
                iTafReq.OnCallRsp += new Action<BelvaTra.Net.TafRsp>(this.OnPcRecListFlowByGame);
                dicContext.Add("gameid", gameid);
                dicContext.Add("page", page);
                // A snapshot of the ad card count at send time. The response handler compares it
                // with the current count to see whether this flow added any ad cards.
                dicContext.Add("iAdvCardNum", AdvertiseVM.Instance.iAdvCardNum);
                iTafReq.reqContext = dicContext;
                iTafReq.reqPack = WupHelper.MakeupPacket(iReq, "wupui", "getPcRecListFlowByGame");
                // Only the id of the latest request is kept. The header handler compares against
                // the same field.
                this.iLastReqId = BelvaTra.Net.NetService.Instance.Req(iTafReq);
                AdvertiseVM.Instance.AdvFunnelReqTrack(dicContext["adenv_req_uniq_id"].ToString(), PriviZa.EAdvertiseType.LivePageCardReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// 请求返回
        /// </summary>
        private void OnPcRecListFlowByGame(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                // The context keys are the ones GetPcRecListFlowByGame wrote. A missing key
                // throws, and the catch below logs it.
                Dictionary<string, object> dicContext = obj.reqContext as Dictionary<string, object>;
                int iReqGameId = (int)dicContext["gameid"];
                int iReqPage = (int)dicContext["page"];
                int iListRequestId = (int)dicContext["iListRequestId"];
                int iAdvCardNum = (int)dicContext["iAdvCardNum"];
                AdvertiseVM.Instance.sAdenvReqUniqIdTmp = dicContext["adenv_req_uniq_id"].ToString();
                bool isSucceed = false;

                // A response for a game that is no longer selected is ignored entirely.
                if (iReqGameId != iNaviSelectedGameId)
                {
                    return;
                }
                List<CardInfo> tmpData;
                // A failure and a request-id mismatch both clear the card view, then fall through
                // to the reset at the end.
                if (obj.iSuccess != 0)
                {
                    LiveCardsCollectionView = null;
                    LogHelper.LogError(string.Format("OnPcRecListFlowByGame req live list error. game id:{0}, cur game id:{1}", iNeedRetryGameId, _lastEnterId));
                }
                else if (obj.rspPack == null || iLastReqId != obj.rspPack.RequestId)
                {
                    LiveCardsCollectionView = null;
                    LogHelper.LogError("OnPcRecListFlowByGame LiveCardsCollectionView = null");
                }
                else 
                {
                    GetPcRecListFlowByGameRsp tmpRsp = WupHelper.PacketToResp<GetPcRecListFlowByGameRsp>(obj.rspPack);
                    tmpData = new List<CardInfo>();
                    if (tmpRsp == null)
                    {
                        LogHelper.LogError("OnPcRecListFlowByGame rsp = null");
                    }
                    else
                    {
                        isSucceed = true;
                        if (isSucceed)
                        {
                            StartReportTimer();
                            // The returned context is sent back with the next page request.
                            // iMaxPage decides whether paging controls appear.
                            vLivePageFlowContext = tmpRsp.vContext;
                            this.iMaxPageCount = tmpRsp.iMaxPage;
                            LogHelper.LogInfo("OnPcRecListFlowByGame success");

                            // With the order module hidden and the recommend tag active, this call
                            // puts the recommended cards at the front of tmpData and empties
                            // vRecommendLives.
                            tmpData = HandleLivingItem(tmpRsp.vItems, iListRequestId);
                            // The single & on bools gives the same result as &&. It is true only
                            // when the order module is shown and the recommended list has cards.
                            bShowRecommend = vRecommendLives.Count > 0 & bShowOrderMoudle;
                            // The page counts as empty only when there is no recommend block, no
                            // flow card, and at most one first-level tag.
                            if (!bShowRecommend && tmpData.Count <= 0 && (vFirstTags == null || vFirstTags.Count <= 1))
                            {
                                LogHelper.LogError("OnPcRecListFlowByGame 推荐、order和全部都为空");
                                eDataMode = DataMode.DATA_NONE;
                            }
                            else
                            {
                                
                                foreach (CardInfo tempCard in tmpData)
                                {
                                    // Every flow card is marked Virtual before it is shown.
                                    tempCard.eListType = CardInfo.ListType.Virtual;
                                }
                                LogHelper.LogInfo(string.Format("OnPcRecListFlowByGame: HandleLivingItem vTemp.Count = {0}", tmpData.Count));
                                HandleLiveFlowByGame(tmpData);
                                // If the ad card count has not changed since the request was sent,
                                // this flow added no ad cards, and the ad funnel is told that the
                                // response was empty.
                                if (AdvertiseVM.Instance.iAdvCardNum == iAdvCardNum)
                                {
                                    AdvertiseVM.Instance.AdvEmptyFunnelRspTrack(AdvertiseVM.Instance.sAdenvReqUniqIdTmp, PriviZa.EAdvertiseType.LivePageCardReq);
                                }
                                // The return skips the reset below, which only runs on failed or
                                // empty responses.
                                return;
                            }
                        }
                    }
                }
                // The reset clears the flow context and sets one page. HandleLivingItem runs on an
                // empty list, which can still merge and clear the recommended cards. Its result is
                // only logged.
                vLivePageFlowContext = null;
                iMaxPageCount = 1;
                tmpData = HandleLivingItem(new List<PcRecItem>(), 0);
                LogHelper.LogInfo(string.Format("OnPcRecListFlowByGame: HandleLivingItem vTemp.Count = {0}", tmpData.Count));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Decides between an empty page and showing the flow cards. It is empty only if there are
        /// no cards, banners, accompany data or short-play data, and no card in vRecommendCardList
        /// has a type other than kNone. Otherwise it rebuilds vLives and its view on the UI thread.
        /// </summary>
        private void HandleLiveFlowByGame(List<CardInfo> vTemp)
        {
            try
            {
                if ((vTemp == null || vTemp.Count <= 0) && (vBanners == null || vBanners.Count <= 0) && (tAccompanyMaster == null || tAccompanyMaster.vData == null || tAccompanyMaster.vData.Count==0 ) && (tShortPlayInfo == null || tShortPlayInfo.vData == null || tShortPlayInfo.vData.Count==0 ))
                {
                    bool bAdv = false;
                    //全是广告
                    if (vRecommendCardList != null && vRecommendCardList.Count>0)
                    {
                        for (int i = 0; i < vRecommendCardList.Count; i++)
                        {
                            if (vRecommendCardList[i].eCardType != CardType.kNone)
                            {
                                bAdv = true;
                                break;
                            }
                        }
                    }
         
                    if (!bAdv)
                    {
                        LogHelper.LogError("HandleLiveFlowByGame: DataMode.DATA_NONE");
                        LiveCardsCollectionView = null;
                        eDataMode = DataMode.DATA_NONE;
                        return;
                    }
                }
                // bShowPageCtrl is only ever switched on here. ResetAllItems switches it off.
                if (iMaxPageCount>=2)
                {
                    bShowPageCtrl = true;
                }

                
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // A new collection replaces vLives. iCurLiveCardListCount is set before
                        // SetLiveCardsFilfter because the filter's row arithmetic reads it.
                        vLives = new ObservableCollection<CardInfo>(vTemp);     
                        iCurLiveCardListCount = vLives.Count;
                        LiveCardsCollectionView = CollectionViewSource.GetDefaultView(vLives);
                        SetLiveCardsFilfter();

                        // A tag the user clicked earlier is selected again after the list is
                        // rebuilt.
                        if (LastClickTagInfo != null)
                        {
                            ChangeSelectedTag(LastClickTagInfo.TagId, LastClickTagInfo.TagType, LastClickTagInfo.TagShowName);
                        }
                        eDataMode = DataMode.DATA_SUCCEED;
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.ToString());
                    }
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Takes TitleGrid's vertical offset inside outsideGrid, then sends the page request and
        /// scrolls the outer viewer to that offset. The request is asynchronous, so the scroll
        /// happens right away, not after the new cards arrive.
        /// </summary>
        public void SwitchToPage(int page)
        {
            double pos = TitleGrid.TransformToAncestor(outsideGrid).Transform(new Point(0, 0)).Y;
            GetPcRecListFlowByGame(iNaviSelectedGameId,sCurTagId, page);
            OutsideScrollViewer.ScrollToVerticalOffset(pos);
        }
        /// <summary>
        /// Wraps each banner and gives it its position as iIndex. A null list gives an empty
        /// collection. An exception returns the banners built up to that point.
        /// </summary>
        private ObservableCollection<GameBannerItem> HandleGamePageBanner(List<ZENTERIX.BannerItem> rsp)
        {
            ObservableCollection<GameBannerItem> tmpBanners = new ObservableCollection<GameBannerItem>();
            try
            {
                if (rsp == null) return tmpBanners;

                foreach (ZENTERIX.BannerItem c in rsp)
                {
                    GameBannerItem gameBanner = new GameBannerItem();
                    gameBanner.Item = c;
                    gameBanner.iIndex = tmpBanners.Count;
                    tmpBanners.Add(gameBanner);
                }
            }
            catch (Exception e)
            {

            }
            return tmpBanners;
        }
        /// <summary>
        /// Turns response items into CardInfo objects and gives each its list position in
        /// iIndexPos. With the order module hidden and the recommend tag active, it first copies
        /// the recommended cards whose type is not kNone to the front, marked Virtual. Response
        /// items are then converted as ad cards or live cards.
        /// </summary>
        private List<CardInfo> HandleLivingItem(List<PcRecItem> rsp, int iListRequestId)
        {
            List<CardInfo> tempData = new List<CardInfo>();
            try
            {
                if (!bShowOrderMoudle && bRecommendTag)
                {
                     foreach (CardInfo c in vRecommendLives)
                    {
                        if (c.eCardType != CardType.kNone)
                        {
                            CardInfo tempCardInfo = new CardInfo();
                            CardInfo tempSrcCardInfo = c;
                            tempSrcCardInfo.eListType = CardInfo.ListType.Virtual;
                            tempCardInfo.SetData(tempSrcCardInfo);
                            tempCardInfo.iIndexPos = tempData.Count;
                            tempData.Add(tempCardInfo);
                        }
                    }
                    vRecommendLives.Clear();
                }
                // The cap counts only non-null items and is decremented before a card is built.
                // Item n passes while 200 - n > 0, so at most 199 items are used. The copied
                // recommended cards do not count toward it.
                int iMaxCount = 200;
                int colPosIndex = 0;
                foreach (PcRecItem pcRecItem in rsp)
                {
                    colPosIndex++;
                    if (pcRecItem == null || pcRecItem.tItem == null)
                    {
                        continue;
                    }
                    UserRecItem tItem = pcRecItem.tItem;
                    if (--iMaxCount <= 0) break;
                    CardInfo Card = new CardInfo()
                    {
                        sCoverUrl = tItem.sCoverUrl,
                        sNick = tItem.sNickName,
                        sLiveDesc = tItem.sTitle.Replace("\r\n", " ").Replace("\n", " "),
                        lReportId = tItem.lUid,
                        lPresenterId = (long)tItem.lUid,
                        sTraceId = tItem.sTraceId,
                        iGameId = tItem.iGameId,
                        sGameName = tItem.sGameName,
                        mpContext = pcRecItem.mpContext
                    };
                    // Query parameters from sAction replace the channel, sub-channel, presenter
                    // and source-type values. A non-numeric value makes Parse throw, the outer
                    // catch ends the loop, and the cards built so far are returned.
                    Dictionary<string, string> dicBack = _analysisActionString(tItem.sAction);
                    if (dicBack != null && dicBack.Count != 0)
                    {

                        if (dicBack.ContainsKey("channelid"))
                        {
                            Card.lChannelId = long.Parse(dicBack["channelid"].ToString());
                        }
                        if (dicBack.ContainsKey("subid"))
                        {
                            Card.lSubchannel = long.Parse(dicBack["subid"].ToString());
                        }
                        if (dicBack.ContainsKey("liveuid"))
                        {
                            Card.lPresenterId = long.Parse(dicBack["liveuid"].ToString());
                        }
                        if (dicBack.ContainsKey("sourcetype"))
                        {
                            Card.iSourceType = int.Parse(dicBack["sourcetype"].ToString());
                        }
                    }

                    // View type 11 is an ad item. AdvertiseVM.SetAdvCard builds the card, and a
                    // null result skips the item. For a kAdvCard, the card's position in tempData
                    // is recorded and a Rsp track is reported.
                    if (tItem.iViewType == 11)
                    {
                        Card.iReportCardType = tItem.tMCard.iCardType;
                        CardInfo tTempCard = AdvertiseVM.Instance.SetAdvCard(tItem.tMCard, Card, PriviZa.EAdvertiseType.LivePageCardReq, iListRequestId);
                        if (tTempCard == null)
                        {
                            LogUtils.Error("Advertise", $"信息流卡片广告信息（品类）：无法显示广告卡片，卡片在第{tempData.Count}个位置，");
                            continue;
                        }
                        else
                        {
                            if (tTempCard.eCardType == CardType.kAdvCard)
                            {
                                LogUtils.Log("Advertise", $"信息流卡片广告信息（品类）：卡片在第{tempData.Count}个位置");
                                if (tTempCard.tAdvInfo != null)
                                {
                                    tTempCard.tAdvInfo.iCardIndex = tempData.Count;
                                    tTempCard.tAdvInfo.FunnelTrackInfo.CardPosition = tTempCard.tAdvInfo.iCardIndex;
                                    tTempCard.tAdvInfo.ReportTrack(PriviZa.ETrackType.Rsp);
                                }
                            }
                            tTempCard.iIndexPos = tempData.Count;
                            tempData.Add(tTempCard);
                        }

                    }
                    else
                    {
                        Card.eCardType = CardType.kLive;
                        if (tItem.vCornerMarks != null)
                        {
                            // Counts the position-2 marks applied so far. Only the first two with
                            // non-null text are used.
                            int iSubtitle = 0; //副标题个数
                            foreach (CornerMark mark in tItem.vCornerMarks)
                            {

                                if (mark.iPos == 4)//观众人数
                                {
                                    Card.sAudienceCount = mark.sText;
                                }
                                else if (mark.iPos == 2 && mark.sText != null)
                                {
                                    // Each of the two marks writes to one of three field groups,
                                    // chosen by its content. If both marks go to the same group,
                                    // the second one wins. For example, two plain marks leave the
                                    // second mark's text in sRightTopNormalText.
                                    if (iSubtitle < 2)
                                    {
                                        if (mark.sText.Contains("蓝光"))
                                        {
                                            Card.sBlueLight = mark.sText;
                                        }
                                        else if (!string.IsNullOrEmpty(mark.iBackImage))
                                        {
                                            Card.sRightTopTextIconBgUrl = mark.iBackImage;
                                            Card.sRightTopTextIconUrl = mark.sIcon;
                                            Card.sRightTopTextIconTextColor = mark.sTextColor;
                                            Card.sRightTopTextIconText = mark.sText;
                                        }
                                        else
                                        {
                                            Card.sRightTopNormalText = mark.sText;
                                            Card.sRightTopNormalIcon = mark.sIcon;
                                        }

                                        iSubtitle++;
                                    }
                                }
                                else if (mark.iPos == 1)//左上角
                                {
                                    // Only the first top-left mark is applied. Later marks are
                                    // ignored once either top-left text is set.
                                    if (string.IsNullOrEmpty(Card.sLeftTopTextIconText) && string.IsNullOrEmpty(Card.sLeftTopNormalText))//不设置了
                                    {
                                        if (!string.IsNullOrEmpty(mark.iBackImage))
                                        {
                                            Card.sLeftTopTextIconBgUrl = mark.iBackImage;
                                            Card.sLeftTopTextIconUrl = mark.sIcon;
                                            Card.sLeftTopTextIconTextColor = mark.sTextColor;
                                            Card.sLeftTopTextIconText = mark.sText;
                                        }
                                        else
                                        {
                                            Card.sLeftTopNormalText = mark.sText;
                                        }
                                    }
                                }
                                else if (mark.iPos == 10)//左下
                                {
                                    Card.sLeftBottomUpperText = mark.sText;
                                    Card.sLeftBottomUpperTextColor = mark.sTextColor;
                                }

                            }
                        }
                        GenerateIneractData(Card, pcRecItem);
                        // iIndexPos equals the card's index in the list. SetLiveCardsFilfter uses
                        // it to hide the last partial row.
                        Card.iIndexPos = tempData.Count;
                        tempData.Add(Card);
                        
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return tempData;
        }
        /// <summary>
        /// Parses the query part of an action string into key/value pairs. For example,
        /// "a?channelid=5&amp;subid=7" gives channelid=5 and subid=7. A string with zero or several
        /// '?' gives an empty result, and a pair without exactly one '=' is skipped. Values are not
        /// URL-decoded. A repeated key makes Add throw, and the pairs read before it are returned.
        /// </summary>
        private Dictionary<string, string> _analysisActionString(string sAction)
        {
            Dictionary<string, string> dicRsp = new Dictionary<string, string>();
            try
            {
                if (sAction == null || sAction.Length == 0)    return dicRsp;
                if (!sAction.Contains("?"))                    return dicRsp;

                char[] chars = new char[] { '?' };
                string[] startSplitRsp = sAction.Split(chars);
                if (startSplitRsp == null || startSplitRsp.Length != 2)     return dicRsp;

                chars = new char[] { '&' };
                string[] attrs = startSplitRsp[1].Split(chars);
                if (attrs == null || attrs.Length == 0)     return dicRsp;

                chars = new char[] { '=' };
                foreach (string s in attrs)
                {
                    if (s.Contains("="))
                    {
                        string[] kv = s.Split(chars);
                        if (kv != null && kv.Length == 2)
                        {
                            dicRsp.Add(kv[0], kv[1]);
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
            return dicRsp;
        }

        /// <summary>
        /// Keeps only first-level tags, meaning sParentTagId is an empty string, not null. TagType
        /// is 2 when another tag names this one as its parent and 1 otherwise. vFilterTag holds the
        /// serialized FilterTag.
        /// </summary>
        ObservableCollection<LiveTagItem> HandleGamePageTags(GetPcRecListHeaderByGameRsp rsp)
        {
            ObservableCollection<LiveTagItem> tmpTags = new ObservableCollection<LiveTagItem>();
            try
            {
                if (rsp == null || rsp.vChildFilterTags == null)
                {
                    return tmpTags;
                }
                foreach (FilterTag iTag in rsp.vChildFilterTags)
                {
                    if (iTag.sParentTagId != null && iTag.sParentTagId.Length == 0 ) //一级tag
                    {
                        LiveTagItem tagItem = new LiveTagItem();
                        tagItem.TagId = iTag.sId;
                        tagItem.TagName = iTag.sName;
                        tagItem.TagShowName = iTag.sName;
                        tagItem.vFilterTag = WupHelper.RespToBytes(iTag).ToList();
                        tagItem.iType = iTag.iType;
                        bool hasChildren = HasChildrenTag(rsp.vChildFilterTags, iTag.sId);
                        if (hasChildren)
                        {
                            tagItem.TagType = 2;
                        }
                        else
                        {
                            tagItem.TagType = 1;
                        }
                        tmpTags.Add(tagItem);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
            return tmpTags;
        }

        /// <summary>
        /// Linear scan for any tag whose parent id equals PTagId. An empty PTagId returns false,
        /// which stops it from matching every first-level tag, since their parent ids are empty.
        /// </summary>
        bool HasChildrenTag(List<FilterTag> Tags, string PTagId)
        {
            try
            {
                if (Tags == null || Tags.Count == 0 || PTagId == null || PTagId.Length == 0)
                {
                    return false;
                }
                foreach (FilterTag tag in Tags)
                {
                    if (tag.sParentTagId == PTagId)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Clears what the page shows before another game or refresh loads. Recommended slots are
        /// blanked in place with SetData, so their count stays the same and later responses update
        /// the same objects. vFirstTags and vBanners become empty collections, so the next header
        /// response builds them again. The three ad card counters go back to 0.
        /// </summary>
        public void ResetAllItems()
        {
            try
            {
                this.RecommendCollectionView = null;
                this.LiveCardsCollectionView = null;
                vLives.Clear();

                vCardList.Clear();
                // One blank card is the SetData source for every slot below.
                CardInfo card = new CardInfo();
                BannerType = (int)EBannerType.None;
                bReqFaceAdv = false;
                for (int i = 0; i < vRecommendCardList.Count; i++)
                {
                    vRecommendCardList[i].SetData(card);
                }
                for (int i = 0; i < vRecommendLives.Count; i++)
                {
                    vRecommendLives[i].SetData(card);
                }

                this.vFirstTags = new ObservableCollection<LiveTagItem>();
                this.vBanners = new ObservableCollection<GameBannerItem>();
                this.GameListRsp = null;

                SelTagId = "";
                this.sCurTagId = "";
                bShowPageCtrl = false;
                this.iMaxPageCount = 0;
                bRecommendTag = false;
                bAccompanyTag = false;
                bShowShortPlay = false;
                bShowAccompany = false;
                iCurLiveCardListCount = 0;
                this.bImpressionShortPlayFinish = false;
                AdvertiseVM.Instance.iAdvVideoCardNum = 0;
                AdvertiseVM.Instance.iAdvCardNum = 0;
                AdvertiseVM.Instance.iEmulatorCardNum = 0;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// With all four contexts null, the next home-page and live-page requests start without
        /// server paging context.
        /// </summary>
        public void ResetContext()
        {
            try
            {
                vHomePageFlowContext = null;
                vHomePageHeaderContext = null;
                vLivePageFlowContext = null;
                vLivePageHeaderContext = null;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        public long GetTime()
        {
            // A tick is 100 ns, so dividing by 10000 gives milliseconds since 0001-01-01 UTC.
            return DateTime.UtcNow.Ticks / 10000;
        }

        public void OnRowCountChanged(int newRowCount)
        {
            // The filter only depends on the row count, so it is rebuilt only when the count
            // actually changes.
            if (newRowCount != this.iOneRowCount)
            {
                this.iOneRowCount = newRowCount;
                SetLiveCardsFilfter();
            }
        }

        /// <summary>
        /// 设置LiveCardsCollectionView的过滤器
        /// </summary>
        public void SetLiveCardsFilfter()
        {
            // With more than 40 cards and a last row that is not full, cards at or past the last
            // full row are hidden. For example, 43 cards at 5 per row gives 43 % 5 = 3 and
            // maxShowCount = 40, so positions 40 to 42 are hidden. With 40 or fewer cards, or an
            // exact multiple of the row count, the filter is removed.
            try
            {
                if (LiveCardsCollectionView != null && iCurLiveCardListCount > 0)
                {
                    int tempValue = iCurLiveCardListCount % this.iOneRowCount;
                    if (iCurLiveCardListCount > 40 && tempValue != 0)
                    {
                        int maxShowCount = this.iCurLiveCardListCount - this.iCurLiveCardListCount % iOneRowCount;
                        LiveCardsCollectionView.Filter = new Predicate<object>(item =>
                        {
                            CardInfo itemTmp = item as CardInfo;
                            if (itemTmp == null)
                            {
                                return false;
                            }
                            if (itemTmp.iIndexPos >= maxShowCount)
                            {
                                return false;
                            }
                            return true;
                        });
                    }
                    else
                    {
                        LiveCardsCollectionView.Filter = null;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }
        /// <summary>
        /// Maps each message type's full name to a handler and adds those names to
        /// msgBus.vRegisters. All messages go through OnInvokeBusRecv. The keys and callback are
        /// set before MsgService.Register is called.
        /// </summary>
        void InitMsgBus()
        {
            try
            {
                dictMsgAction= new Dictionary<string, Action<List<byte>>>{
                { typeof(ExperimentInfo).ToString(), OnABExperimentInfo},
                { typeof(VelreNex.SolvoVo.RefreshPage).ToString(), OnRefreshList },
                { typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString(), OnLoginStateChange },
                { typeof(BelvaTra.Net.WSConnectedEvent).ToString(), OnWSConnectedMsgAction },
                { typeof(VelreNex.Applet.CefSharpInitializeReady).ToString(), OnCefSharpInitializeReady },
                { typeof(VelreNex.GameStation.GameStateChanged).ToString(), OnGameStateChanged },
                { typeof(VelreNex.SolvoVo.EnterWatch).ToString(), OnEnterWatch }
                };
                foreach (var kv in dictMsgAction)
                {
                    msgBus.vRegisters.Add(kv.Key);
                }
                msgBus.InvokeBusRecv = new Action<string, List<byte>,IMsgBus ,bool,Dictionary<string, object>>(this.OnInvokeBusRecv);
                MsgService.Register(msgBus);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }

        }

    }
}
