/*
 * Keeps exposure ID lists for the home page and game pages, reports analytics events for card
 * attachments and navigation tabs, drives the short-play slot through the order-entry plugin,
 * loads the game-center plugin, and holds the big-card player's bindable state with its refresh
 * and retry logic. Card lists are turned into exposure IDs by LastTimeReqUid and stored in
 * ReqReportId by game id. The home entry can be written per user to HomePageEx_exposure.json, and
 * LoadExposureIds reads that file back. A pending lastExposureIds snapshot is used once by
 * UpdateExposureIds when its user matches. Tab exposure is delayed through a one-second
 * DispatcherTimer before ReportShowNaviEvent runs. A short-play refresh response becomes a
 * ShortPlayInfo that is pushed to the plugin, and a show report follows 500 ms later.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.MsgBox;
using BelvaTra.Plugin;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using BelvaTra.UI;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.View;
using VelreNex.SolvoVo;
using VelreNex.WeChatGame;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Wup;
using Wup.Jce;
using System.Text;
using BelvaTra.Plugin;
using System.Collections.Concurrent;
using BelvaTra.Log;
using System.IO;
using System.Windows.Resources;
using System.Threading;
using AD;
using BelvaTra.Net;
using System.Windows.Documents;
using TeldaVio;
using System.Windows.Threading;
using System.Threading;
using BelvaTra.Net;
using System.Text.Json;

namespace Zenterix.HomePageEx2.ViewModel
{
    /// <summary>
    /// 主页ViewModel
    /// </summary>
    public partial class HomePageVM : ViewModelBase
    {
        #region 曝光上报

        //存储每个游戏的曝光上报
        private void UpdateExposureIds(int gameid, int number = 0)
        {
            // Builds the exposure ID list for one page and stores it in ReqReportId under gameid,
            // where -1 is the home recommend page and any other value is a game page. A non-empty
            // lastExposureIds snapshot for the same user takes priority over the current cards.
            // The number argument is only passed through to LastTimeReqUid.
            try
            {
                // The lUid read here is compared with the snapshot's lUid, so a different
                // logged-in user forces a fresh computation from the current cards.
                var userId = FXService.Instance.UserId(false);
                List<Dictionary<int, long>> exposureids = null;
                if (lastExposureIds != null && lastExposureIds.vExposureId != null && lastExposureIds.vExposureId.Count > 0 && lastExposureIds.lUid == userId.lUid)
                { 
                    exposureids = lastExposureIds.vExposureId;
                    // The snapshot is dropped after its first use, so every later call recomputes
                    // from what is on screen.
                    lastExposureIds = null;
                }
                else
                {
                    // Cards are collected in display order. The home page adds big cards, then
                    // recommend cards, then vCardList when present.
                    List<CardInfo> curCardInfos = new();
                    //首页推荐的轮播大卡(大卡+辅助大卡)直播卡片(2个)+推荐卡片
                    if (gameid == -1)
                    {
                        foreach (var bigCardInfo in vBigCardList)
                        {
                            curCardInfos.Add(bigCardInfo);
                        }

                        foreach (var recommendCardInfo in vRecommendCardList)
                        {
                            curCardInfos.Add(recommendCardInfo);
                        }

                        // vCardList is guarded against null here, so a home page without that list
                        // still yields IDs from the other two lists.
                        if (vCardList != null)
                        {
                            foreach (var cardInfo in vCardList)
                            {
                                curCardInfos.Add(cardInfo);
                            }
                        }
                    }
                    //游戏页的直播卡片
                    else
                    {
                        foreach (var cardInfo in vRecommendLives)
                        {
                            curCardInfos.Add(cardInfo);
                        }

                        // Recommended lives are always included on a game page. The full live list
                        // is added only when bRecommendTag is set and vLives exists.
                        if (bRecommendTag && vLives != null)
                        {
                            foreach (var cardInfo in vLives)
                            {
                                curCardInfos.Add(cardInfo);
                            }
                        }
                    }

                    // Converts the collected cards into a list of int-to-long dictionaries, one
                    // list entry per item that LastTimeReqUid produces.
                    exposureids = LastTimeReqUid(curCardInfos, number);
                }
                
                // Walking backward lets RemoveAt run without skipping entries. For [a, {}, b],
                // index 2 is kept, index 1 is removed, and index 0 is still checked.
                for (var i = exposureids.Count - 1; i >= 0; i--)
                {
                    if (exposureids[i].Count <= 0)
                    {
                        exposureids.RemoveAt(i);
                    }
                }

                // The indexer replaces any earlier list for this game id, so only the latest
                // computation is kept.
                ReqReportId[gameid] = exposureids;
                //测试输出
                if (File.Exists("C:\\huyatest1111.test"))
                {
                    // The list is serialized and logged only when the marker file exists on disk,
                    // so normal runs skip the serialization.
                    string reportStr = System.Text.Json.JsonSerializer.Serialize(exposureids);
                    LogHelper.LogInfo($"ReqHomepageList lUid: {userId.lUid}, vReportId: {reportStr}");
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves an empty list for this game id, so readers of ReqReportId
                // find no IDs rather than a stale list.
                ReqReportId[gameid] = new();
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }

        // 读取文件
        public static UserExposureIds LoadExposureIds()
        {
            // Reads the file that SaveExposureIds writes in AppConfigPath. Returns null when the
            // file is absent and also when reading or parsing fails, with the error logged. A
            // caller must handle null before using the result.
            try
            {
                string path = Path.Combine(FXService.Instance.AppConfigPath, "HomePageEx_exposure.json");
                if (File.Exists(path))
                {
                    var jsonString = File.ReadAllText(path);
                    // Uses default serializer options on both sides. Property names therefore
                    // round-trip exactly as SaveExposureIds wrote them.
                    return JsonSerializer.Deserialize<UserExposureIds>(jsonString);
                }
                return null;
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 存储曝光上报vReportbuyoffid
        /// </summary>
        public void SaveExposureIds()
        {
            // Persists exposure IDs only after a home-page entry (key -1) exists in ReqReportId.
            // It asks LastTimeReqUid with an empty card list and number 0, then tags the result
            // with the current user's lUid so a later load can be matched to that user.
            try
            {
                // ContainsKey(-1) is true only after UpdateExposureIds has run for the home page
                // at least once, or after its catch path has stored an empty list there.
                if (ReqReportId != null && ReqReportId.ContainsKey(-1))
                {
                    List<CardInfo> curCardInfos = new List<CardInfo>();
                    List<Dictionary<int, long>> exposureids = LastTimeReqUid(curCardInfos, 0);

                    var userId = FXService.Instance.UserId(false);
                    UserExposureIds userExposureIds = new() { lUid = userId.lUid, vExposureId = exposureids };
                    
                    //测试输出
                    string reportStr = JsonSerializer.Serialize(userExposureIds);
                    // The JSON is logged on every save; UpdateExposureIds logs only when the
                    // marker file is present.
                    LogHelper.LogInfo($"SaveExposureIds lUid: {userId.lUid}, vReportId: {reportStr}");
                    string path = Path.Combine(FXService.Instance.AppConfigPath, "HomePageEx_exposure.json");
                    // WriteAllText replaces the whole file, so only the most recent snapshot
                    // survives between runs.
                    File.WriteAllText(path, reportStr);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }
        #endregion

        #region 新的Homepage-S2点击打点
        //新增HOMEPAGE-S2场景活动点击打点
        public void EPCReport(string sEvent, CardInfo info, FrameworkElement btn)
        {
            // Sends card-attachment analytics. Returns early when the card or its interaction data
            // is null, and for the NONE, FOLLOW and AD interaction types. Only the two attachment
            // event names send a report. Any other sEvent still builds the location and
            // properties, but nothing is sent.
            try
            {
                if (info == null || info.tBaseInteractData == null)
                {
                    return;
                }

                //上报是卡片业务场景
                if (info.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_NONE || info.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_FOLLOW ||
                    info.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_AD)
                {
                    return;
                }

                //locationcurPage
                string sCurLocation = "";
                string sCurLocationNoIndex = "";
                string curPage = "";
                // Fills the page name and the location path; the location path ends with the
                // card's index position.
                GetPageLocation(info,out sCurLocation, out curPage, out sCurLocationNoIndex);
                //业务数据上报
                var tagRepotDict = GetEPCReportDict(info, btn);
                if (sEvent == "click/live_card_attachment")
                {
                    WelriTo.ReportEventWithPropParam(sEvent, "点击直播卡片标签附件", tagRepotDict, curPage, sCurLocation);
                }
                else if (sEvent == "show/live_card_attachment")
                {
                    WelriTo.ReportEventWithPropParam(sEvent, "曝光直播卡片标签附件", tagRepotDict, curPage, sCurLocation);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        //获取当前页面
        public void GetPageLocation(CardInfo info, out string sCurLocation,out string curpage,out string sCurLocationNoIndex)
        {
            // The outputs are preset so the caller receives empty strings, not partial values, if
            // the card data throws below.
            sCurLocation = "";
            curpage = "";
            sCurLocationNoIndex = "";
            try
            {
                //卡片所在栏目id
                if (info.tBaseInteractData.bBigCard)
                {
                    curpage = "首页";
                    sCurLocationNoIndex = "推荐/焦点直播卡片";
                }
                else if (iNaviSelectedGameId == -1)  //首页
                {
                    curpage = "首页";
                    // List types other than Show and Virtual leave the prefix empty, and the
                    // location is then just the index.
                    if (info.eListType == CardInfo.ListType.Show)
                    {
                        sCurLocationNoIndex = "推荐/直播卡片/";
                    }
                    else if (info.eListType == CardInfo.ListType.Virtual)
                    {
                        sCurLocationNoIndex = "推荐/为你推荐/";
                    }
                }
                else if (bNaviSelected)
                {
                    curpage = "首页";
                    if (info.eListType == CardInfo.ListType.Show)
                    {
                        sCurLocationNoIndex = $"{sGameName}/热门直播/";
                    }
                    else if (info.eListType == CardInfo.ListType.Virtual)
                    {
                        sCurLocationNoIndex = $"{sGameName}/全部直播/{sReportCurTagName}/";
                    }
                }
                else
                {
                    curpage = $"{sGameName}品类页";
                    if (info.eListType == CardInfo.ListType.Show)
                    {
                        sCurLocationNoIndex = "热门直播/";
                    }
                    else if (info.eListType == CardInfo.ListType.Virtual)
                    {
                        sCurLocationNoIndex = $"全部直播/{sReportCurTagName}/";
                    }
                }

                // The index is appended directly to the prefix. A home Show card at iIndexPos 3
                // gives "推荐/直播卡片/3". A big card at 2 gives "推荐/焦点直播卡片2" because that prefix has no
                // trailing slash.
                sCurLocation = $"{sCurLocationNoIndex}{info.iIndexPos}";
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        //获取打点的数据
        public List<Tuple<string,string>> GetEPCReportDict(CardInfo info, System.Windows.FrameworkElement btn)
        {
            // Builds the ordered property list for an attachment event. attachment_type is 0 for
            // FOLLOW, 1 for ACCOMPANY, 2 for SIMULATOR, 3 for GAME_BOOSTER and 4 for MINIGAME, and
            // any other type stays 0. Returns null if any step throws, for example when
            // tBaseInteractData is null.
            try
            {
                int type = 0;
                string gameid = info.iGameId.ToString();
                string gamename = info.sGameName;

                string gametype = "";
                string url = "";
                string button_name = "";
                var tInteract = info.tBaseInteractData;
                //元活动按钮文案，如果换肤使用的支持的情况下上报当前显示的文案，如果没有话上报默认文案
                button_name = tInteract.sActionTxt;
                if (tInteract.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_FOLLOW)
                {
                    type = 0;
                }
                else if (tInteract.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_ACCOMPANY)
                {
                    type = 1;
                    // For accompany cards, the gameid and gamename properties take the accompany
                    // data's game id and skill name instead of the card's own values.
                    if (info.tAccompanyInteractData != null)
                    {
                        gameid = info.tAccompanyInteractData.iGameId.ToString();
                        gamename = info.tAccompanyInteractData.sSkillName.ToString();
                    }
                }
                else if (tInteract.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_SIMULATOR || tInteract.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_MINIGAME)
                {
                    if (tInteract.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_SIMULATOR)
                    {
                        type = 2;
                    }
                    else if (tInteract.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_MINIGAME)
                    {
                        type = 4;
                    }
                    // Simulator and mini-game data are read whatever the interaction type is. If
                    // both are present, the mini-game values win because they are assigned last.
                    if (info.tSimulatorInteractData != null)
                    {
                        gametype = info.tSimulatorInteractData.iGameType.ToString();
                        url = info.tSimulatorInteractData.sJumpUrl.ToString();
                        gameid = info.tSimulatorInteractData.lGameId.ToString();
                    }
                    if (info.tMiniGameInteractData != null)
                    {
                        gametype = info.tMiniGameInteractData.iGameType.ToString();
                        gameid = info.tMiniGameInteractData.sMiniGameId.ToString();
                        gamename = info.tMiniGameInteractData.sName.ToString();
                        url = info.tMiniGameInteractData.LandingUrl.ToString();
                    }
                    // cfg serves as both input and output: the button and a style (3 for a big
                    // card, 1 otherwise) go in, and BtnReportName is read back if it is present
                    // after SetBusData.
                    if (gameCenterPlugin != null && btn != null)
                    {
                        Dictionary<string, object> cfg = new();
                        cfg.Add("GetBtnReportName", btn);
                        if (tInteract.bBigCard)
                        {
                            cfg.Add("BtnStyle", 3);
                        }
                        else
                        {
                            cfg.Add("BtnStyle", 1);
                        }
                        gameCenterPlugin.SetBusData(cfg);
                        if (cfg.ContainsKey("BtnReportName"))
                        {
                            button_name = cfg["BtnReportName"].ToString();
                        }
                    }
                }
                else if (tInteract.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_GAME_BOOSTER)//EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_GAME_BOOSTER等游戏加速器类型
                {
                    type = 3;
                }

                // game_id always carries the card's own game id, while gameid may hold the
                // overridden accompany, simulator or mini-game id. A list of tuples keeps the keys
                // in this fixed order.
                List<Tuple<string, string>> tagRepotDict = new()
                {
                    new Tuple<string, string>("anchor_uid", info.lPresenterId.ToString()),
                    new Tuple<string, string>("game_id", info.iGameId.ToString()),
                    new Tuple<string, string>("indexpos", info.iIndexPos.ToString()),
                    new Tuple<string, string>("traceid", info.sTraceId),
                    new Tuple<string, string>("attachment_type", type.ToString()),
                    new Tuple<string, string>("gameid", gameid),
                    new Tuple<string, string>("gamename", gamename),
                    new Tuple<string, string>("gametype", gametype),
                    new Tuple<string, string>("url", url),
                    new Tuple<string, string>("button_name", button_name)
                };
                return tagRepotDict;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            // Reached only when an exception was caught above.
            return null;
        }
        #endregion

        #region 导航上报打点
        
        /// <summary>
        /// Delays the tab-exposure report until one second after the last call. The timer and its
        /// Tick handler are created once. Stopping and then starting the timer restarts the
        /// countdown, so calls less than a second apart push the report back until they stop.
        /// </summary>
        public void StartReportNaviTimer()
        {
            try
            {
                if (_delayReprotNaviTimer == null)
                {
                    _delayReprotNaviTimer = new DispatcherTimer();
                    _delayReprotNaviTimer.Interval = TimeSpan.FromSeconds(1);
                    _delayReprotNaviTimer.Tick += DelayReportNaviTimer_Tick;
                }
                if (_delayReprotNaviTimer == null)
                {
                    return;
                }
                if (_delayReprotNaviTimer.IsEnabled)
                {
                    _delayReprotNaviTimer.Stop();
                }

                _delayReprotNaviTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        //延迟打点
        private void DelayReportNaviTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes each StartReportNaviTimer produce at most one report.
                _delayReprotNaviTimer.Stop();
                ReportShowNaviEvent();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Sends the queued tab-management actions. Each action becomes a JSON object string, and
        /// Change actions also carry the start and end index positions. The objects are sent under
        /// content_list in batches of ten.
        /// </summary>
        public void ReportConfirmNaviEvent()
        {
            try
            {
                //命中矩阵，点击+使用新的TAB列表改造
                List<string> items = new List<string>();
                // An empty queue sends nothing.
                if (vConfirmNaviItems.Count <= 0)
                {
                    return;
                }
                for (var i = 0; i < vConfirmNaviItems.Count; i++)
                {
                    ConfirmNaviInfo item=null;
                    item = vConfirmNaviItems[i];
                    string itemStr = "";
                    if (item.eAction == TabAction.Change)
                    {
                        itemStr = $@"{{""game_id"":""{item.iGameId}"",""game_name"":""{item.sGameName}"",""action"":""{item.eAction}"",""start_indexpos"":""{item.iStartIndexpos}"",""end_indexpos"":""{item.iEndIndexpos}""}}";
                    }
                    else
                    {
                        itemStr = $@"{{""game_id"":""{item.iGameId}"",""game_name"":""{item.sGameName}"",""action"":""{item.eAction}""}}";
                    }
                    items.Add(itemStr);
                }
                // The queue is emptied once it has been copied, so each confirm action is reported
                // at most once.
                vConfirmNaviItems.Clear();

                //CardHubOperation_Relate_Expo_ClickBtn_Ck_2025-02-06_v3466.docx
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                int reportListIndex = 0;
                foreach (var itemStr in items)
                {
                    sb.Append(itemStr);
                    reportListIndex++;
                    // Every tenth item closes a batch and sends it. With 23 items, events go out
                    // after items 10 and 20 with ten objects each, and the last 3 go out in the
                    // tail block below.
                    if (reportListIndex % 10 == 0)
                    {
                        //item数到达一定数量打点一次
                        sb.Append("]");
                        // "[" plus one object plus "]" always exceeds three characters, so a
                        // closed batch is never sent empty.
                        if (sb.Length > 3)
                        {
                            List<Tuple<string, string>> reportPropertyList = new();
                            reportPropertyList?.Add(new Tuple<string, string>("content_list", sb.ToString()));

                            WelriTo.ReportEventWithPropParam("click/homepage_morecategory_confirm", "点击首页分类管理弹窗确认按钮", reportPropertyList, "首页", "");
                        }
                        sb.Clear();
                        sb.Append("[");
                    }
                    else
                    {
                        // No comma follows the final item, so the tail block closes as a valid
                        // array.
                        if (reportListIndex != items.Count)
                        {
                            sb.Append(",");
                        }
                    }
                }
                // When the item count is a multiple of ten, the builder holds only "[" here, and
                // no tail event is sent.
                if (sb.Length > 3)
                {
                    sb.Append("]");
                    List<Tuple<string, string>> reportPropertyList = new();
                    reportPropertyList?.Add(new Tuple<string, string>("content_list", sb.ToString()));

                    WelriTo.ReportEventWithPropParam("click/homepage_morecategory_confirm", "点击首页分类管理弹窗确认按钮", reportPropertyList, "首页", "");
                    sb.Clear();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// 上报新的第二套light游戏导航点击,已经三期新提案【导航管理】的曝光
        /// </summary>
        public void ReportShowNaviEvent()
        {
            // Reports the tabs currently visible in the navigation bar. Each game id is reported
            // once for as long as vNaviHasShowReport keeps it. Tabs without a name are skipped,
            // and the rest are sent in batches of ten under content_list.
            try
            {
                if (naviCtrl == null)
                {
                    return;
                }

                List<string> items = new ();
                if (vNaviGameItems.Count <= 0)
                {
                    return;
                }
                //显示新的导航
                int beginIndex = 0;
                int endIndex = 0;
                //优先按照右滚按钮来
                if (naviCtrl.RihgtBtn.Visibility == Visibility.Collapsed)
                {
                    //到底了
                    endIndex = vNaviGameItems.Count - 1;
                }
                else
                {
                    //不要优化，不要优化
                    //左滚按钮控制
                    var iShowNaviGameNum = Math.Max(1, iNaviGameItemsNum - iNavShowIndex);
                    double itemWidth = naviCtrl.sc.ExtentWidth / iShowNaviGameNum;
                    int showNums = (int)(NaviScrollerWidth / itemWidth);
                    beginIndex = iNavShowIndex;
                    endIndex = showNums + beginIndex;
                    // Clamps the inclusive end index to the last tab position.
                    if (endIndex >= iNaviGameItemsNum)
                    {
                        endIndex = iNaviGameItemsNum - 1;
                    }
                }
                //显示的范围一次上报
                for (var i = beginIndex; i <= endIndex; i++)
                {
                    // The bounds come from iNaviGameItemsNum but the items come from
                    // vNaviGameItems, so the two counts must agree for this index to be valid.
                    Model.NaviStruct.GameItem navItem = vNaviGameItems[i];
                    // Deduplicates by game id across calls, so scrolling back and forth does not
                    // report a tab again.
                    if (vNaviHasShowReport.Contains(navItem.iGameId) == false)
                    {
                        // An unnamed tab is not marked as reported, so it can still be reported on
                        // a later call once it has a name.
                        if (!string.IsNullOrEmpty(navItem.sGameName))//过滤不存在名称的TAB
                        {
                            vNaviHasShowReport.Add(navItem.iGameId);
                            string itemStr = "";
                            itemStr = $@"{{""tab_name"":""{navItem.sGameName}"",""game_id"":""{navItem.iGameId}"",""indexpos"":""{navItem.iSordId}"",""url"":""{navItem.sUrls}""}}";
                            items.Add(itemStr);
                        }
                    }
                }
                vConfirmNaviItems.Clear();

                //CardHubOperation_Relate_Expo_Show_Ck_2025-02-06_v3466.docx
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                int reportListIndex = 0;
                foreach (var itemStr in items)
                {
                    sb.Append(itemStr);
                    reportListIndex++;
                    // Uses the same ten-per-batch splitting as ReportConfirmNaviEvent, but sends
                    // the show/homepage_tab event.
                    if (reportListIndex % 10 == 0)
                    {
                        //item数到达一定数量打点一次
                        sb.Append("]");
                        if (sb.Length > 3)
                        {
                            List<Tuple<string, string>> reportPropertyList = new();
                            reportPropertyList?.Add(new Tuple<string, string>("content_list", sb.ToString()));

                            WelriTo.ReportEventWithPropParam("show/homepage_tab", "曝光首页TAB列表", reportPropertyList, "首页", "");
                        }
                        sb.Clear();
                        sb.Append("[");
                    }
                    else
                    {
                        if (reportListIndex != items.Count)
                        {
                            sb.Append(",");
                        }
                    }
                }
                if (sb.Length > 3)
                {
                    sb.Append("]");
                    List<Tuple<string, string>> reportPropertyList = new();
                    reportPropertyList?.Add(new Tuple<string, string>("content_list", sb.ToString()));

                    WelriTo.ReportEventWithPropParam("show/homepage_tab", "曝光首页TAB列表", reportPropertyList, "首页", "");
                    sb.Clear();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }
        #endregion

        #region   短剧运营位
        /// <summary>
        /// 加载短剧卡片
        /// </summary>
        /// <param name="parent"></param>
        public async void LoadShortPlayCardView(Grid parent)
        {
            // Mounts the short-play card in the given grid and pushes the current tShortPlayInfo
            // to the order-entry plugin. The order module is loaded first on the
            // TaskService.OneTask scheduler if the plugin is missing. As an async void method, it
            // relies on its own catch blocks for errors.
            try
            {
                if(orderEntryPlugin == null)
                    await Task.Factory.StartNew(LoadOrderModule, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                // A null parent still allows the plugin load above, but it skips mounting and the
                // data push.
                if (parent == null)
                    return;
                // ShortPlayCards is set before _hasShortPlayCardPage can become true, so
                // UpdateShortPlayCardView can read it once it sees that flag.
                ShortPlayCards = parent;
                // 短剧运营位挂载到控件
                await BelvaTra.UI.Helper.InvokeOnUIAsync2(() =>
                {
                    try
                    {
                        // The flag stops later calls from subscribing the callback again or
                        // creating a second element.
                        if (!_hasShortPlayCardPage)
                        {
                            _clickShortPlayCallback += ClickShortPlayCard;
                            _hasShortPlayCardPage = true;
                            Dictionary<string, object> cfg = new();
                            // A null ShortPlayCardView entry together with the callback asks the
                            // plugin to create the element. Clicks come back as bytes to
                            // ClickShortPlayCard.
                            cfg.Add("ShortPlayCardView", null);
                            cfg.Add("callback", _clickShortPlayCallback);
                            _shortPlayMasterCardView = orderEntryPlugin.CreateElement(ShortPlayCards.Children, cfg);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
                // This runs after the awaited UI step, so on the first call
                // _shortPlayMasterCardView has already been assigned.
                Dictionary<string, object> shortPlayCfg = new();
                shortPlayCfg.Add("RefreshCardView", tShortPlayInfo);
                shortPlayCfg.Add("ShortPlayCardView", _shortPlayMasterCardView);
                orderEntryPlugin.SetBusData(shortPlayCfg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// 刷新短剧卡片
        /// </summary>
        /// <param name="card"></param>
        public void UpdateShortPlayCardView(ShortPlayInfo card)
        {
            // Pushes a new card to the plugin from a thread-pool task. Task.Run is not awaited, so
            // the method returns before the update is applied. Nothing happens until
            // LoadShortPlayCardView has created the page.
            try
            {
                Task.Run(async () =>
                {
                    if (!_hasShortPlayCardPage)
                        return;
                    if (orderEntryPlugin == null)
                        await Task.Factory.StartNew(LoadOrderModule, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                    if (orderEntryPlugin != null)
                    {
                        Dictionary<string, object> cfg = new();
                        await BelvaTra.UI.Helper.InvokeOnUIAsync2(() =>
                        {
                            try
                            {
                                // If the grid has been emptied, the element is created again on
                                // the UI thread before the data is pushed.
                                if (ShortPlayCards.Children.Count == 0)
                                {
                                    cfg.Add("ShortPlayCardView", null);
                                    _shortPlayMasterCardView = orderEntryPlugin.CreateElement(ShortPlayCards.Children, cfg);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError(ex.Message);
                            }
                        });
                        // The same cfg may already hold ShortPlayCardView from the create step, so
                        // the indexer is used there; a second Add of that key would throw.
                        cfg.Add("RefreshCardView", card);
                        cfg["ShortPlayCardView"] = _shortPlayMasterCardView;
                        orderEntryPlugin.SetBusData(cfg);
                    }
                });

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// 刷新接口
        /// </summary>
        public void RefreshShortPlayData()
        {
            // The reset runs even when the throttle below rejects the call.
            bImpressionShortPlayFinish = false; //短剧刷新后重置上报
            // Allows one request per two seconds. With calls at 10.0 s, 11.5 s and 12.1 s, the
            // second gets the warning toast and the third is sent. The timestamp is updated only
            // on calls that are accepted.
            if (DateTime.Now.Subtract(_lastRefreshShortPlayTime).TotalSeconds < 2)
            {
                ShowToast("短剧请求太频繁，请稍后重试", ToastType.Warning);
                return;
            }
            _lastRefreshShortPlayTime = DateTime.Now;
            RefreshCollectionModuleReq req = new RefreshCollectionModuleReq();
            var userId = FXService.Instance.UserId(false);
            req.tId = userId;
            // The selected navigation game id is sent in the game id field.
            req.iGameId = iNaviSelectedGameId;
            req.vContext = vLivePageHeaderContext;
            TafReq tafReq = new TafReq();
            // Packs the request for the refreshCollectionModule function; the response lambda
            // below handles the reply.
            tafReq.reqPack = WupHelper.MakeupPacket<RefreshCollectionModuleReq>(req, "wupui", "refreshCollectionModule");
            tafReq.OnCallRsp = async (TafRsp tafRsp) =>
            {
                try
                {
                    // A null response, a nonzero iSuccess or a nonzero retCode all count as
                    // failure, and the card is left unchanged.
                    if (tafRsp == null || tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                    {
                        LogHelper.LogError("RefreshShortPlayData: tafRsp error");
                        return;
                    }
                    var resp = WupHelper.PacketToResp<RefreshCollectionModuleRsp>(tafRsp.rspPack);
                    if(resp == null ||  resp.vCollectionList == null || resp.vCollectionList.Count == 0)
                    {
                        LogHelper.LogError("RefreshShortPlayData: req == null");
                        return;
                    }
                    // The context is advanced only on a non-empty success, so the next refresh
                    // continues from the last good response.
                    vLivePageHeaderContext = resp.vContext;
                    // appId is 2 when the home recommend page is selected and 3 otherwise. The
                    // selection is read when the response arrives, not when the request was sent.
                    int appId = 2;
                    if (iNaviSelectedGameId != -1)
                    {
                        appId = 3;
                    }
                    List<byte[]> dataList = new List<byte[]>();
                    foreach (var data in resp.vCollectionList)
                    {
                        // Each collection entry is serialized separately, so the plugin receives
                        // one byte array per entry.
                        dataList.Add(WupHelper.RespToBytes(data));
                    }
                    ShortPlayInfo card = new ShortPlayInfo() { iAppId = appId, vData = dataList ,Title = sShortPlayTitle,GameName=sGameName};
                    tShortPlayInfo = card;
                    UpdateShortPlayCardView(card);
                    // The show report is sent 500 ms after the update is queued.
                    // UpdateShortPlayCardView does not wait for its update, so this delay is the
                    // only spacing between the two.
                    bImpressionShortPlayFinish = false; //短剧刷新后重置上报
                    await Task.Delay(500);
                    ReportShortPlayShowEvent();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
                
            };
            NetService.Instance.Req(tafReq);
        }


        /// <summary>
        /// The bytes are parsed only to check that they form a RetMiniProgram. The original bytes
        /// are then posted in an EnterHomePageShortPlay message.
        /// </summary>
        public void ClickShortPlayCard(byte[] data)
        {
            try
            {
                var retCard = WupHelper.ByteToResp<RetMiniProgram>(data);
                if (retCard == null)
                {
                    LogHelper.LogError("AD.RetMiniProgram data=null");
                    return;
                }
                BelvaTra.MsgBus.MsgService.PostMsg(new EnterHomePageShortPlay() { vRetMiniProgramData = data.ToList() });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Caches the page URL in _shortVideoUrl after the first non-empty value. The marker file
        /// enables an override from the ShortVideoPageUrl debug setting. Otherwise, a test or
        /// production default is chosen by bDevEnv.
        /// </summary>
        public string GetShortVideoPlayUrl()
        {
            if (string.IsNullOrEmpty(_shortVideoUrl))
            {
                if (FXService.Instance.bDevEnv)
                {
                    if (File.Exists("C:\\huyatest1111.test"))
                    {
                        _shortVideoUrl = GetDebugString("ShortVideoPageUrl", "");
                    }
                    if (string.IsNullOrEmpty(_shortVideoUrl))
                    {
                        _shortVideoUrl = @"https://test.playlet.example/h5/playlet-ad/test/index.html";
                    }
                }
                else
                {
                    if (File.Exists("C:\\huyatest1111.test"))
                    {
                        _shortVideoUrl = GetDebugString("ShortVideoPageUrl", "");
                    }
                    if (string.IsNullOrEmpty(_shortVideoUrl))
                    {
                        _shortVideoUrl = @"https://playlet.example/h5/playlet-ad/index.html";
                    }
                }
            }
            return _shortVideoUrl;
        }
        #endregion

        #region 游戏中心模块相关
        //加载游戏中心模块
        public void LoadGameCenterModule()
        {
            // Loads the game-center plugin when none is held, and the lock makes concurrent
            // LoadPlugin calls run one at a time. GetEPCReportDict uses this plugin for button
            // names when it is present.
            try
            {
                if (gameCenterPlugin == null)
                {
                    lock (_gameCenterPluginLock)
                    {
                        gameCenterPlugin = PluginService.Instance.LoadPlugin("Zenterix.GameCenter.dll");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        #region 大卡视频播放器相关
        /// <summary>
        /// 大卡窗口显示将视频播放器视频流画面挂载到界面
        /// </summary>
        public bool bVideoWndVisible { get => _bVideoWndVisible; set => Set<bool>("bVideoWndVisible", ref _bVideoWndVisible, value); }
        /// <summary>
        /// 当前播放器存在缓存
        /// </summary>
        private bool bFirstShowVideoView = true;
        /// <summary>
        /// 当前播放器是否支持H265/H266
        /// </summary>
        public bool bPlayerSupportH265
        {
            // A plain auto-property with no change notification, unlike the surrounding Set-based
            // properties.
            get;
            set;
        } = false;

        /// <summary>
        /// 大卡视频是否处于暂停状态
        /// </summary>
        public bool bIsPaused  { get => _bIsPaused; set => Set<bool>("bIsPaused", ref _bIsPaused, value); }
        /// <summary>
        /// 当前视频播放模块是否在工作，绑定大卡按钮显示隐藏
        /// </summary>
        public bool bVideoProcessRuning { get => _bVideoProcessRuning; 
            // Setting true derives the shared big-card state: playing if SendBigCardLiveTime
            // reports a playing state, loading otherwise. Setting false resets it to kUnknown. The
            // state is written on Instance, not on this object.
            set
            {
                Set<bool>("bVideoProcessRuning", ref _bVideoProcessRuning, value);
                if (_bVideoProcessRuning)
                {
                    //状态判断方法，如果当前在播放中，并且已经打过播放时长打点，那么设置状态为播放中，否则设置状态为加载中
                    Instance.eBigCardState = SendBigCardLiveTime.Instance.IsPlayingState() ? BigCardLiveStateType.kPlaying : BigCardLiveStateType.kLoading;
                }
                else
                {
                    Instance.eBigCardState = BigCardLiveStateType.kUnknown;
                }
            } 
        }
        /// <summary>
        /// 播放暂停按钮显示状态
        /// </summary>
        public bool bPlayBtnVisible  { get => _bPlayBtnVisible; set => Set<bool>("bPlayBtnVisible", ref _bPlayBtnVisible, value); }
        /// <summary>视频图片
        /// </summary>
        public BitmapImage BigCoverUrlImg { get => _BigCoverUrlImg; set => Set<BitmapImage>("BigCoverUrlImg", ref _BigCoverUrlImg, value); }
        /// <summary>
        /// 大卡音量数值
        /// </summary>
        public int iVolumeValue { get => _iVolumeValue; set => Set<int>("iVolumeValue", ref _iVolumeValue, value); }

        /// <summary>
        /// 音量弹出框Hover
        /// </summary>
        public bool bVolPopupHover {  get => _bVolPopupHover;
                                      // Hovering over either the popup or the volume button stops
                                      // the auto-hide timer. The timer restarts only when both are
                                      // unhovered and the control bar is visible.
                                      set
                                      {
                                          Set<bool>("bVolPopupHover", ref _bVolPopupHover, value);
                                          if(value)
                                          {
                                              //鼠标移动到音量弹出框的情况下尝试取消控制栏自动隐藏计时器
                                              Instance.StopControlLayoutTimer();
                                          }
                                          else
                                          {
                                              if((Instance.IsControlLayoutVisible() || Instance.bVideoControlVisible) && !bVolBtnHover)
                                              {
                                                //鼠标离开音量弹出框并且离开音量操作框的情况下尝试开始控制栏自动隐藏计时器
                                                Instance.StartControlLayoutTimer();
                                              }
                                          }
                                      }
                                    }
        /// <summary>
        /// 音量按钮Hover
        /// </summary>
        public bool bVolBtnHover {  get => _bVolBtnHover; 
                                    // Mirrors bVolPopupHover: both hover flags must be false
                                    // before the auto-hide timer restarts.
                                    set
                                    {
                                        Set<bool>("bVolBtnHover", ref _bVolBtnHover, value);
                                        if (value)
                                        {
                                            //鼠标移动到音量操作框的情况下尝试取消控制栏自动隐藏计时器
                                            Instance.StopControlLayoutTimer();
                                        }
                                        else
                                        {
                                            if ((Instance.IsControlLayoutVisible() || Instance.bVideoControlVisible) && !bVolPopupHover)
                                            {
                                                //鼠标离开音量弹出框并且离开音量操作框的情况下尝试开始控制栏自动隐藏计时器
                                                Instance.StartControlLayoutTimer();
                                            }
                                        }
                                    } 
        }

        /// <summary>
        /// 当前控制栏是否显示
        /// </summary>
        public bool bVideoControlVisible { get => _bVideoControlVisible; set => Set<bool>("bVideoControlVisible", ref _bVideoControlVisible, value); }

        /// <summary>
        /// 重播直播
        /// </summary>
        public void ReplayVideo(string sSourceFrom)
        {
            // Requests the CDN URL again, with mode 2, only when the current stream item has both
            // stream infos; any exception is discarded.
            try
            {
                if (curStreamItem != null && curStreamItem.MultiStreamInfo != null && curStreamItem.StreamInfo != null)
                {
                    ReqStreamCdnUrl(curStreamItem, 2, sSourceFrom);
                }
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// 暂停播放视频按钮相应
        /// </summary>
        public DelegateCommand PlayOrPauseCmd
        {
            get
            {
                // Each read of the property builds a new command object.
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // CheckOperateInterval throttles repeated presses under the
                        // HomePagePlayOrPause key.
                        if (DelayTaskHelp.Instance.CheckOperateInterval("HomePagePlayOrPause"))
                        {
                            // A visible play button means paused. Hiding it resumes playback, and
                            // live info is re-requested only when the player exists but is not
                            // running. Showing it stops the video and sets bIsPaused.
                            bPlayBtnVisible = !bPlayBtnVisible;
                            if (!bPlayBtnVisible)
                            {
                                //刷新时如果播放器不在工作，需要再次请求来拉流播放
                                if (HyNewPlayer != null && !bVideoProcessRuning)
                                {
                                    ReqBigCardLivingInfo(BigCardInfo.lPresenterId);
                                }
                            }
                            else
                            {
                                StopVideo();
                                bIsPaused = true;
                            }

                            //上报点击播放暂停按钮
                            List<Tuple<string, string>> reportPropertyList = GetLiveCardReportPropList(BigCardInfo, iBigCardRoomId, false, false);
                            // The event name is chosen by the new play state.
                            if (bPlayBtnVisible)
                            {
                                //上报点击暂停按钮
                                WelriTo.ReportEventWithPropParam("click/pause", "点击暂停按钮", reportPropertyList, "首页", $"推荐/焦点直播卡片/{BigCardInfo.iIndexPos}");
                            }
                            else
                            {
                                //上报点击播放按钮
                                WelriTo.ReportEventWithPropParam("click/play", "点击播放按钮", reportPropertyList, "首页", $"推荐/焦点直播卡片/{BigCardInfo.iIndexPos}");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError($"异常：{ex.Message}");
                    }
                });
            }
        }
        /// <summary>
        /// 刷新播放视频按钮相应
        /// </summary>
        public DelegateCommand RefreshCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Allows one refresh per two seconds, tracked in dtLastRefreshBigCard; the
                        // refresh report is sent only when the refresh goes ahead.
                        if ((DateTime.Now - dtLastRefreshBigCard).TotalSeconds < 2)
                        {
                            LogHelper.LogError($"refresh big card too frequency!");
                            return;
                        }
                        dtLastRefreshBigCard = DateTime.Now;
                        DoRefreshBigCardInfo();
                        //上报点击刷新
                        List<Tuple<string, string>> reportPropertyList = GetLiveCardReportPropList(BigCardInfo, iBigCardRoomId, false, false);
                        WelriTo.ReportEventWithPropParam("click/refresh", "点击刷新按钮", reportPropertyList, "首页", $"推荐/焦点直播卡片/{BigCardInfo.iIndexPos}");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError($"异常：{ex.Message}");
                    }
                });
            }
        }
        /// <summary>
        /// Hides the play button and re-requests the big card's live info when a player exists and
        /// the presenter id is positive. Both RefreshCmd and the stream retry call it.
        /// </summary>
        public void DoRefreshBigCardInfo()
        {
            try
            {
                LogHelper.LogInfo("刷新大卡播放器, 重新拉流");
                //刷新时如果是暂停状态，隐藏暂停按钮
                bPlayBtnVisible = false;
                if (HyNewPlayer != null && BigCardInfo.lPresenterId > 0)
                {
                    ReqBigCardLivingInfo(BigCardInfo.lPresenterId);
                }
            }
            catch { }
        }

        /// <summary>
        /// Counts consecutive stream failures; only OnStreamSuccess sets it back to zero.
        /// </summary>
        private int _iReTryCount{ get; set; } = 0;
        const int maxTryCount = 3;//最大重试次数

        //拉流失败
        public void OnStreamErrRetry()
        {
            // On each stream failure the state becomes kStreamError. The first three failures each
            // schedule DoRefreshBigCardInfo after 500 ms and raise the count from 0 to 3. Later
            // failures call RetryPlayBigCard instead, until a success resets the count.
            try
            {
                Instance.eBigCardState = BigCardLiveStateType.kStreamError;
                if(_iReTryCount >= maxTryCount)
                {
                    LogHelper.LogInfo("拉流失败, 重试次数>3次, 停止");
                    Instance.RetryPlayBigCard();
                }
                else
                {
                    LogHelper.LogInfo("拉流失败, 重新拉流");
                    DelayTaskHelp.Instance.AddTask(500, (state) =>
                    {
                        DoRefreshBigCardInfo();
                    }, null);
                    _iReTryCount++;
                }
            }
            catch { }
        }
        //拉流成功
        
        public void OnStreamSuccess()
        {
            // Clearing the count gives the next failure sequence its own three delayed retries.
            _iReTryCount = 0;
            LogHelper.LogInfo("拉流成功");
        }

        /// <summary>
        /// 旧的音量值备份
        /// </summary>
        private int _iOldVolumeValue{ get; set; } = 0;
        #endregion
    }
}
