/*
 * Fetches guild statistics from the webThriftui service and turns each answer into view-model
 * state and chart events. The answers cover the live summary, daily income, gold-bean income,
 * active profiles, the paged live list, monthly stream totals and per-presenter income. Each Req
 * method reads the channel id from CurGuildInfo, packs a request with the current user id,
 * attaches a private callback to a TafReq and hands it to NetService. The callback decodes the
 * reply and stops on empty payloads; most callbacks build chart data first, then assign properties
 * and raise events inside UI.Helper.InvokeOnUIAsync. Live lists load in 50-row pages, and the
 * monthly detail requests allow at most one call per 1500 ms through LastTotalTime and
 * LastPStreamTime.
 */
using Zenterix.Association.Func;
using Zenterix.Association.Model;
using BelvaTra;
using BelvaTra.Log;
using UI = BelvaTra.UI;
using BelvaTra.Net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace Zenterix.Association.ViewModel
{
    partial class AssociationViewModel : BelvaTra.UI.ViewModelBase
    {
        // guard phase
        public ObservableCollection<Model.AssoGuardSharedDetailItem> vGuardSharedItems
        {
            get { return _vGuardSharedItems; }
            set { Set(() => vGuardSharedItems, ref _vGuardSharedItems, value); }
        }

        /// <summary>
        /// GetLastThreeMonth resets this to 0 for the shared-detail layout, which selects the first
        /// entry of vSharedLastThreeMonth, the current month.
        /// </summary>
        public int GuardSharedTimeIndex
        {
            get { return _guardSharedTimeIndex; }
            set { Set(() => GuardSharedTimeIndex, ref _guardSharedTimeIndex, value); }
        }
        public ObservableCollection<ZENTERIX.TProfileTimePCUData> vPLiveDetails
        {
            get { return _vPLiveDetails; }
            set { Set(() => vPLiveDetails, ref _vPLiveDetails, value); }
        }

        public ZENTERIX.TProfileDetailInfo PDetailInfo
        {
            get { return _pDetailInfo; }
            set { Set(() => PDetailInfo, ref _pDetailInfo, value); }
        }

        public int PLiveAvgPcu
        {
            get { return _pLiveAvgPcu; }
            set { Set(() => PLiveAvgPcu, ref _pLiveAvgPcu, value); }
        }

        public int pLiveMaxPeakPcu
        {
            get { return _pLiveMaxPeakPcu; }
            set { Set(() => pLiveMaxPeakPcu, ref _pLiveMaxPeakPcu, value); }
        }

        public int PLiveDuration
        {
            get { return _pLiveDuration; }
            set { Set(() => PLiveDuration, ref _pLiveDuration, value); }
        }

        public double PLiveDurationRatio
        {
            get { return _pLiveDurationRatio; }
            set { Set(() => PLiveDurationRatio, ref _pLiveDurationRatio, value); }
        }

        public double PLiveIncome
        {
            get { return _pLiveIncome; }
            set { Set(() => PLiveIncome, ref _pLiveIncome, value); }
        }

        public string ExportEmail
        {
            get { return _exportEmail; }
            set { Set(() => ExportEmail, ref _exportEmail, value); }
        }

        public bool ShowExportCode
        {
            get { return _showExportCode; }
            set { Set(() => ShowExportCode, ref _showExportCode, value); }
        }

        public string ExportFailDesc
        {
            get { return _exportFailDesc; }
            set { Set(() => ExportFailDesc, ref _exportFailDesc, value); }
        }

        public int ExportCount
        {
            get { return _exportCount; }
            set { Set(() => ExportCount, ref _exportCount, value); }
        }
      
        /// <summary>
        /// Raised only for the daily (seven-day) income answer. It carries the x labels and y
        /// values of that series.
        /// </summary>
        public event Action<List<string>, List<double>> AssoDataStreamEvent;

        public event Action<int, int> AssoDataPStreamListEvent;
        public event Action<int, int> AssoDataGiftSharedListEvent;
        public event Action<int, int> AssoDataNobleSharedListEvent;
        public event Action<int, int> AssoDataGuardSharedListEvent;
        public event Action<int, int> AssoDataPLiveDetailListEvent;

        /// <summary>
        /// The gold-bean event fires after each gold-bean answer. The active event fires with the
        /// seven-day series only, although all three active ranges are stored.
        /// </summary>
        public event Action<List<string>, List<double>> AssoDataGoldBeanEvent;
        public event Action<List<string>, List<double>> AssoDataActiveEvent;

        /// <summary>
        /// Raised with every day point of the month answer, including days that
        /// IsTotalStreamDetailOk keeps out of the table.
        /// </summary>
        public event Action<List<string>, List<double>> AssoDataTotalStreamEvent;
        public event Action<List<string>, List<double>> AssoDataGiftSharedEvent;
        public event Action<List<string>, List<double>> AssoDataNobleSharedEvent;
        public event Action<List<string>, List<double>> AssoDataGuardSharedEvent;

        public event Action<List<string>, List<double>, List<double>> AssoDataPLivePcuEvent;
        public event Action<List<string>, List<double>> AssoDataPLiveDuartionEvent;
        public event Action<List<string>, List<double>> AssoDataPLiveIncomeEvent;
        /// <summary>
        /// Asks for the channel's current live summary without page fields. Nothing is sent when no
        /// guild is selected. The live list uses the same server function but a different callback,
        /// so the two answers update different state.
        /// </summary>
        public void ReqAssoDataTotal()
        {
            try
            {
                if (CurGuildInfo == null)
                {
                    return;
                }

                ZENTERIX.GetChannelLiveDataReq oReq = new ZENTERIX.GetChannelLiveDataReq();
                oReq.tUserId = FXService.Instance.UserId(true);
                oReq.lChannelId = CurGuildInfo.lChannelId;

                TafReq oQuery = new TafReq();
                // MakeupPacket takes the service name and the function name; the callback attached
                // next decides how the reply is read.
                oQuery.reqPack = Wup.WupHelper.MakeupPacket(oReq, "webThriftui", "datastat_getChannelLiveData");
                oQuery.OnCallRsp += OnReqAssoDataTotalAction;

                NetService.Instance.Req(oQuery);

                string LogText = string.Format("uid={0}, guildId={1}", oReq.tUserId.lUid, oReq.lChannelId);
                LogUtils.Log("Association", LogText);
            }
            catch(Exception e)
            { }
        }



        /// <summary>
        /// Copies the server time, the live count and today's income from the reply. Unlike the
        /// chart handlers, it assigns them directly instead of going through InvokeOnUIAsync.
        /// </summary>
        private void OnReqAssoDataTotalAction(TafRsp obj)
        {
            try
            {
                // A missing packet or payload only logs, so the values from the previous answer
                // stay in place.
                if (null == obj || null == obj.rspPack)
                {
                    LogUtils.Log("Association", "packet is null");

                    return;
                }

                ZENTERIX.GetChannelLiveDataRsp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetChannelLiveDataRsp>(obj.rspPack);

                if (null == oRsp || null == oRsp.tData)
                {
                    LogUtils.Log("Association", "rsp or tData is null");

                    return;
                }

                CurSvrTime = oRsp.tData.iTimestamp;
                CurLiveCount = oRsp.tData.iLiveCount;
                TodayInCome = oRsp.tData.dIncome;
            }
            catch (Exception e)
            {
                LogUtils.Error("Association", e.Message);
            }
        }


        /// <summary>
        /// Requests one income series. DayType picks the range as an EChannelDayType value, and the
        /// shared callback tells the three series apart by it.
        /// </summary>
        public void ReqAssoDataDailyIncome(int DayType)
        {
            try
            {
                if (CurGuildInfo == null)
                {
                    return;
                }

                ZENTERIX.GetChannelDailyIncomeReq oReq = new ZENTERIX.GetChannelDailyIncomeReq();
                oReq.tUserId = FXService.Instance.UserId(true);
                oReq.lChannelId = CurGuildInfo.lChannelId;
                oReq.iDayType = DayType;

                TafReq oQuery = new TafReq();
                // reqContext travels with the request to OnReqAssoDataDailyIncomeAction, which is
                // its only way to know which range the answer belongs to.
                oQuery.reqContext = DayType;
                oQuery.reqPack = Wup.WupHelper.MakeupPacket(oReq, "webThriftui", "datastat_getChannelDailyIncome");
                oQuery.OnCallRsp += OnReqAssoDataDailyIncomeAction;

                NetService.Instance.Req(oQuery);

                string LogText = string.Format("uid={0}, guildId={1}, dayType={2}", oReq.tUserId.lUid, oReq.lChannelId, DayType);
                LogUtils.Log("Association", LogText);
            }
            catch (Exception e)
            { }
        }


        /// <summary>
        /// Turns one daily-income answer into an AssoStreamChartData and stores it in the field
        /// that matches the requested range.
        /// </summary>
        private void OnReqAssoDataDailyIncomeAction(TafRsp obj)
        {
            try
            {
                if (null == obj || null == obj.rspPack)
                {
                    LogUtils.Log("Association", "packet is null");

                    return;
                }

                ZENTERIX.GetChannelDailyIncomeRsp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetChannelDailyIncomeRsp>(obj.rspPack);

                if (null == oRsp || null == oRsp.tChannelDailyIncomeData)
                {
                    LogUtils.Log("Association", "rsp or data is null");

                    return;
                }

                // Each y value arrives as a string. If Double.Parse rejects one, the outer catch
                // logs it and nothing from this answer is stored.
                AssoStreamChartData TempData = new AssoStreamChartData();
                TempData.IncomeSum = oRsp.tChannelDailyIncomeData.dIncomeSum;
                if (null != oRsp.tChannelDailyIncomeData.vChannelDailyIncomeList)
                {
                    foreach(ZENTERIX.TChartPointData oData in oRsp.tChannelDailyIncomeData.vChannelDailyIncomeList)
                    {
                        TempData.vAxisPointX.Add(oData.sXData);
                        TempData.vAxisPointY.Add(Double.Parse(oData.sYData));
                    }
                }

                // reqContext holds the DayType boxed as an object, so ToString followed by
                // Int32.Parse turns it back into the int used for the comparisons below.
                int dayType = Int32.Parse(obj.reqContext.ToString());

                UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Only the daily range raises AssoDataStreamEvent. The current-month and
                        // previous-month series are stored silently, and any other day type drops
                        // TempData.
                        if (dayType == (int)ZENTERIX.EChannelDayType.Daily)
                        {
                            AssoStreamSevenDay = TempData;

                            AssoDataStreamEvent?.Invoke(AssoStreamSevenDay.vAxisPointX, AssoStreamSevenDay.vAxisPointY);
                        }
                        else if (dayType == (int)ZENTERIX.EChannelDayType.CurMonth)
                        {
                            AssoStreamCurMonth = TempData;
                        }
                        else if (dayType == (int)ZENTERIX.EChannelDayType.PreMonth)
                        {
                            AssoStreamPreMonth = TempData;
                        }
                    }
                    catch (Exception e)
                    { }
                });
                
            }
            catch (Exception e)
            {
                LogUtils.Error("Association", e.Message);
            }
        }

        /// <summary>
        /// Requests gold-bean income starting at the first moment of last month. A stamp of 0 from
        /// DateTimeHelper counts as unavailable, so nothing is sent.
        /// </summary>
        public void ReqAssoDataGoldBeanIncome()
        {
            try
            {
                if (CurGuildInfo == null)
                {
                    return;
                }

                long Stamp = DateTimeHelper.GetLastMonthFirstTimeStamp();
                if (0 == Stamp)
                {
                    return;
                }
           
                ZENTERIX.GetChannelDailyDetailReq oReq = new ZENTERIX.GetChannelDailyDetailReq();
                oReq.tUserId = FXService.Instance.UserId(true);
                oReq.lChannelId = CurGuildInfo.lChannelId;
                // The long stamp is narrowed to fit the request's int field.
                oReq.iDateTime = (int)Stamp;

                TafReq oQuery = new TafReq();
                oQuery.reqPack = Wup.WupHelper.MakeupPacket(oReq, "webThriftui", "datastat_getChannelGoldbeanIncome");
                oQuery.OnCallRsp += OnReqAssoDataGoldBeanIncomeAction;

                NetService.Instance.Req(oQuery);

                string LogText = string.Format("uid={0}, guildId={1}, stamp={2}", oReq.tUserId.lUid, oReq.lChannelId, Stamp);

                LogUtils.Log("Association", LogText);
            }
            catch (Exception e)
            { }
        }

        private void OnReqAssoDataGoldBeanIncomeAction(TafRsp obj)
        {
            try
            {
                if (null == obj || null == obj.rspPack)
                {
                    LogUtils.Log("Association", "packet is null");

                    return;
                }

                ZENTERIX.GetChannelGoldbeanIncomeRsp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetChannelGoldbeanIncomeRsp>(obj.rspPack);

                if (null == oRsp || null == oRsp.tChannelIncomeInfo)
                {
                    LogUtils.Log("Association", "rsp or data is null");

                    return;
                }


                // Keeps the gift, guard and noble sums next to the point series. A y string that
                // fails to parse ends handling in the outer catch before anything reaches the UI.
                AssoGoldBeanChartData TempData = new AssoGoldBeanChartData();
                TempData.GiftSum = oRsp.tChannelIncomeInfo.lGiftIncomeSum;
                TempData.GuardSum = oRsp.tChannelIncomeInfo.lGuardIncomeSum;
                TempData.NobleSum = oRsp.tChannelIncomeInfo.lNobleIncomeSum;
                if (null != oRsp.tChannelIncomeInfo.vChannelIncomeList)
                {
                    foreach (ZENTERIX.TChartPointData oData in oRsp.tChannelIncomeInfo.vChannelIncomeList)
                    {
                        TempData.vAxisPointX.Add(oData.sXData);
                        TempData.vAxisPointY.Add(Double.Parse(oData.sYData));
                    }
                }

                UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        AssoGoldBean = TempData;

                        // The event receives the same list objects that AssoGoldBean now holds, so
                        // a subscriber that changes them changes the stored data.
                        AssoDataGoldBeanEvent?.Invoke(AssoGoldBean.vAxisPointX, AssoGoldBean.vAxisPointY);
                    }
                    catch (Exception e)
                    {}
                });

            }
            catch (Exception e)
            {
                LogUtils.Error("Association", e.Message);
            }
        }

        /// <summary>
        /// Requests active-profile data for the channel. One answer covers three ranges, so this
        /// single request feeds the seven-day, this-month and last-month charts.
        /// </summary>
        public void ReqAssoDataActiveProfiles()
        {
            try
            {
                if (CurGuildInfo == null)
                {
                    return;
                }

                ZENTERIX.GetChannelActiveProfilesReq oReq = new ZENTERIX.GetChannelActiveProfilesReq();
                oReq.tUserId = FXService.Instance.UserId(true);
                oReq.lChannelId = CurGuildInfo.lChannelId;

                TafReq oQuery = new TafReq();
                oQuery.reqPack = Wup.WupHelper.MakeupPacket(oReq, "webThriftui", "datastat_getChannelActiveProfiles");
                oQuery.OnCallRsp += OnReqAssoDataActiveProfilesAction;

                NetService.Instance.Req(oQuery);

                string LogText = string.Format("uid={0}, guildId={1}", oReq.tUserId.lUid, oReq.lChannelId);
                LogUtils.Log("Association", LogText);
            }
            catch (Exception e)
            { }
        }

        private void OnReqAssoDataActiveProfilesAction(TafRsp obj)
        {
            try
            {
                if (null == obj || null == obj.rspPack)
                {
                    LogUtils.Log("Association", "packet is null");

                    return;
                }

                ZENTERIX.GetChannelActiveProfilesRsp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetChannelActiveProfilesRsp>(obj.rspPack);

                if (null == oRsp || null == oRsp.tData)
                {
                    LogUtils.Log("Association", "rsp or data is null");

                    return;
                }

                // Each range is unpacked by its string key. A key missing from the answer gives
                // empty chart data with a default count and ratio instead of an error.
                AssoActiveProfilesChartData TempSeven = HandleAssoActiveProfilesRsp(oRsp.tData, "last7Day");
                AssoActiveProfilesChartData TempCur = HandleAssoActiveProfilesRsp(oRsp.tData, "thisMonth");
                AssoActiveProfilesChartData TempPre = HandleAssoActiveProfilesRsp(oRsp.tData, "lastMonth");

                UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        AssoSevenActive = TempSeven;
                        AssoCurMonthActive = TempCur;
                        AssoPreMonthActive = TempPre;
                        // All three fields are set before the event, but subscribers receive only
                        // the seven-day series.
                        AssoDataActiveEvent?.Invoke(AssoSevenActive.vAxisPointX, AssoSevenActive.vAxisPointY);
                    }
                    catch (Exception e)
                    { }
                });

            }
            catch (Exception e)
            {
                LogUtils.Error("Association", e.Message);
            }
        }

        /// <summary>
        /// Builds the chart data for one range key. It always returns an object, empty when the key
        /// is absent. If a y value fails to parse, it logs and returns whatever was filled before
        /// the failure.
        /// </summary>
        private AssoActiveProfilesChartData HandleAssoActiveProfilesRsp(ZENTERIX.TGetChannelActiveProfiles rsp, String dayType)
        {
            AssoActiveProfilesChartData oTemp = new AssoActiveProfilesChartData();
            try
            {
                // The summary map and the chart map are checked separately, so a key present in
                // only one of them fills only that part.
                if (null != rsp.mSummary && rsp.mSummary.ContainsKey(dayType))
                {
                    ZENTERIX.TRadioCount Data = rsp.mSummary[dayType];
                    if (null != Data)
                    {
                        oTemp.ActiveCount = Data.iCount;
                        oTemp.Radio = Data.dRadio;
                    }
                }
                if (null != rsp.mChartData && rsp.mChartData.ContainsKey(dayType))
                {
                    List<ZENTERIX.TChartPointData> ChartList = rsp.mChartData[dayType];
                    if (null != ChartList)
                    {
                        foreach (ZENTERIX.TChartPointData oData in ChartList)
                        {
                            oTemp.vAxisPointX.Add(oData.sXData);
                            oTemp.vAxisPointY.Add(Double.Parse(oData.sYData));
                        }

                    }
                }
            }
            catch(Exception e)
            {
                LogUtils.Error("Association", e.Message);
            }

            return oTemp;
        }

        /// <summary>
        /// Starts the live list over. It zeroes the count and empties vCurLivingList before asking
        /// for page 1, because answers are appended to the list rather than replacing it.
        /// </summary>
        public void RetryReqAssoDataLiveList()
        {
            try
            {
                LogUtils.Log("Association", "");

                CurLiveCount = 0;
                vCurLivingList?.Clear();

                ReqAssoDataLiveList();
            }
            catch(Exception e)
            {}
        }
                                            
        /// <summary>
        /// Defaults to page 1 with 50 rows. The handler's 50-row cap and the page arithmetic in
        /// IncreaseAssoDataLiveListItem depend on the same size.
        /// </summary>
        private void ReqAssoDataLiveList(int PageIndex = 1, int PageSize = 50)
        {
            try
            {
                if (CurGuildInfo == null)
                {
                    return;
                }

                ZENTERIX.GetChannelLiveDataReq oReq = new ZENTERIX.GetChannelLiveDataReq();
                oReq.tUserId = FXService.Instance.UserId(true);
                oReq.lChannelId = CurGuildInfo.lChannelId;
                oReq.iPage = PageIndex;
                oReq.iPageSize = PageSize;

                TafReq oQuery = new TafReq();
                oQuery.reqPack = Wup.WupHelper.MakeupPacket(oReq, "webThriftui", "datastat_getChannelLiveData");
                oQuery.OnCallRsp += OnReqAssoDataLiveListAction;

                NetService.Instance.Req(oQuery);

                string LogText = string.Format("uid={0}, guildId={1}, pageindex={2}", oReq.tUserId.lUid, oReq.lChannelId, PageIndex);
                LogUtils.Log("Association", LogText);
            }
            catch (Exception e)
            {}
        }

        /// <summary>
        /// Appends one page of live rows to vCurLivingList and refreshes CurLiveCount from every
        /// page's answer, not only from the first page.
        /// </summary>
        private void OnReqAssoDataLiveListAction(TafRsp obj)
        {
            try
            {
                if (null == obj || null == obj.rspPack)
                {
                    LogUtils.Log("Association", "packet is null");

                    return;
                }

                ZENTERIX.GetChannelLiveDataRsp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetChannelLiveDataRsp>(obj.rspPack);

                if (null == oRsp || null == oRsp.tData)
                {
                    LogUtils.Log("Association", "rsp or tData is null");

                    return;
                }

                CurLiveCount = oRsp.tData.iLiveCount;

                ObservableCollection<ZENTERIX.TLiveData> TempList = new ObservableCollection<ZENTERIX.TLiveData>();
                if (null != oRsp.tData.vLiveDataList)
                {
                    // Takes at most 50 rows from one answer even if the server sends more, which
                    // keeps the list length a multiple of 50 while full pages arrive.
                    int Count = 0;
                    foreach(ZENTERIX.TLiveData Data in oRsp.tData.vLiveDataList)
                    {
                        TempList.Add(Data);

                        Count = Count + 1;
                        if(Count >= 50)
                        {
                            break;
                        }
                    }
                }

                // Rows are added on the UI thread. If vCurLivingList is null at that point, they
                // are dropped.
                UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (null != vCurLivingList)
                        {
                            foreach (ZENTERIX.TLiveData Data in TempList)
                            {
                                vCurLivingList.Add(Data);
                            }
                        }
                    }
                    catch(Exception e)
                    {}
                });
                
            }
            catch (Exception e)
            {
                LogUtils.Error("Association", e.Message);
            }
        }

        /// <summary>
        /// Loads the next page only when the list holds whole pages and the channel id is positive.
        /// Example: 100 rows gives 100 % 50 = 0 and requests page 100 / 50 + 1 = 3. With 120 rows
        /// the remainder is 20, which means the last page was short, so nothing is sent.
        /// </summary>
        public void IncreaseAssoDataLiveListItem()
        {
            try
            {
                if (null == CurGuildInfo || 0 >= CurGuildInfo.lChannelId)
                {
                    return;
                }

                if (null == vCurLivingList || 0 == vCurLivingList.Count)
                {
                    return;
                }

                if (0 != vCurLivingList.Count % 50)
                {
                    return;
                }

                LogUtils.Log("Association", "");
                ReqAssoDataLiveList(vCurLivingList.Count / 50 + 1);
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// Builds three month choices in the order current, previous, two months back. Each has a
        /// yyyy-MM label and its first-of-month timestamp narrowed to int, and the list goes to the
        /// stream layout or the shared layout.
        /// </summary>
        public void GetLastThreeMonth(AssoDataLayoutOption option)
        {
            try
            {
                ObservableCollection<AssoDataMonthTime> oTempLastThreeMonth = new ObservableCollection<AssoDataMonthTime>();

                DateTime CurDateTime = DateTime.Now;

                AssoDataMonthTime TempItem = new AssoDataMonthTime();
                TempItem.ShowText = CurDateTime.ToString("yyyy-MM");
                TempItem.FirstTimeStamp = (int)DateTimeHelper.GetMonthFirstTimeStamp(CurDateTime);
                oTempLastThreeMonth.Add(TempItem);

                // AddMonths clamps the day, so starting from the 31st it lands on the last day of
                // a shorter month instead of throwing.
                DateTime PreDateTime = CurDateTime.AddMonths(-1);
                TempItem = new AssoDataMonthTime();
                TempItem.ShowText = PreDateTime.ToString("yyyy-MM");
                TempItem.FirstTimeStamp = (int)DateTimeHelper.GetMonthFirstTimeStamp(PreDateTime);
                oTempLastThreeMonth.Add(TempItem);

                DateTime LastDateTime = CurDateTime.AddMonths(-2);
                TempItem = new AssoDataMonthTime();
                TempItem.ShowText = LastDateTime.ToString("yyyy-MM");
                TempItem.FirstTimeStamp = (int)DateTimeHelper.GetMonthFirstTimeStamp(LastDateTime);
                oTempLastThreeMonth.Add(TempItem);

                // Setting the indices to 0 selects the first entry, the current month. An option
                // that is neither layout builds the list and then discards it.
                if (AssoDataLayoutOption.ASSO_DATA_STREAMDETAIL == option)
                {
                    vStreamLastThreeMonth = oTempLastThreeMonth;

                    TotalStreamTimeIndex = 0;
                    PreStreamTimeIndex = 0;
                }

                if (AssoDataLayoutOption.ASSO_DATA_SHAREDDETAIL == option)
                {
                    vSharedLastThreeMonth = oTempLastThreeMonth;

                    GiftSharedTimeIndex = 0;
                    NobleSharedTimeIndex = 0;
                    GuardSharedTimeIndex = 0;
                }

                string LogText = string.Format("option={0}", option);
                LogUtils.Log("Association", LogText);
            }
            catch(Exception e)
            { }
        }

        /// <summary>
        /// Requests one month's channel income. A call within 1500 ms of the last one sent returns
        /// silently; for example, a call 1.2 s later does nothing. LastTotalTime is stamped only
        /// after the guild and timestamp checks pass, so a rejected call does not start the window.
        /// </summary>
        public void ReqAssoDataTotalStreamDetail(int TimeStamp)
        {
            try
            {
                if((long)(DateTime.Now - LastTotalTime).TotalMilliseconds <= 1500)
                {
                    return;
                }

                if (null == CurGuildInfo)
                {
                    return;
                }

                // Timestamps come from GetLastThreeMonth. Zero or negative values are refused.
                if (0 >= TimeStamp)
                {
                    return;
                }

                LastTotalTime = DateTime.Now;

                ZENTERIX.GetChannelDailyDetailReq oReq = new ZENTERIX.GetChannelDailyDetailReq();
                oReq.tUserId = FXService.Instance.UserId(true);
                oReq.lChannelId = CurGuildInfo.lChannelId;
                oReq.iDateTime = TimeStamp;

                TafReq oQuery = new TafReq();
                oQuery.reqPack = Wup.WupHelper.MakeupPacket(oReq, "webThriftui", "datastat_getChannelMonthIncome");
                oQuery.OnCallRsp += OnReqAssoDataTotalStreamDetailAction;

                NetService.Instance.Req(oQuery);

                string LogText = string.Format("uid={0}, guildId={1}, stamp={2}", oReq.tUserId.lUid, oReq.lChannelId, TimeStamp);
                LogUtils.Log("Association", LogText);
            }
            catch(Exception e)
            {}
        }

        /// <summary>
        /// Builds the month's income table and chart from one answer and publishes both together on
        /// the UI thread.
        /// </summary>
        private void OnReqAssoDataTotalStreamDetailAction(TafRsp obj)
        {
            try
            {
                if (null == obj || null == obj.rspPack)
                {
                    LogUtils.Log("Association", "packet is null");

                    return;
                }

                ZENTERIX.GetChannelDailyDetailRsp oRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetChannelDailyDetailRsp>(obj.rspPack);

                if (null == oRsp || null == oRsp.tChannelDailyInfo)
                {
                    LogUtils.Log("Association", "rsp or tData is null");

                    return;
                }

                // The chart lists take every day in the answer. The table keeps only the days
                // IsTotalStreamDetailOk accepts, so the chart can show days that the table leaves
                // out.
                List<string> vTempAxisPointX = new List<string>();
                List<double> vTempAxisPointY = new List<double>();

                AssoStreamTotalData TempData = new AssoStreamTotalData();
                TempData.IncomeSum = oRsp.tChannelDailyInfo.dChannelIncomeSum;
                if (null != oRsp.tChannelDailyInfo.vChannelDailyDetailList)
                {
                    foreach (ZENTERIX.TChannelDailyDetailItem oItem in oRsp.tChannelDailyInfo.vChannelDailyDetailList)
                    {
                        AssoStreamDetailItem TempItem = new AssoStreamDetailItem();
                        TempItem.Date = oItem.sDate;
                        TempItem.Stream = oItem.dDailyIncome;
                        TempItem.LiveCount = oItem.iLiveProfileCnt;
                        if(IsTotalStreamDetailOk(oItem))
                        {
                            TempData.vStreamItems.Add(TempItem);
                        }

                        vTempAxisPointX.Add(oItem.sDate);
                        vTempAxisPointY.Add(oItem.dDailyIncome);
                    }

                    TempData.vStreamItems.Reverse();
                }

                UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        TotalStreamDetail = TempData;

                        AssoDataTotalStreamEvent?.Invoke(vTempAxisPointX, vTempAxisPointY);
                    }
                    catch(Exception e)
                    { }
                });
                
            }
            catch (Exception e)
            {
                LogUtils.Error("Association", e.Message);
            }
        }


        /// <summary>
        /// Accepts a day only when its date string parses and is not later than now. Null or empty
        /// dates give false, and so does an unparseable date, through the catch. Convert.ToDateTime
        /// parses with the current culture.
        /// </summary>
        private bool IsTotalStreamDetailOk(ZENTERIX.TChannelDailyDetailItem item)
        {
            try
            {
                if(null == item || string.IsNullOrEmpty(item.sDate))
                {
                    return false;
                }

                if(DateTime.Compare(System.Convert.ToDateTime(item.sDate), DateTime.Now) > 0)
                {
                    return false;
                }

                return true;
            }
            catch(Exception e)
            { }

            return false;
        }

        /// <summary>
        /// Starts a new presenter income search, limited to one per 1500 ms. It clears the sum and
        /// vPStreamItems and records the search text and month stamp that later pages reuse.
        /// LastPStreamTime is stamped before ReqAssoDataPresenterStreamDetail checks the guild and
        /// timestamp, so a call that check rejects still starts the window.
        /// </summary>
        public void RetryReqAssoDataPresenterStreamDetail(int TimeStamp, string SearchText)
        {
            try
            {
                if ((long)(DateTime.Now - LastPStreamTime).TotalMilliseconds <= 1500)
                {
                    return;
                }

                LogUtils.Log("Association", "");

                LastPStreamTime = DateTime.Now;

                PresenterStreamIncomeSum = 0;
                vPStreamItems?.Clear();

                // List
                PStreamSeaText = SearchText;
                PStreamCurStamp = TimeStamp;
                // With no search text the list is shown time-ordered; with text it is shown by
                // word match.
                PStreamListDisplayMode = string.IsNullOrEmpty(SearchText) ? (int)EStreamDetailMode.BY_TIME_ORDERBY_IME : (int)EStreamDetailMode.BY_WORD_DONTCARE;

                ReqAssoDataPresenterStreamDetail(TimeStamp, SearchText);
            }
            catch(Exception e)
            { }
        }

        /// <summary>
        /// Requests one page of presenter income for the month given by TimeStamp. SearchText is
        /// sent as the nick filter and also stored in reqContext for the answer handler.
        /// </summary>
        private void ReqAssoDataPresenterStreamDetail(int TimeStamp, string SearchText = "", int PageIndex = 1, int PageSize = 50)
        {
            try
            {
                if (null == CurGuildInfo)
                {
                    return;
                }

                // A zero or negative month stamp sends nothing and leaves PStreamFirstReqId
                // unchanged.
                if (0 >= TimeStamp)
                {
                    return;
                }

                ZENTERIX.GetChannelGoldbeanDetailReq oReq = new ZENTERIX.GetChannelGoldbeanDetailReq();
                oReq.tUserId = FXService.Instance.UserId(true);
                oReq.lChannelId = CurGuildInfo.lChannelId;
                oReq.iDateTime = TimeStamp;

                oReq.iPage = PageIndex;
                oReq.iPageSize = PageSize;
                oReq.nick = SearchText;

                TafReq oQuery = new TafReq();
                oQuery.reqPack = Wup.WupHelper.MakeupPacket(oReq, "webThriftui", "datastat_getChannelProfileIncomeDetail");
                oQuery.reqContext = SearchText;
                oQuery.OnCallRsp += OnReqAssoDataPresenterStreamDetailAction;

                // A first page starts the list afresh, so answers to the requests sent before it are
                // dropped when they arrive.
                int ReqId = NetService.Instance.Req(oQuery);
                if (PageIndex == 1)
                {
                    PStreamFirstReqId = ReqId;
                }

                string LogText = string.Format("uid={0}, guildId={1}, stamp={2}, index={3}, text={4}", oReq.tUserId.lUid, oReq.lChannelId, TimeStamp, PageIndex, SearchText);

                LogUtils.Log("Association", LogText);
            }
            catch(Exception e)
            {
                
            }
        }
    }
}
