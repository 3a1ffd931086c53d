/*
 * Fetches a guild's revenue figures and shows them in several sections: a presenter stream list,
 * gift, noble and guard share sections that each have a chart and a paged detail list, and the
 * start of a presenter live-detail list. Chart requests check a 1500 ms throttle and the current
 * guild, build a packet through Wup.WupHelper, attach the matching handler and send it with
 * NetService. Each handler decodes the reply, builds new items and passes them to the UI thread
 * through Helper.InvokeOnUIAsync, where an event tells the view which range changed. The list
 * sections keep state per section: search text, date stamp, a display mode (0 for paging, 1 for
 * search) and the id of the latest first-page request, which lets late replies from an older query
 * be dropped. In the gift, noble and guard sections a Retry method resets that state and asks for
 * page 1, and the Increase method asks for more pages only while every page so far came back full.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UI;
using Zenterix.Association.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Zenterix.Association.ViewModel
{
    partial class AssociationViewModel : ViewModelBase
    {
        // 主播流水 start

        void OnReqAssoDataPresenterStreamDetailAction(TafRsp obj)
        {
            // Handles a presenter stream detail reply: it decodes the packet, copies at most one
            // capped batch of entries into new items, then on the UI thread either appends them to
            // vPStreamItems or replaces that list, depending on the request's context.
            ObservableCollection<AssoStreamPDetailItem> TempData = null;
            try
            {
                // reqContext is read twice below to choose between append and replace, so a reply
                // without it is dropped here along with empty packets.
                if (obj == null || obj.rspPack == null || obj.reqContext == null)
                {
                    LogUtils.Log(LogTag, "packet is null", LogUtils.LogLevel.ERR);
                    return;
                }
                // PacketToResp turns the raw packet into the typed reply; a null result, or a
                // reply missing the income info or its list, ends the handler with a log line and
                // leaves the current list as it was.
                GetChannelProfileIncomeDetailRsp retPack = Wup.WupHelper.PacketToResp<GetChannelProfileIncomeDetailRsp>(obj.rspPack);
                if (retPack == null || retPack.tChannelProfileIncomeInfo == null || retPack.tChannelProfileIncomeInfo.vChannelProfileIncomeList == null)
                {
                    LogUtils.Log(LogTag, "rsp or list is null", LogUtils.LogLevel.ERR);
                    return;
                }
                // The income total is stored as soon as the reply decodes, before any item is
                // built, so it is kept even if a later step throws.
                PresenterStreamIncomeSum = retPack.tChannelProfileIncomeInfo.dIncomeSum;
                TempData = new ObservableCollection<AssoStreamPDetailItem>();
                // An empty context means plain paging, where at most 50 entries are kept, the same
                // page size the Increase method asks for; any other context means a search reply,
                // capped at PStreamSeaTotal. Example: a paging reply with 60 entries yields 50
                // items, and a search reply with 12 entries and PStreamSeaTotal of 30 yields all
                // 12.
                int TotalCount = string.IsNullOrEmpty(obj.reqContext.ToString()) ? 50 : PStreamSeaTotal;
                int LoopCount = 0;
                foreach (var item in retPack.tChannelProfileIncomeInfo.vChannelProfileIncomeList)
                {
                    AssoStreamPDetailItem NewOne = new AssoStreamPDetailItem();
                    NewOne.Logo = item.sLogo;
                    NewOne.Nick = item.sNick;
                    NewOne.YYId = item.lYYid;
                    NewOne.Stream = item.dIncome;
                    TempData.Add(NewOne);
                    LoopCount++;
                    // The count rises before the check, so the cap is inclusive: with TotalCount
                    // 50 the loop stops right after the fiftieth item. A TotalCount of 0 or less
                    // still lets one item through, because the first check comes after the first
                    // add.
                    if (LoopCount >= TotalCount)
                    {
                        break;
                    }
                }
                // Items are built where the handler runs, but the shared collection and the list
                // event are touched only inside this UI-thread callback.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // A reply whose id is below the latest first-page id belongs to a query
                        // started before the newest reset, and adding it would mix old rows into
                        // the new list. The check runs here, at UI time, so it compares against
                        // the newest stored id rather than the one current when decoding began.
                        if (obj.iReqId < PStreamFirstReqId)
                        {
                            return;
                        }
                        // Paging mode appends the batch to the existing collection and reports the
                        // index it starts at and how many rows it added. Example: with 50 rows
                        // shown and 50 new ones, the event gets (50, 50). If the collection is
                        // null the batch is dropped and no event fires.
                        if (string.IsNullOrEmpty(obj.reqContext.ToString()))
                        {
                            if (vPStreamItems != null)
                            {
                                int Index = vPStreamItems.Count;
                                foreach (var item in TempData)
                                {
                                    vPStreamItems.Add(item);
                                }
                                AssoDataPStreamListEvent?.Invoke(Index, TempData.Count);
                            }
                        }
                        else
                        {
                            // Search mode swaps in the new collection object, so the event reports
                            // the range from 0 with the new count.
                            vPStreamItems = TempData;
                            AssoDataPStreamListEvent?.Invoke(0, TempData.Count);
                        }
                    }
                    catch (Exception e)
                    {

                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, e.Message, LogUtils.LogLevel.ERR);
            }
        }

        /// <summary>
        /// Asks for the next page of the presenter stream list; it does nothing in search mode,
        /// within 1500 ms of its last accepted call, or when the row count shows the last page was
        /// short.
        /// </summary>
        public void IncreasePresenterStreamListItem()
        {
            try
            {
                // Only display mode 0 pages further; a search result is held as one capped reply.
                if (PStreamListDisplayMode != 0)
                {
                    return;
                }
                // A call within 1500 ms of the last accepted one is ignored, which keeps repeated
                // calls from sending duplicate page requests before the first answer arrives.
                if ((long)(DateTime.Now - LastIncTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                // A count that is a nonzero multiple of 50 means every page so far came back full,
                // so another may exist; a short page ends paging. Example: 100 rows ask for more,
                // 73 rows do not. A stamp of 0 or less means no query date is set.
                if (vPStreamItems == null || vPStreamItems.Count == 0 || vPStreamItems.Count % 50 != 0 || PStreamCurStamp <= 0)
                {
                    return;
                }
                LogUtils.Log(LogTag, "", LogUtils.LogLevel.ERR);
                // The time is stamped only after every check passes, so rejected calls do not move
                // the throttle window.
                LastIncTime = DateTime.Now;
                // The next page index follows from the row count: 100 rows are two full pages, so
                // page 3 is asked for with size 50.
                ReqAssoDataPresenterStreamDetail(PStreamCurStamp, PStreamSeaText, (vPStreamItems.Count / 50) + 1, 50);
            }
            catch (Exception e)
            {

            }
        }

        // 主播流水 end

        // 礼物分成 start

        public void ReqAssoDataGiftSharedChartData(int TimeStamp)
        {
            // Requests the gift section's chart data for the given stamp and the current guild;
            // the reply goes to OnReqAssoDataGiftSharedChartDataAction.
            try
            {
                // Calls within 1500 ms of the last sent gift chart request are dropped rather than
                // queued, so only the first of a burst goes out.
                if ((long)(DateTime.Now - LastGiftChartTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                // Without a current guild there is no channel id to send, and a stamp of 0 or less
                // counts as unset; both cases return without touching the throttle time.
                if (CurGuildInfo == null || TimeStamp <= 0)
                {
                    return;
                }
                LastGiftChartTime = DateTime.Now;
                GetChannelDailyDetailReq Request = new GetChannelDailyDetailReq();
                Request.tUserId = FXService.Instance.UserId();
                Request.lChannelId = CurGuildInfo.lChannelId;
                Request.iDateTime = TimeStamp;
                TafReq req = new TafReq();
                // The packet names the remote service and function; the noble and guard chart
                // requests use the same request type and differ only in the function name,
                // throttle field and handler.
                req.reqPack = Wup.WupHelper.MakeupPacket(Request, "webThriftui", "datastat_getChannelMonthGiftIncome");
                req.OnCallRsp += OnReqAssoDataGiftSharedChartDataAction;
                // Chart replies carry no first-request id check, so the id returned by Req is not
                // kept.
                NetService.Instance.Req(req);
                string logStr = string.Format("uid={0}, guildId={1}, stamp={2}", Request.tUserId.lUid, Request.lChannelId, TimeStamp);
                LogUtils.Log(LogTag, logStr, LogUtils.LogLevel.ERR);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Handles a gift chart reply: it stores the income total, turns each list entry into an X
        /// label and a Y value, and raises AssoDataGiftSharedEvent on the UI thread with the two
        /// lists, which stay paired by index.
        /// </summary>
        void OnReqAssoDataGiftSharedChartDataAction(TafRsp obj)
        {
            List<string> vTempAxisPointX = null;
            List<double> vTempAxisPointY = null;
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    LogUtils.Log(LogTag, "packet is null", LogUtils.LogLevel.ERR);
                    return;
                }
                GetChannelGoldbeanDailyIncomeRsp retPack = Wup.WupHelper.PacketToResp<GetChannelGoldbeanDailyIncomeRsp>(obj.rspPack);
                if (retPack == null || retPack.tGoldbeanDailyIncomeInfo == null)
                {
                    LogUtils.Log(LogTag, "rsp or tData is null", LogUtils.LogLevel.ERR);
                    return;
                }
                // The total is stored before the points are parsed, so it is kept even when
                // parsing fails later.
                GiftSharedSum = retPack.tGoldbeanDailyIncomeInfo.lIncomeSum;
                vTempAxisPointX = new List<string>();
                vTempAxisPointY = new List<double>();
                // A null entry list still leads to the event, fired with two empty lists.
                if (retPack.tGoldbeanDailyIncomeInfo.vChannelIncomeList != null)
                {
                    foreach (var item in retPack.tGoldbeanDailyIncomeInfo.vChannelIncomeList)
                    {
                        vTempAxisPointX.Add(item.sXData);
                        // double.Parse uses the current culture and throws on text it cannot read;
                        // the outer catch then logs the message and no event is raised for that
                        // reply.
                        vTempAxisPointY.Add(double.Parse(item.sYData));
                    }
                }
                // The two lists are fresh locals built for this reply, so the UI callback does not
                // share them with any later reply.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        AssoDataGiftSharedEvent?.Invoke(vTempAxisPointX, vTempAxisPointY);
                    }
                    catch (Exception e)
                    {

                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, e.Message, LogUtils.LogLevel.ERR);
            }
        }

        /// <summary>
        /// Starts a new gift-share list query: it resets the section's state and asks for page 1.
        /// IncreaseGiftSharedListItem reuses the stamp and search text stored here, so this must
        /// run first.
        /// </summary>
        public void RetryReqAssoDataGiftSharedListData(int TimeStamp, string SearchText = "")
        {
            try
            {
                // Uses its own time field, so a gift chart request does not block a list reset and
                // the reverse.
                if ((long)(DateTime.Now - LastGiftListTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                LogUtils.Log(LogTag, "", LogUtils.LogLevel.ERR);
                LastGiftListTime = DateTime.Now;
                // GiftSharedSum is also written by the gift chart handler; resetting it here
                // leaves it at 0 until that handler next writes it.
                GiftSharedSum = 0;
                // The collection is cleared in place rather than replaced, so a paging reply
                // appends into the same object; a search reply swaps in a new one.
                vGiftSharedItems?.Clear();
                GiftSharedSeaText = SearchText;
                GiftSharedCurStamp = TimeStamp;
                // Empty search text selects mode 0 (paging); any text selects mode 1, in which
                // IncreaseGiftSharedListItem does nothing.
                GiftSharedListDisplayMode = string.IsNullOrEmpty(SearchText) ? 0 : 1;
                // PageIndex and PageSize take their defaults, 1 and 50, so this request records
                // its id as the first-page id.
                ReqAssoDataGiftSharedListData(TimeStamp, SearchText);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Builds and sends one page request for the gift-share list. It has no throttle of its
        /// own; the Retry and Increase callers apply theirs.
        /// </summary>
        void ReqAssoDataGiftSharedListData(int TimeStamp, string SearchText = "", int PageIndex = 1, int PageSize = 50)
        {
            try
            {
                // A missing guild or unset stamp returns before sending, so GiftSharedFirstReqId
                // keeps its previous value in that case.
                if (CurGuildInfo == null || TimeStamp <= 0)
                {
                    return;
                }
                GetChannelGoldbeanDetailReq Request = new GetChannelGoldbeanDetailReq();
                Request.tUserId = FXService.Instance.UserId();
                Request.lChannelId = CurGuildInfo.lChannelId;
                Request.iDateTime = TimeStamp;
                // The search text goes in the nick field; an empty string sends no filter text.
                Request.nick = SearchText;
                Request.iPage = PageIndex;
                Request.iPageSize = PageSize;
                TafReq req = new TafReq();
                // The same text rides along as reqContext, which the reply handler reads to tell a
                // search reply from a paging reply.
                req.reqContext = SearchText;
                req.reqPack = Wup.WupHelper.MakeupPacket(Request, "webThriftui", "datastat_getChannelGiftDetail");
                req.OnCallRsp += OnReqAssoDataGiftSharedListDataAction;
                // A first page starts the list afresh, so answers to the requests sent before it are
                // dropped when they arrive.
                int ReqId = NetService.Instance.Req(req);
                // Later pages leave the stored id alone, and a reply passes the handler's check
                // only if its id is not below it.
                if (PageIndex == 1)
                {
                    GiftSharedFirstReqId = ReqId;
                }
                string logStr = string.Format("uid={0}, guildId={1}, stamp={2}, index={3}, text={4}", Request.tUserId.lUid, Request.lChannelId, TimeStamp, PageIndex, SearchText);
                LogUtils.Log(LogTag, logStr, LogUtils.LogLevel.ERR);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Handles a gift-share list reply in the same steps as the presenter stream handler:
        /// decode, build one capped batch of items, then on the UI thread drop stale replies and
        /// append to or replace vGiftSharedItems.
        /// </summary>
        void OnReqAssoDataGiftSharedListDataAction(TafRsp obj)
        {
            ObservableCollection<AssoGiftSharedDetailItem> TempData = null;
            try
            {
                if (obj == null || obj.rspPack == null || obj.reqContext == null)
                {
                    LogUtils.Log(LogTag, "packet is null", LogUtils.LogLevel.ERR);
                    return;
                }
                GetChannelGiftDetailRsp retPack = Wup.WupHelper.PacketToResp<GetChannelGiftDetailRsp>(obj.rspPack);
                if (retPack == null || retPack.tChannelGiftInfo == null || retPack.tChannelGiftInfo.vChannelGiftDetailList == null)
                {
                    LogUtils.Log(LogTag, "rsp or tData is null", LogUtils.LogLevel.ERR);
                    return;
                }
                TempData = new ObservableCollection<AssoGiftSharedDetailItem>();
                // Search replies are capped by PStreamSeaTotal, the same field the presenter
                // stream handler reads, and paging replies at 50.
                int TotalCount = string.IsNullOrEmpty(obj.reqContext.ToString()) ? 50 : PStreamSeaTotal;
                int LoopCount = 0;
                foreach (var item in retPack.tChannelGiftInfo.vChannelGiftDetailList)
                {
                    AssoGiftSharedDetailItem NewOne = new AssoGiftSharedDetailItem();
                    NewOne.Date = item.sDate;
                    // tProfileUserInfo is read with no null check; a null value for any entry
                    // throws, the outer catch logs it, and the whole batch is dropped, items built
                    // so far included.
                    NewOne.Nick = item.tProfileUserInfo.sNick;
                    NewOne.Level = item.sProfileIncomeLevel;
                    NewOne.Income = item.lOwIncomeGoldbean;
                    TempData.Add(NewOne);
                    LoopCount++;
                    if (LoopCount >= TotalCount)
                    {
                        break;
                    }
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // GiftSharedFirstReqId is set on each page-1 request, so replies to a
                        // query that a newer Retry replaced are discarded here.
                        if (obj.iReqId < GiftSharedFirstReqId)
                        {
                            return;
                        }
                        // Mirrors the presenter stream handler: an empty context appends and
                        // reports the start index and batch length, any other context replaces.
                        if (string.IsNullOrEmpty(obj.reqContext.ToString()))
                        {
                            if (vGiftSharedItems != null)
                            {
                                int Index = vGiftSharedItems.Count;
                                foreach (var item in TempData)
                                {
                                    vGiftSharedItems.Add(item);
                                }
                                AssoDataGiftSharedListEvent?.Invoke(Index, TempData.Count);
                            }
                        }
                        else
                        {
                            // A search reply installs a new collection object; a later Retry
                            // clears this new object in place.
                            vGiftSharedItems = TempData;
                            AssoDataGiftSharedListEvent?.Invoke(0, TempData.Count);
                        }
                    }
                    catch (Exception e)
                    {

                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, e.Message, LogUtils.LogLevel.ERR);
            }
        }

        /// <summary>
        /// Asks for the next gift-share page under the same rules as
        /// IncreasePresenterStreamListItem, using the stamp and search text stored by
        /// RetryReqAssoDataGiftSharedListData.
        /// </summary>
        public void IncreaseGiftSharedListItem()
        {
            try
            {
                if (GiftSharedListDisplayMode != 0)
                {
                    return;
                }
                if ((long)(DateTime.Now - LastGiftSharedIncTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                // Example: after page 1 returns 50 rows the count is 50, so page 2 is asked for;
                // if page 2 returns 30 the count becomes 80 and no further page is requested.
                if (vGiftSharedItems == null || vGiftSharedItems.Count == 0 || vGiftSharedItems.Count % 50 != 0 || GiftSharedCurStamp <= 0)
                {
                    return;
                }
                LogUtils.Log(LogTag, "", LogUtils.LogLevel.ERR);
                LastGiftSharedIncTime = DateTime.Now;
                // GiftSharedSeaText is empty in mode 0, so the reply's context marks it as a
                // paging reply and it is appended.
                ReqAssoDataGiftSharedListData(GiftSharedCurStamp, GiftSharedSeaText, (vGiftSharedItems.Count / 50) + 1, 50);
            }
            catch (Exception e)
            {

            }
        }

        // 礼物分成 end

        // 贵族分成 start

        public void ReqAssoDataNobleSharedChartData(int TimeStamp)
        {
            // Same flow as the gift chart request, with LastNobleChartTime as its throttle field
            // and the noble function name; the reply decodes into the same response type.
            try
            {
                if ((long)(DateTime.Now - LastNobleChartTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                if (CurGuildInfo == null || TimeStamp <= 0)
                {
                    return;
                }
                LastNobleChartTime = DateTime.Now;
                GetChannelDailyDetailReq Request = new GetChannelDailyDetailReq();
                Request.tUserId = FXService.Instance.UserId();
                Request.lChannelId = CurGuildInfo.lChannelId;
                Request.iDateTime = TimeStamp;
                TafReq req = new TafReq();
                req.reqPack = Wup.WupHelper.MakeupPacket(Request, "webThriftui", "datastat_getChannelMonthNobleIncome");
                req.OnCallRsp += OnReqAssoDataNobleSharedChartDataAction;
                NetService.Instance.Req(req);
                string logStr = string.Format("uid={0}, guildId={1}, stamp={2}", Request.tUserId.lUid, Request.lChannelId, TimeStamp);
                LogUtils.Log(LogTag, logStr, LogUtils.LogLevel.ERR);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Handles a noble chart reply with the same parsing as the gift chart handler, writing
        /// NobleSharedSum and raising AssoDataNobleSharedEvent.
        /// </summary>
        void OnReqAssoDataNobleSharedChartDataAction(TafRsp obj)
        {
            List<string> vTempAxisPointX = null;
            List<double> vTempAxisPointY = null;
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    LogUtils.Log(LogTag, "packet is null", LogUtils.LogLevel.ERR);
                    return;
                }
                GetChannelGoldbeanDailyIncomeRsp retPack = Wup.WupHelper.PacketToResp<GetChannelGoldbeanDailyIncomeRsp>(obj.rspPack);
                if (retPack == null || retPack.tGoldbeanDailyIncomeInfo == null)
                {
                    LogUtils.Log(LogTag, "rsp or tData is null", LogUtils.LogLevel.ERR);
                    return;
                }
                NobleSharedSum = retPack.tGoldbeanDailyIncomeInfo.lIncomeSum;
                vTempAxisPointX = new List<string>();
                vTempAxisPointY = new List<double>();
                if (retPack.tGoldbeanDailyIncomeInfo.vChannelIncomeList != null)
                {
                    foreach (var item in retPack.tGoldbeanDailyIncomeInfo.vChannelIncomeList)
                    {
                        vTempAxisPointX.Add(item.sXData);
                        // A Y value that double.Parse cannot read aborts the whole reply, so the
                        // noble chart gets no event.
                        vTempAxisPointY.Add(double.Parse(item.sYData));
                    }
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        AssoDataNobleSharedEvent?.Invoke(vTempAxisPointX, vTempAxisPointY);
                    }
                    catch (Exception e)
                    {

                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, e.Message, LogUtils.LogLevel.ERR);
            }
        }

        /// <summary>
        /// Resets the noble list state and asks for page 1, as the gift Retry does;
        /// IncreaseNobleSharedListItem depends on the stamp and text stored here.
        /// </summary>
        public void RetryReqAssoDataNobleSharedListData(int TimeStamp, string SearchText = "")
        {
            try
            {
                if ((long)(DateTime.Now - LastNobleListTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                LogUtils.Log(LogTag, "", LogUtils.LogLevel.ERR);
                LastNobleListTime = DateTime.Now;
                NobleSharedSum = 0;
                vNobleSharedItems?.Clear();
                NobleSharedSeaText = SearchText;
                NobleSharedCurStamp = TimeStamp;
                // Any search text sets mode 1, which stops further paging for this list.
                NobleSharedListDisplayMode = string.IsNullOrEmpty(SearchText) ? 0 : 1;
                ReqAssoDataNobleSharedListData(TimeStamp, SearchText);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Page request for the noble list; apart from the function name and handler it matches the
        /// gift page request, including how NobleSharedFirstReqId is kept.
        /// </summary>
        void ReqAssoDataNobleSharedListData(int TimeStamp, string SearchText = "", int PageIndex = 1, int PageSize = 50)
        {
            try
            {
                if (CurGuildInfo == null || TimeStamp <= 0)
                {
                    return;
                }
                GetChannelGoldbeanDetailReq Request = new GetChannelGoldbeanDetailReq();
                Request.tUserId = FXService.Instance.UserId();
                Request.lChannelId = CurGuildInfo.lChannelId;
                Request.iDateTime = TimeStamp;
                Request.nick = SearchText;
                Request.iPage = PageIndex;
                Request.iPageSize = PageSize;
                TafReq req = new TafReq();
                // reqContext carries the search text back to
                // OnReqAssoDataNobleSharedListDataAction, which uses it to choose append or
                // replace.
                req.reqContext = SearchText;
                req.reqPack = Wup.WupHelper.MakeupPacket(Request, "webThriftui", "datastat_getChannelNobleDetail");
                req.OnCallRsp += OnReqAssoDataNobleSharedListDataAction;
                // A first page starts the list afresh, so answers to the requests sent before it are
                // dropped when they arrive.
                int ReqId = NetService.Instance.Req(req);
                if (PageIndex == 1)
                {
                    NobleSharedFirstReqId = ReqId;
                }
                string logStr = string.Format("uid={0}, guildId={1}, stamp={2}, index={3}, text={4}", Request.tUserId.lUid, Request.lChannelId, TimeStamp, PageIndex, SearchText);
                LogUtils.Log(LogTag, logStr, LogUtils.LogLevel.ERR);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Handles a noble list reply in the same steps as the gift list handler, with
        /// NobleSharedFirstReqId as the staleness mark and vNobleSharedItems as the target.
        /// </summary>
        void OnReqAssoDataNobleSharedListDataAction(TafRsp obj)
        {
            ObservableCollection<AssoNobleSharedDetailItem> TempData = null;
            try
            {
                if (obj == null || obj.rspPack == null || obj.reqContext == null)
                {
                    LogUtils.Log(LogTag, "packet is null", LogUtils.LogLevel.ERR);
                    return;
                }
                GetChannelNobleDetailRsp retPack = Wup.WupHelper.PacketToResp<GetChannelNobleDetailRsp>(obj.rspPack);
                if (retPack == null || retPack.tChannelNobleInfo == null || retPack.tChannelNobleInfo.vChannelNobleDetailList == null)
                {
                    LogUtils.Log(LogTag, "rsp or tData is null", LogUtils.LogLevel.ERR);
                    return;
                }
                TempData = new ObservableCollection<AssoNobleSharedDetailItem>();
                // Same caps as the other list handlers: 50 in paging mode, PStreamSeaTotal in
                // search mode.
                int TotalCount = string.IsNullOrEmpty(obj.reqContext.ToString()) ? 50 : PStreamSeaTotal;
                int LoopCount = 0;
                foreach (var item in retPack.tChannelNobleInfo.vChannelNobleDetailList)
                {
                    AssoNobleSharedDetailItem NewOne = new AssoNobleSharedDetailItem();
                    // Date is filled from iPayTime here, where the gift and guard items use sDate.
                    NewOne.Date = item.iPayTime;
                    // A null tProfileUserInfo on any entry throws and the outer catch drops the
                    // whole batch.
                    NewOne.Nick = item.tProfileUserInfo.sNick;
                    NewOne.Income = item.lOwIncomeGoldbean;
                    TempData.Add(NewOne);
                    LoopCount++;
                    if (LoopCount >= TotalCount)
                    {
                        break;
                    }
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Replies older than the latest page-1 noble request are discarded before
                        // they reach the list.
                        if (obj.iReqId < NobleSharedFirstReqId)
                        {
                            return;
                        }
                        if (string.IsNullOrEmpty(obj.reqContext.ToString()))
                        {
                            if (vNobleSharedItems != null)
                            {
                                int Index = vNobleSharedItems.Count;
                                foreach (var item in TempData)
                                {
                                    vNobleSharedItems.Add(item);
                                }
                                AssoDataNobleSharedListEvent?.Invoke(Index, TempData.Count);
                            }
                        }
                        else
                        {
                            // In search mode the collection reference is replaced, so anything
                            // still holding the old collection sees no further changes.
                            vNobleSharedItems = TempData;
                            AssoDataNobleSharedListEvent?.Invoke(0, TempData.Count);
                        }
                    }
                    catch (Exception e)
                    {

                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, e.Message, LogUtils.LogLevel.ERR);
            }
        }

        /// <summary>
        /// Next-page request for the noble list, with the same gates as the gift version.
        /// </summary>
        public void IncreaseNobleSharedListItem()
        {
            try
            {
                if (NobleSharedListDisplayMode != 0)
                {
                    return;
                }
                if ((long)(DateTime.Now - LastNobleSharedIncTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                if (vNobleSharedItems == null || vNobleSharedItems.Count == 0 || vNobleSharedItems.Count % 50 != 0 || NobleSharedCurStamp <= 0)
                {
                    return;
                }
                LogUtils.Log(LogTag, "", LogUtils.LogLevel.ERR);
                LastNobleSharedIncTime = DateTime.Now;
                // Example: 150 rows are three full pages, so page 4 is asked for.
                ReqAssoDataNobleSharedListData(NobleSharedCurStamp, NobleSharedSeaText, (vNobleSharedItems.Count / 50) + 1, 50);
            }
            catch (Exception e)
            {

            }
        }

        // 贵族分成 end

        // 守护分成 start

        public void ReqAssoDataGuardSharedChartData(int TimeStamp)
        {
            // Guard chart request: the same checks and packet as the gift and noble chart
            // requests, with LastGuardChartTime and the guard function name.
            try
            {
                if ((long)(DateTime.Now - LastGuardChartTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                if (CurGuildInfo == null || TimeStamp <= 0)
                {
                    return;
                }
                LastGuardChartTime = DateTime.Now;
                GetChannelDailyDetailReq Request = new GetChannelDailyDetailReq();
                Request.tUserId = FXService.Instance.UserId();
                Request.lChannelId = CurGuildInfo.lChannelId;
                Request.iDateTime = TimeStamp;
                TafReq req = new TafReq();
                req.reqPack = Wup.WupHelper.MakeupPacket(Request, "webThriftui", "datastat_getChannelMonthGuardIncome");
                req.OnCallRsp += OnReqAssoDataGuardSharedChartDataAction;
                NetService.Instance.Req(req);
                string logStr = string.Format("uid={0}, guildId={1}, stamp={2}", Request.tUserId.lUid, Request.lChannelId, TimeStamp);
                LogUtils.Log(LogTag, logStr, LogUtils.LogLevel.ERR);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Handles a guard chart reply with the same parsing as the gift chart handler, writing
        /// GuardSharedSum and raising AssoDataGuardSharedEvent.
        /// </summary>
        void OnReqAssoDataGuardSharedChartDataAction(TafRsp obj)
        {
            List<string> vTempAxisPointX = null;
            List<double> vTempAxisPointY = null;
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    LogUtils.Log(LogTag, "packet is null", LogUtils.LogLevel.ERR);
                    return;
                }
                GetChannelGoldbeanDailyIncomeRsp retPack = Wup.WupHelper.PacketToResp<GetChannelGoldbeanDailyIncomeRsp>(obj.rspPack);
                if (retPack == null || retPack.tGoldbeanDailyIncomeInfo == null)
                {
                    LogUtils.Log(LogTag, "rsp or tData is null", LogUtils.LogLevel.ERR);
                    return;
                }
                GuardSharedSum = retPack.tGoldbeanDailyIncomeInfo.lIncomeSum;
                vTempAxisPointX = new List<string>();
                vTempAxisPointY = new List<double>();
                if (retPack.tGoldbeanDailyIncomeInfo.vChannelIncomeList != null)
                {
                    foreach (var item in retPack.tGoldbeanDailyIncomeInfo.vChannelIncomeList)
                    {
                        vTempAxisPointX.Add(item.sXData);
                        // As in the other chart handlers, one unreadable Y value means no event
                        // for the whole reply.
                        vTempAxisPointY.Add(double.Parse(item.sYData));
                    }
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        AssoDataGuardSharedEvent?.Invoke(vTempAxisPointX, vTempAxisPointY);
                    }
                    catch (Exception e)
                    {

                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, e.Message, LogUtils.LogLevel.ERR);
            }
        }

        /// <summary>
        /// Resets the guard list state and asks for page 1, in the same steps as the gift and noble
        /// Retry methods.
        /// </summary>
        public void RetryReqAssoDataGuardSharedListData(int TimeStamp, string SearchText = "")
        {
            try
            {
                if ((long)(DateTime.Now - LastGuardListTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                LogUtils.Log(LogTag, "", LogUtils.LogLevel.ERR);
                LastGuardListTime = DateTime.Now;
                GuardSharedSum = 0;
                vGuardSharedItems?.Clear();
                GuardSharedSeaText = SearchText;
                GuardSharedCurStamp = TimeStamp;
                GuardSharedListDisplayMode = string.IsNullOrEmpty(SearchText) ? 0 : 1;
                ReqAssoDataGuardSharedListData(TimeStamp, SearchText);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Page request for the guard list; it records GuardSharedFirstReqId only on page 1.
        /// </summary>
        void ReqAssoDataGuardSharedListData(int TimeStamp, string SearchText = "", int PageIndex = 1, int PageSize = 50)
        {
            try
            {
                if (CurGuildInfo == null || TimeStamp <= 0)
                {
                    return;
                }
                GetChannelGoldbeanDetailReq Request = new GetChannelGoldbeanDetailReq();
                Request.tUserId = FXService.Instance.UserId();
                Request.lChannelId = CurGuildInfo.lChannelId;
                Request.iDateTime = TimeStamp;
                Request.nick = SearchText;
                Request.iPage = PageIndex;
                Request.iPageSize = PageSize;
                TafReq req = new TafReq();
                req.reqContext = SearchText;
                req.reqPack = Wup.WupHelper.MakeupPacket(Request, "webThriftui", "datastat_getChannelGuardDetail");
                req.OnCallRsp += OnReqAssoDataGuardSharedListDataAction;
                // A first page starts the list afresh, so answers to the requests sent before it are
                // dropped when they arrive.
                int ReqId = NetService.Instance.Req(req);
                if (PageIndex == 1)
                {
                    GuardSharedFirstReqId = ReqId;
                }
                string logStr = string.Format("uid={0}, guildId={1}, stamp={2}, index={3}, text={4}", Request.tUserId.lUid, Request.lChannelId, TimeStamp, PageIndex, SearchText);
                LogUtils.Log(LogTag, logStr, LogUtils.LogLevel.ERR);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Handles a guard list reply with the same structure as the gift and noble list handlers.
        /// </summary>
        void OnReqAssoDataGuardSharedListDataAction(TafRsp obj)
        {
            ObservableCollection<AssoGuardSharedDetailItem> TempData = null;
            try
            {
                if (obj == null || obj.rspPack == null || obj.reqContext == null)
                {
                    LogUtils.Log(LogTag, "packet is null", LogUtils.LogLevel.ERR);
                    return;
                }
                GetChannelGuardDetailRsp retPack = Wup.WupHelper.PacketToResp<GetChannelGuardDetailRsp>(obj.rspPack);
                if (retPack == null || retPack.tChannelGuardInfo == null || retPack.tChannelGuardInfo.vChannelGuardDetailList == null)
                {
                    LogUtils.Log(LogTag, "rsp or tData is null", LogUtils.LogLevel.ERR);
                    return;
                }
                TempData = new ObservableCollection<AssoGuardSharedDetailItem>();
                int TotalCount = string.IsNullOrEmpty(obj.reqContext.ToString()) ? 50 : PStreamSeaTotal;
                int LoopCount = 0;
                foreach (var item in retPack.tChannelGuardInfo.vChannelGuardDetailList)
                {
                    AssoGuardSharedDetailItem NewOne = new AssoGuardSharedDetailItem();
                    NewOne.Date = item.sDate;
                    // Nick comes from tProfileInfo here, a different member name from the
                    // tProfileUserInfo the gift and noble replies use; a null value aborts the
                    // whole batch through the outer catch.
                    NewOne.Nick = item.tProfileInfo.sNick;
                    NewOne.Income = item.lOwIncomeGoldbean;
                    TempData.Add(NewOne);
                    LoopCount++;
                    if (LoopCount >= TotalCount)
                    {
                        break;
                    }
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Replies from before the latest page-1 guard request are dropped.
                        if (obj.iReqId < GuardSharedFirstReqId)
                        {
                            return;
                        }
                        if (string.IsNullOrEmpty(obj.reqContext.ToString()))
                        {
                            if (vGuardSharedItems != null)
                            {
                                int Index = vGuardSharedItems.Count;
                                foreach (var item in TempData)
                                {
                                    vGuardSharedItems.Add(item);
                                }
                                AssoDataGuardSharedListEvent?.Invoke(Index, TempData.Count);
                            }
                        }
                        else
                        {
                            vGuardSharedItems = TempData;
                            AssoDataGuardSharedListEvent?.Invoke(0, TempData.Count);
                        }
                    }
                    catch (Exception e)
                    {

                    }
                });
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, e.Message, LogUtils.LogLevel.ERR);
            }
        }

        /// <summary>
        /// Next-page request for the guard list, with the same gates as the other Increase methods.
        /// </summary>
        public void IncreaseGuardSharedListItem()
        {
            try
            {
                if (GuardSharedListDisplayMode != 0)
                {
                    return;
                }
                if ((long)(DateTime.Now - LastGuardSharedIncTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                if (vGuardSharedItems == null || vGuardSharedItems.Count == 0 || vGuardSharedItems.Count % 50 != 0 || GuardSharedCurStamp <= 0)
                {
                    return;
                }
                LogUtils.Log(LogTag, "", LogUtils.LogLevel.ERR);
                LastGuardSharedIncTime = DateTime.Now;
                // Example: 50 rows are one full page, so page 2 is asked for with size 50.
                ReqAssoDataGuardSharedListData(GuardSharedCurStamp, GuardSharedSeaText, (vGuardSharedItems.Count / 50) + 1, 50);
            }
            catch (Exception e)
            {

            }
        }

        // 守护分成 end

        // 主播开播详情 start

        public void RetryReqAssoDataPresenterLiveDetailList(int DayType, int OrderBy, int OrderType, string SeaText)
        {
            // Starts a new presenter live-detail query: it clears the list, stores DayType,
            // OrderBy, OrderType and the search text, sets the display mode and asks for page 1.
            // Unlike the other Retry methods it has no throttle and resets no sum.
            try
            {
                LogUtils.Log(LogTag, "", LogUtils.LogLevel.ERR);
                vPLiveDetails?.Clear();
                PLiveDetailDayType = DayType;
                PLiveDetailOrderBy = OrderBy;
                PLiveDetailOrderType = OrderType;
                PLiveDetailSeaText = SeaText;
                // As in the other sections, empty search text means mode 0 (paging) and any text
                // means mode 1.
                PLiveDetailListDisplayMode = string.IsNullOrEmpty(SeaText) ? 0 : 1;
                // Page 1 and size 50 are passed explicitly here, where the other Retry methods
                // rely on defaults.
                ReqAssoDataPresenterLiveDetailList(DayType, OrderBy, OrderType, SeaText, 1, 50);
            }
            catch (Exception e)
            {

            }
        }

        // 主播开播详情 end

    }
}
