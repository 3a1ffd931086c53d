/*
 * Works out which home-page cards are on screen from scroll offsets and element heights, and sends
 * exposure events; it also sends click, show and close events for the opening-screen resource and
 * the background image. StartReportTimer reports short-play exposure at once and restarts a
 * one-second timer. Its tick then reports either the recommend layout or the live-page layout,
 * plus the accompany block, on the dispatcher. Card lists pass through ReportCardHelper, which
 * dedupes live and video cards through caller-supplied HashSets and caps activity cards with a
 * shared counter. It then hands JSON object strings to BatchReport, which sends them in arrays of
 * six. Accompany and short-play exposure instead pass a visible pixel range to orderEntryPlugin.
 */
using BelvaTra.Report;
using BelvaTra.UI;
using Zenterix.HomePageEx2.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows;
using BelvaTra;
using System.Windows.Controls;
using System.Web;
using System.Windows.Media.Animation;
using Wup;
using System.Text.Json;
using Zenterix.MediaPlay;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    { 
        /// <summary>
        /// The timer is created once. Calling Stop before Start restarts the full 1000 ms
        /// countdown, so repeated calls within a second, such as during scrolling, collapse into
        /// one tick after the last call.
        /// </summary>
        public void StartReportTimer()
        {
            try
            {
                if (_delayReprotTimer == null)
                {
                    _delayReprotTimer = new Timer();
                    _delayReprotTimer.Interval = 1000;
                    _delayReprotTimer.Elapsed += DelayReportTimer_Tick;
                }
                if (_delayReprotTimer == null)
                {
                    return;
                }
                if (_delayReprotTimer.Enabled)
                {
                    _delayReprotTimer.Stop();
                }
                _delayReprotTimer.Start();
                // Short-play exposure is not delayed like the card reports.
                // ReportShortPlayShowEvent limits itself to one pass per 100 ms.
                ReportShortPlayShowEvent();
            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }
        //HiiSee埋点延后1s统计，防止数据抖动
        private void DelayReportTimer_Tick(object sender, EventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a pool thread. Stopping here makes each
            // StartReportTimer call produce at most one tick.
            try
            {
                _delayReprotTimer.Stop();
                // Reporting reads VerticalOffset and ActualHeight of UI elements, so it is queued
                // onto the UI dispatcher.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The recommend tab uses the home-page layout, with big cards, the recommended
                    // grid and the virtual list. Any other tab uses the live-page layout with its
                    // banner.
                    if (iNaviSelectedGameId == (int)HomeNaviGameId.kRecommend)
                    {
                        ReportHomePageCardShowEvent();
                    }
                    else
                    {
                        ReportLivePageCardShowEvent();
                    }
                    ReportAccompanyShowEvent();
                }));
            }
            catch(System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }
        /// <summary>
        /// Reports up to three regions: the big cards unless the opening ad is playing, the
        /// recommended-grid rows in the viewport, and the virtual-list cards in its viewport. All
        /// three share iActivityCardReportCount, so one call reports at most three activity cards
        /// in total.
        /// </summary>
        private void ReportHomePageCardShowEvent()
        {
            try
            {
                if (OutsideScrollViewer == null || BigcardContainer == null || RecommendLiveTitle == null)
                {
                    return;
                }
                int iActivityCardReportCount = 0;
                if(!bOpenAdPlaying)
                {
                    ReportCardHelper(vBigCardList, vRecommendReportPid, vReportVid, ref iActivityCardReportCount);
                }
                //推荐页曝光
                int iReportRowCount = 0;
                int iCurRow = 0;
                // The first visible grid row is the scroll offset minus the heights above the
                // grid, divided by CardHeight and clamped to 0. For example, offset 900, big card
                // 400, title 50 and CardHeight 150 give (900-450)/150 = row 3.
                iCurRow = Math.Max(0, (int)((OutsideScrollViewer.VerticalOffset - BigcardContainer.ActualHeight - RecommendLiveTitle.ActualHeight)  / CardHeight));
                if (iCurRow >= 0 && iCurRow < iHomePageCardShowLine)
                {
                    int iMaxRows = 0;
                    // Despite its name, iMaxRows is a pixel distance: the viewport bottom measured
                    // from the top of the grid. Continuing the example with a 600 px viewport:
                    // 900+600-450 = 1050.
                    iMaxRows = (int)(OutsideScrollViewer.VerticalOffset + OutsideScrollViewer.ActualHeight - BigcardContainer.ActualHeight - RecommendLiveTitle.ActualHeight);
                    if (iMaxRows > 0)
                    {
                        int maxRecommendRepotIndex = -1;
                        int iTempCurRow= iOneRowCount * iCurRow;
                        //+1表示多加载一行卡片,解决显示卡片不足
                        iReportRowCount = ((int)(iMaxRows / CardHeight) + 1) * iOneRowCount;
                        maxRecommendRepotIndex = Math.Min(iTempCurRow + iReportRowCount, iOneRowCount * iHomePageCardShowLine);

                        ObservableCollection<CardInfo> vTempList = new ObservableCollection<CardInfo>();
                        for (int i = iTempCurRow; i < maxRecommendRepotIndex; i++)
                        {
                            if (i >= vRecommendCardList.Count)
                            {
                                break;
                            }
                            vTempList.Add(vRecommendCardList[i]);
                        }
                        ReportCardHelper(new ObservableCollection<CardInfo>(vTempList), vRecommendReportPid, vReportVid, ref iActivityCardReportCount);
                    }
                }
                //虚拟列表曝光
                iReportRowCount = 0;
                if (VirScrollViewer != null)
                {
                    // Despite its name, iCurCardIndex is the pixel bottom of the virtual viewport;
                    // it is 0 when nothing is laid out.
                    int iCurCardIndex = (int)(VirScrollViewer.VerticalOffset + VirScrollViewer.ActualHeight);
                    if (iCurCardIndex > 0)
                    {
                        // The start index is full rows scrolled past times cards per row. The
                        // count is rows down to the viewport bottom plus one, times cards per row,
                        // capped at vCardList.Count. For example, offset 300, height 600,
                        // CardHeight 150 and 4 per row give start 8 and end min(Count, 36). These
                        // are fields, so a zero-height viewport reuses the previous range.
                        iVirtualCurRepotIndex = (int)(VirScrollViewer.VerticalOffset / CardHeight) * iOneRowCount;
                        iReportRowCount = (int)(iCurCardIndex / CardHeight + 1) * iOneRowCount; //一行显示几个卡片的时候的当前显示卡片数
                        iVirtualMaxRepotIndex = Math.Min(vCardList.Count, iVirtualCurRepotIndex + iReportRowCount);
                    }
                    if ( iVirtualCurRepotIndex < iVirtualMaxRepotIndex)
                    {
                        ObservableCollection<CardInfo> vTempList = new ObservableCollection<CardInfo>();
                        for (int i = iVirtualCurRepotIndex; i < iVirtualMaxRepotIndex; i++)
                        {
                            if (i >= vCardList.Count)
                            {
                                break;
                            }
                            vTempList.Add(vCardList[i]);
                        }
                       // The virtual list dedupes against vLiveReportPid and the grid against
                       // vRecommendReportPid, so one anchor can be reported once in each region.
                       ReportCardHelper(vTempList, vLiveReportPid, vReportVid, ref iActivityCardReportCount);
                    }

                }
            }
            catch(System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }

        /// <summary>
        /// Passes orderEntryPlugin the visible band of AccompanyCards in that element's own
        /// coordinates. The start is the offset minus the blocks above it and 36 px, clamped to 0.
        /// The end is the start plus the viewport height, clamped to [0, AccompanyCards height].
        /// For example, offset 1000 with 836 px above gives start 164, and a 600 px viewport gives
        /// end min(height, 764).
        /// </summary>
        private void ReportAccompanyShowEvent()
        {
            try
            {
                if (OutsideScrollViewer == null || BigcardContainer == null || LivePageBanner == null || RecommendLiveCards == null || RecommendLiveTitle == null)
                {
                    return;
                }

                double dStartTop =  OutsideScrollViewer.VerticalOffset - BigcardContainer.ActualHeight - LivePageBanner.ActualHeight - RecommendLiveCards.ActualHeight - 36;
                double dShowStartHeight = Math.Max(0, dStartTop);
                double dShowEndtHeight = Math.Min(AccompanyCards.ActualHeight, Math.Max(0, dStartTop + OutsideScrollViewer.ActualHeight));
                dShowEndtHeight = Math.Min(dShowEndtHeight, AccompanyCards.ActualHeight);

                // Nothing is sent when the block lies wholly below the viewport (end <= 0) or
                // wholly above it (start >= end).
                if (dShowEndtHeight <= 0 || dShowStartHeight >= dShowEndtHeight)
                {
                    return;
                }

                Dictionary<string, object> mForm = new Dictionary<string, object>();

                Dictionary<string, double> paraDic = new Dictionary<string, double>();
                paraDic["startHeight"] = dShowStartHeight;
                paraDic["endHeight"] = dShowEndtHeight;
                mForm.Add("ImpressionRecommendCard", paraDic);
                mForm.Add("RecommendCardView", _recommendMasterCardView);
                orderEntryPlugin.SetBusData(mForm);
            }
             catch(System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }

        /// <summary>
        /// Returns early when short play is hidden, when the plugin has already marked its exposure
        /// finished, or when the last pass was under 100 ms ago.
        /// </summary>
        private void ReportShortPlayShowEvent()
        {
            try
            {
                if (!bShowShortPlay)
                {
                    return;
                }
                if (bImpressionShortPlayFinish)
                {
                    return;
                }
                var endTimeTemp = DateTime.Now;
                if (endTimeTemp.Subtract(lastReportShortPlayTime).TotalMilliseconds < 100)
                {
                    return;
                }
                // The timestamp is updated before the layout null check, so a pass that stops on a
                // missing element still counts toward the 100 ms limit.
                lastReportShortPlayTime = DateTime.Now;
                if (OutsideScrollViewer == null || BigcardContainer == null || LivePageBanner == null || RecommendLiveCards == null || RecommendLiveTitle == null)
                {
                    return;
                }

                // Same band calculation as the accompany block, except AccompanyCards height is
                // also subtracted because the short-play block sits below it.
                double dStartTop = OutsideScrollViewer.VerticalOffset - BigcardContainer.ActualHeight - AccompanyCards.ActualHeight - LivePageBanner.ActualHeight - RecommendLiveCards.ActualHeight - 36;
                double dShowStartHeight = Math.Max(0, dStartTop);
                double dShowEndtHeight = Math.Min(ShortPlayCards.ActualHeight, Math.Max(0, dStartTop + OutsideScrollViewer.ActualHeight));
                dShowEndtHeight = Math.Min(dShowEndtHeight, ShortPlayCards.ActualHeight);

                if (dShowEndtHeight <= 0 || dShowStartHeight >= dShowEndtHeight)
                {
                    return;
                }

                Dictionary<string, object> mForm = new Dictionary<string, object>();

                Dictionary<string, double> paraDic = new Dictionary<string, double>();
                paraDic["startHeight"] = dShowStartHeight;
                paraDic["endHeight"] = dShowEndtHeight;
                mForm.Add("ImpressionShortPlayCard", paraDic);
                mForm.Add("ShortPlayCardView", _shortPlayMasterCardView);
                orderEntryPlugin.SetBusData(mForm);
                // After SetBusData, the code looks in the same dictionary for a finish flag. Once
                // the flag is true, later calls stop at the check above.
                if (mForm.ContainsKey("bImpressionShortPlayFinish"))
                {
                    bImpressionShortPlayFinish = (bool)mForm["bImpressionShortPlayFinish"];
                }
            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }

        /// <summary>
        /// The live-page counterpart of ReportHomePageCardShowEvent. It has no big-card region,
        /// measures from LivePageBanner, and takes cards from vRecommendLives and vLives. The row
        /// and index arithmetic matches the home-page version.
        /// </summary>
        private void ReportLivePageCardShowEvent()
        {
            try
            {
                if (OutsideScrollViewer == null || LivePageBanner == null)
                {
                    return;
                }
                //推荐页曝
                int iActivityCardReportCount = 0;
                int iReportRowCount = 0;
                int iCurRow = 0;
                iCurRow = Math.Max(0, (int)((OutsideScrollViewer.VerticalOffset - LivePageBanner.ActualHeight - RecommendLiveTitle.ActualHeight) / CardHeight));
                if (iCurRow >= 0 && iCurRow < iHomePageCardShowLine)
                {
                    int iMaxRows = 0;
                    // Unlike the start-row calculation above, only the banner height is subtracted
                    // from this pixel distance.
                    iMaxRows = (int)(OutsideScrollViewer.VerticalOffset + OutsideScrollViewer.ActualHeight - LivePageBanner.ActualHeight);
                    if (iMaxRows > 0)
                    {
                        int maxRecommendRepotIndex = -1;
                        int iTempCurRow = iOneRowCount * iCurRow;
                        //+1表示多加载一行卡片,解决显示卡片不足
                        iReportRowCount = ((int)(iMaxRows / CardHeight) + 1) * iOneRowCount;
                        maxRecommendRepotIndex = Math.Min(iTempCurRow + iReportRowCount, iOneRowCount * iHomePageCardShowLine);

                        ObservableCollection<CardInfo> vTempList = new ObservableCollection<CardInfo>();
                        for (int i = iTempCurRow; i < maxRecommendRepotIndex; i++)
                        {
                            if (i >= vRecommendLives.Count)
                            {
                                break;
                            }
                            vTempList.Add(vRecommendLives[i]);
                        }
                        ReportCardHelper(new ObservableCollection<CardInfo>(vTempList), vRecommendReportPid, vReportVid, ref iActivityCardReportCount);
                    }
                }
                //虚拟列表曝光
                iReportRowCount = 0;
                if (VirScrollViewer != null)
                {                   
                    int iCurCardIndex = (int)(VirScrollViewer.VerticalOffset + VirScrollViewer.ActualHeight);
                    if (iCurCardIndex > 0)
                    {
                        iVirtualCurRepotIndex = (int)(VirScrollViewer.VerticalOffset / CardHeight) * iOneRowCount;
                        iReportRowCount = (int)(iCurCardIndex / CardHeight + 1) * iOneRowCount; //一行显示几个卡片的时候的当前显示卡片数
                        iVirtualMaxRepotIndex = Math.Min(vLives.Count, iVirtualCurRepotIndex + iReportRowCount);
                    }
                    if (iVirtualCurRepotIndex < iVirtualMaxRepotIndex)
                    {
                        ObservableCollection<CardInfo> vTempList = new ObservableCollection<CardInfo>();
                        for (int i = iVirtualCurRepotIndex; i < iVirtualMaxRepotIndex; i++)
                        {
                            if (i >= vLives.Count)
                            {
                                break;
                            }
                            vTempList.Add(vLives[i]);
                        }
                        ReportCardHelper(vTempList, vLiveReportPid, vReportVid, ref iActivityCardReportCount);
                    }

                }
            }
            catch(System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }

        //点击首页焦点背景图上报
        public void ReportHomePicClickHelper(string ursl)
        {
            // Sends the URL as given; an empty URL is not replaced here, unlike in
            // ReportHomePicShowHelper.
            try
            {
                List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                props?.Add(new Tuple<string, string>("url", ursl));

                WelriTo.ReportEventWithPropParam("click/live_card_background", "点击首页焦点背景图", props, "首页", "推荐/焦点背景图");
            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }

        //点击首页开屏资源位曝光
        public void ReportHomeOpenAdClickHelper()
        {
            // The three opening-screen helpers read the current playing id, name and URL fields.
            // They describe the right resource only while those fields hold the ad being shown.
            try
            {
                List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                props?.Add(new Tuple<string, string>("resource_id", lOpenScreenPlaingId.ToString()));
                props?.Add(new Tuple<string, string>("resource_name", sOpenScreenPlaingName));
                props?.Add(new Tuple<string, string>("url", sOpenScreenUrlAction));

                WelriTo.ReportEventWithPropParam("click/home_startover_resource", "点击首页开屏资源位", props, "首页", "推荐/开屏卡片");
            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }

        //首页开屏资源位曝光
        public void ReportHomeOpenAdShowHelper()
        {
            try
            {
                List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                props?.Add(new Tuple<string, string>("resource_id", lOpenScreenPlaingId.ToString()));
                props?.Add(new Tuple<string, string>("resource_name", sOpenScreenPlaingName));
                props?.Add(new Tuple<string, string>("url", sOpenScreenUrlAction));

                WelriTo.ReportEventWithPropParam("show/home_startover_resource", "曝光首页开屏资源位", props, "首页", "推荐/开屏卡片");
            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }
       
        //首页关闭开屏资源位
        public void ReportHomeOpenAdCloseHelper(bool isAuto)
        {
            try
            {
                List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                props?.Add(new Tuple<string, string>("resource_id", lOpenScreenPlaingId.ToString()));
                props?.Add(new Tuple<string, string>("resource_name", sOpenScreenPlaingName));
                props?.Add(new Tuple<string, string>("url", sOpenScreenUrlAction));               
                // trigger_mode separates an automatic close from a user close.
                props?.Add(new Tuple<string, string>("trigger_mode", isAuto?"autoclose": "close"));

                WelriTo.ReportEventWithPropParam("state/close_home_startover_resource", "关闭首页开屏资源位", props, "首页", "推荐/开屏卡片");
            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }

        //首页背景图曝光
        public void ReportHomePicShowHelper(string ursl)
        {
            try
            {
                // An empty URL is sent as the literal "empty" so the url property always has a
                // value.
                if (string.IsNullOrEmpty(ursl))
                {
                    ursl = "empty";
                }                
                List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                props?.Add(new Tuple<string, string>("url", ursl));

                WelriTo.ReportEventWithPropParam("show/live_card_background", "曝光首页焦点背景图", props, "首页", "推荐/焦点背景图");
            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }


        /// <summary>
        /// Page and location come from the first card for which GetPageLocation fills both, and all
        /// live cards in this call are batched under them. Activity cards are sent one by one; live
        /// cards are deduped by presenter id and video cards by vid. Each id is added to its set,
        /// so it is reported only once per set.
        /// </summary>
        private void ReportCardHelper(ObservableCollection<CardInfo> inputCards,
            HashSet<long> SetReportPid, HashSet<long> SetReportVid, ref int iActivityCardReportCount)
        {
            try
            {
                List<string> vReportItems = new List<string>();
                List<string> vReportVideoItems = new List<string>();
                string sPage = "";
                string sLoc = "";
                for (int i = 0; i < inputCards.Count; i++)
                {
                    CardInfo item = inputCards[i];
                    if (string.IsNullOrEmpty(sPage) || string.IsNullOrEmpty(sLoc))
                    {
                        string sModule;
                        GetPageLocation(item, out sModule, out sPage, out sLoc);
                    }
                    if (item.eCardType == CardType.kPromotion)
                    {
                        iActivityCardReportCount++;
                        // The counter is passed by ref and shared across regions. The fourth
                        // activity card raises it to 4 and is not sent.
                        if (iActivityCardReportCount < 4)
                        {
                            List<Tuple<string, string>> props = GetActivityCardReportPropList(item);
                            WelriTo.ReportEventWithPropParam("show/activity_card", "曝光活动卡片", props, sPage, "活动卡片");
                        }
                    }
                    else if (item.eCardType == CardType.kLive)
                    {
                        if (!SetReportPid.Contains(item.lPresenterId))//去重
                        {                          
                            // String.Format needs the doubled braces to emit literal JSON braces
                            // around the fields.
                            string oItem = string.Format("{{\"anchor_uid\":\"{0}\",\"game_id\":\"{1}\",\"indexpos\":\"{2}\",\"traceid\":\"{3}\"}}", item.lPresenterId, item.iGameId, item.iIndexPos, item.sTraceId);
                            vReportItems.Add(oItem);
                            SetReportPid.Add(item.lPresenterId);
                        }
                    }
                    else if (item.eCardType == CardType.kVideoCard)
                    {
                        // Video cards without tVideoInfo are skipped, since their id comes from
                        // it.
                        if (item.tVideoInfo != null && !SetReportVid.Contains(item.tVideoInfo.lVid))
                        {
                           
                            string oItem = string.Format("{{\"vid\":\"{0}\",\"indexpos\":\"{1}\",\"tab_name\":\"{2}\",\"gameid\":\"{3}\"}}", item.tVideoInfo.lVid, item.iIndexPos, sGameName, iNaviSelectedGameId);
                            vReportVideoItems.Add(oItem);
                            SetReportVid.Add(item.tVideoInfo.lVid);
                        }
                    }

                }
                if (vReportItems != null && vReportItems.Count > 0)
                {
                    BatchReport(vReportItems, "show/live_card", "曝光直播卡片", sPage, sLoc);

                }
                if (vReportVideoItems != null && vReportVideoItems.Count > 0)
                {
                    // Video exposure always uses a fixed page and location rather than sPage and
                    // sLoc.
                    BatchReport(vReportVideoItems, "show/video_card", "曝光视频卡片", "首页", "视频卡片");
                }
            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }

        /// <summary>
        /// Joins the item strings into JSON arrays of at most six and sends each array as
        /// content_list. With 8 items, items 1-6 go out as one array and the builder resets to "[";
        /// items 7-8 build "[a,b", which the final block closes and sends. An empty list leaves
        /// "[", so nothing is sent.
        /// </summary>
        private void BatchReport(List<string> vReportItems, string sEvent, string sDesc, string sCurPage = "", string sCurLocation = "")
        {
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.Append("[");
            int iReportCount = 0;
            foreach (string oItem in vReportItems)//一次最多6个
            {
                sBuilder.Append(oItem);
                iReportCount++;
                if (iReportCount % 6 == 0)
                {
                    sBuilder.Append("]");
                    if (sBuilder.Length > 3)
                    {
                        List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                        props?.Add(new Tuple<string, string>("content_list", sBuilder.ToString()));
                        WelriTo.ReportEventWithPropParam(sEvent, sDesc, props, sCurPage, sCurLocation);
                    }
                    sBuilder.Clear();
                    sBuilder.Append("[");
                }
                else if (iReportCount != vReportItems.Count)
                {
                    sBuilder.Append(",");
                }
            }
            if (sBuilder.Length > 3)
            {
                sBuilder.Append("]");
                List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                props?.Add(new Tuple<string, string>("content_list", sBuilder.ToString()));
                WelriTo.ReportEventWithPropParam(sEvent, sDesc, props, sCurPage, sCurLocation);
                sBuilder.Clear();
            }
        }

        /// <summary>
        /// room_id is added only for a positive id. traceid and indexpos are added only when their
        /// flags are set.
        /// </summary>
        public List<Tuple<string, string>> GetLiveCardReportPropList(CardInfo item, int iRoomId, bool bAddTraceId, bool bAddIndexPos = false)
        {
            List<Tuple<string, string>> props = new List<Tuple<string, string>>();
            try
            {
                props.Add(new Tuple<string, string>("anchor_uid", item.lPresenterId.ToString()));
                props.Add(new Tuple<string, string>("game_id", item.iGameId.ToString()));
                if (iRoomId > 0)
                {
                    props.Add(new Tuple<string, string>("room_id", iRoomId.ToString()));
                }
                if (bAddTraceId)
                {
                    props.Add(new Tuple<string, string>("traceid", item.sTraceId));
                }
                if (bAddIndexPos)
                {
                    props.Add(new Tuple<string, string>("indexpos", item.iIndexPos.ToString()));
                }
            }
            catch { }
            return props;
        }
        public List<Tuple<string, string>> GetActivityCardReportPropList(CardInfo item)
        {
            List<Tuple<string, string>> props = new List<Tuple<string, string>>();
            try
            {
                props.Add(new Tuple<string, string>("activity_id", item.lReportId.ToString()));
                props.Add(new Tuple<string, string>("url", item.sJumpUrl));
                props.Add(new Tuple<string, string>("traceid", item.sTraceId));
                props.Add(new Tuple<string, string>("indexpos", item.iIndexPos.ToString()));
            }
            catch
            {

            }

            return props;
        }
        private void SetWelriToReportKey(bool insert, long pid, int gameId, int roomId)
        {
            try
            {
                // insert decides whether the three heartbeat keys are set or cleared; every value
                // is passed as its string form.
                WelriTo.SetHeartKey("hayyuid", pid.ToString(), insert);
                WelriTo.SetHeartKey("hgame_id", gameId.ToString(), insert);
                WelriTo.SetHeartKey("hroomid", roomId.ToString(), insert);

            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }

        public void ReportTabInterface()
        {
            try
            {
                // The tab position is the sort id of the first nav item whose game id and URL both
                // match the current selection. With no match it stays -1 and nothing is reported.
                int iSortId = -1;
                for (int i = 0; i < vNaviGameItems.Count; i++)
                {
                    if (vNaviGameItems[i].iGameId == iNaviSelectedGameId && vNaviGameItems[i].sUrls==sNaviUrl)
                    {
                        iSortId = vNaviGameItems[i].iSordId;
                        break;
                    }
                }
                if (iSortId != -1)
                {
                    List<Tuple<string, string>> props = new List<Tuple<string, string>>()
                            {
                                new Tuple<string, string>("tab_name", sGameName),
                                new Tuple<string, string>("game_id", iNaviSelectedGameId.ToString()),
                                new Tuple<string, string>("indexpos", iSortId.ToString()),
                                new Tuple<string, string>("url", sNaviUrl)
                            };
                    WelriTo.ReportEventWithPropParam("show/homapge_tab_interface", "点位展示TAB界面", props, "首页", "");
                }
            }
            catch (System.Exception ee)
            {
                LogHelper.LogError("exception=>" + ee.ToString());
            }
        }
        
        private void ReportPageView(int iGameId, string gamename)
        {
            try
            {
                // A selected navigation item reports a plain home page view. Otherwise the page
                // name is gamename plus the category suffix, with game_id attached.
                if (bNaviSelected)
                {
                    WelriTo.ReportEventWithPropParam("pageview/page", "页面访问", null, "首页", "");
                }
                else
                {
                    List<Tuple<string, string>> props = new List<Tuple<string, string>>() { new Tuple<string, string>("game_id", iGameId.ToString()) };
                    WelriTo.ReportEventWithPropParam("pageview/page", "页面访问", props, gamename + "品类页", "");
                }
            }
            catch(System.Exception ee)
            {
                LogHelper.LogError(ee.ToString());
            }
        }
        /// <summary>
        /// 读取最近1页显示次数(视频+卡片),20*3
        /// </summary>
        private List<Dictionary<int, long>> LastTimeReqUid(List<CardInfo> vCacheList, int number = 0)
        {
            // Returns one single-entry dictionary per card, mapping iReportCardType to an id: the
            // emulator game id for emulator cards and lReportId for all others. Invalid cards are
            // skipped and do not count. A null pageEntry or an empty list gives an empty result.
            List<Dictionary<int, long>> vRes = new List<Dictionary<int, long>>();
            if (pageEntry == null) 
            {
                return vRes;
            }
            try
            {
                if (vCacheList.Count > 0)
                {
                    //返回显示数量
                    int top = 0;
                    if (number <= 0)
                    {
                        // Without an explicit number, the count is rows covering the furthest
                        // scroll plus the page height, rounded up, times cards per row. For
                        // example, offset 1200, margin 100, height 800 and CardHeight 150 give
                        // ceil(1900/150) = 13 rows; at 4 per row that is 52.
                        top = (int)Math.Ceiling(((double)(iEverScorlledOffset - iPageTopMargin + pageEntry.ActualHeight)) / CardHeight) * iOneRowCount;
                    }
                    else
                    {
                        top = number;
                    }
                    if (top > 0)
                    {
                        // top is capped at one more than the list length, and the loop also ends
                        // at the list end.
                        top = Math.Min(top, vCacheList.Count + 1); //显示数量矫正
                        foreach (var item in vCacheList)
                        {
                            Dictionary<int, long> vStr = new Dictionary<int, long>();
                            if (item.eCardType == CardType.kInvalid)
                            {
                                continue;
                            }
                            else if (item.eCardType == CardType.kEmulatorCard)
                            {
                                vStr.Add(item.iReportCardType, item.tEmulator.lEmulatorGameId);
                            }
                            else if (item.eCardType == CardType.kAdvCard)
                            {
                                vStr.Add(item.iReportCardType, item.lReportId);
                            }
                            else
                            {
                                vStr.Add(item.iReportCardType, item.lReportId);
                            }

                            vRes.Add(vStr);
                            if (vRes.Count >= top)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return vRes;
        }
    }
}
