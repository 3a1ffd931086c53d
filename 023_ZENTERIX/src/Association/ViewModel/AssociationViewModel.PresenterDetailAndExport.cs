/*
 * Drives the presenter detail pages and the report export dialog by sending requests through
 * NetService and handling the answers in callbacks. Most Req methods check CurGuildInfo and their
 * arguments first, then build a packet with WupHelper.MakeupPacket for a named function, attach an
 * On...Action handler and send it. Each handler unpacks the answer, returns early when the packet
 * or its body is null, shapes the data, and uses InvokeOnUIAsync to set bound properties or raise
 * chart events on the UI thread. The presenter live-detail list loads fifty rows per page, and
 * PLiveDetailFirstReqId discards answers that arrive after a newer first page was requested.
 * Export runs in this order: ShowExportDataWnd opens the dialog, ReqShareExportEmail prefills the
 * address, ExportRequest validates the input and sends the export, and ResetExportData clears
 * everything.
 */
using System;

namespace Zenterix.Association.ViewModel
{
    partial class AssociationViewModel : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// 惊喜直播(主播明细列表)--请求
        /// </summary>
        private void ReqAssoDataPresenterLiveDetailList(int DayType, int OrderBy, int OrderType, string SeaText, int PageIndex = 1, int PageSize = 50)
        {
            try
            {
                // Without a guild there is no channel id to query, so no request is sent and the
                // list keeps whatever it holds.
                if (CurGuildInfo == null)
                {
                    return;
                }

                var Req = new ZENTERIX.GetProfileTimePCUListReq();
                Req.tUserId = BelvaTra.FXService.Instance.UserId();
                Req.lChannelId = CurGuildInfo.lChannelId;
                Req.iDayType = DayType;
                Req.iOrderBy = OrderBy;
                Req.iOrderType = OrderType;
                Req.iPage = PageIndex;
                Req.iPageSize = PageSize;
                Req.sSearchNick = SeaText;

                BelvaTra.Net.TafReq Taf = new BelvaTra.Net.TafReq();
                Taf.reqPack = Wup.WupHelper.MakeupPacket(Req, "webThriftui", "datastat_getProfileTimePCUList");
                // The search text rides along as the request context. The answer handler reads it
                // back to decide whether to append a page (no search) or replace the whole list
                // (search).
                Taf.reqContext = SeaText;
                // The handler is attached before the request is sent, so even an immediate answer
                // reaches it.
                Taf.OnCallRsp += OnReqAssoDataPresenterLiveDetailListAction;
                // A first page starts the list afresh, so answers to the requests sent before it are
                // dropped when they arrive.
                int ReqId = BelvaTra.Net.NetService.Instance.Req(Taf);
                if (PageIndex == 1)
                {
                    PLiveDetailFirstReqId = ReqId;
                }

                var data = $"uid={Req.tUserId.lUid}, guildId={Req.lChannelId}, pageindex={PageIndex}, daytype={DayType}, orderby={OrderBy}, ordertype={OrderType}";
                BelvaTra.Log.LogUtils.Log("Association", data);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 惊喜直播（主播明细列表）--应答
        /// </summary>
        private void OnReqAssoDataPresenterLiveDetailListAction(BelvaTra.Net.TafRsp obj)
        {
            // Runs when the list request's answer arrives. The handler copies the rows into a new
            // collection and then moves to the UI thread, where it either appends the rows or
            // swaps in the new list.
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"packet is null");
                    return;
                }

                var Rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetProfileTimePCUListRsp>(obj.rspPack);
                if (Rsp == null || Rsp.tData == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"rsp or tData is null");
                    return;
                }

                var TempList = new System.Collections.ObjectModel.ObservableCollection<ZENTERIX.TProfileTimePCUData>();
                // The page cap is 50 when no search text was sent. With a search, the cap comes
                // from PStreamSeaTotal instead.
                var pagecount = string.IsNullOrEmpty(obj.reqContext.ToString()) ? 50 : PStreamSeaTotal;
                int index = 0;
                foreach (var Item in Rsp.tData.vDataList)
                {
                    TempList.Add(Item);
                    // The pre-increment counts the row just added. With a cap of 50, the loop
                    // stops right after the fiftieth row.
                    if (++index >= pagecount)
                    {
                        break;
                    }
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Requests for page 2 and later keep the id of the last first-page
                        // request, so an answer older than the newest first page is dropped and
                        // cannot add rows to a list that was started afresh.
                        if (obj.iReqId < PLiveDetailFirstReqId)
                        {
                            return;
                        }
                        if (string.IsNullOrEmpty(obj.reqContext.ToString()))
                        {
                            if (vPLiveDetails != null)
                            {
                                // The old count is captured before appending, so the event tells
                                // the view where the new rows start. For example, 50 existing rows
                                // plus a 50-row page raises (50, 50).
                                var OldCount = vPLiveDetails.Count;
                                foreach (var Item in TempList)
                                {
                                    vPLiveDetails.Add(Item);
                                }

                                AssoDataPLiveDetailListEvent?.Invoke(OldCount, TempList.Count);
                            }
                        }
                        else
                        {
                            // A search result replaces the collection rather than appending to it,
                            // and the event reports it as starting at row 0.
                            vPLiveDetails = TempList;
                            AssoDataPLiveDetailListEvent?.Invoke(0, TempList.Count);
                        }

                    }
                    catch (Exception)
                    {
                    }
                });

            }
            catch (Exception erro)
            {
                BelvaTra.Log.LogUtils.Error("Association", erro.Message);
            }
        }

        /// <summary>
        /// 惊喜主播明细（增量加载）
        /// </summary>
        public void IncreaseAssoDataPLiveDetailListItem()
        {
            try
            {
                // Only display mode 0 pages; other modes return without loading.
                if (PLiveDetailListDisplayMode != 0)
                {
                    return;
                }

                // Calls that come within 1.5 seconds of the last accepted one are ignored, which
                // absorbs bursts of scroll events.
                if ((long)(DateTime.Now - LastPLiveDetailIncTime).TotalMilliseconds <= 1500)
                {
                    return;
                }

                // A row count that is not a multiple of 50 means the last page came back short, so
                // there is nothing more to fetch. An empty list is left to the first-page request.
                if (vPLiveDetails == null || vPLiveDetails.Count == 0 || vPLiveDetails.Count % 50 != 0)
                {
                    return;                
                }

                BelvaTra.Log.LogUtils.Log("Association", "");
                // The time is stamped before sending, so the throttle applies even if the request
                // fails.
                LastPLiveDetailIncTime = DateTime.Now;
                // The page number is derived from the row count. With 100 rows loaded, 100 / 50 +
                // 1 asks for page 3.
                ReqAssoDataPresenterLiveDetailList(PLiveDetailDayType, PLiveDetailOrderBy, PLiveDetailOrderType, PLiveDetailSeaText, vPLiveDetails.Count / 50 + 1, 50);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 惊喜直播(主播信息)
        /// </summary>
        public void ReqPresenterDetailInfo(long puid)
        {
            try
            {
                // A puid of 0 stands for no presenter chosen, and no request is made for it.
                if (CurGuildInfo == null || puid == 0)
                {
                    return;
                }

                var Req = new ZENTERIX.GetProfileDetailReq();
                Req.tUserId = BelvaTra.FXService.Instance.UserId();
                Req.lChannelId = CurGuildInfo.lChannelId;
                Req.lProfileUid = puid;

                BelvaTra.Net.TafReq Taf = new BelvaTra.Net.TafReq();
                Taf.reqPack = Wup.WupHelper.MakeupPacket(Req, "webThriftui", "datastat_getProfileDetail");
                Taf.OnCallRsp += OnReqPresenterDetailInfoAction;
                BelvaTra.Net.NetService.Instance.Req(Taf);

                var data = $"uid={Req.tUserId.lUid}, guildId={Req.lChannelId}, puid={Req.lProfileUid}";
                BelvaTra.Log.LogUtils.Log("Association", data);

            }
            catch (Exception)
            {
            }
        }

        private void OnReqPresenterDetailInfoAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"packet is null");
                    return;
                }

                var Rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetProfileDetailRsp>(obj.rspPack);
                if (Rsp == null || Rsp.tData == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"rsp or tData is null");
                    return;
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // PDetailInfo is set on the UI thread so that bindings update there.
                        PDetailInfo = Rsp.tData;

                    }
                    catch (Exception)
                    {
                    }
                });

            }
            catch (Exception erro)
            {
                BelvaTra.Log.LogUtils.Error("Association", erro.Message);
            }
        }

        /// <summary>
        /// 惊喜直播(主播近30天-直播间PCU数据)
        /// </summary>
        public void ReqPresenterLivePcuChartData(long puid, int DayType)
        {
            try
            {
                // A non-positive day type returns before any request is built.
                if (CurGuildInfo == null || DayType <= 0)
                {
                    return;
                }

                var Req = new ZENTERIX.GetProfilePcuDetailReq();
                Req.tUserId = BelvaTra.FXService.Instance.UserId();
                Req.lChannelId = CurGuildInfo.lChannelId;
                Req.lProfileUid = puid;
                Req.iDayType = DayType;

                BelvaTra.Net.TafReq Taf = new BelvaTra.Net.TafReq();
                Taf.reqPack = Wup.WupHelper.MakeupPacket(Req, "webThriftui", "datastat_getProfilePcuDetail");
                Taf.OnCallRsp += OnReqPresenterLivePcuChartDataAction;
                BelvaTra.Net.NetService.Instance.Req(Taf);

                var data = $"uid={Req.tUserId.lUid}, guildId={Req.lChannelId}, daytype={Req.iDayType}";
                BelvaTra.Log.LogUtils.Log("Association", data);

            }
            catch (Exception)
            {
            }
        }

        private void OnReqPresenterLivePcuChartDataAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"packet is null");
                    return;
                }

                var Rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetProfilePcuDetailRsp>(obj.rspPack);
                if (Rsp == null || Rsp.tData == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"rsp or tData is null");
                    return;
                }

                // The average and peak totals are set in the handler itself, before the UI hop
                // that raises the chart event.
                PLiveAvgPcu = Rsp.tData.iAvgPcu;
                pLiveMaxPeakPcu = Rsp.tData.iMaxPeakPcu;

                // Three lists are built: the X labels come from the average series only, and the
                // peak series adds just Y values, which pair with those labels by position.
                var vTempPointX = new System.Collections.Generic.List<string>();
                var vTempAvgY = new System.Collections.Generic.List<double>();
                var vTempMaxY = new System.Collections.Generic.List<double>();

                if (Rsp.tData.vAvgPcuList != null)
                {
                    foreach (var Item in Rsp.tData.vAvgPcuList)
                    {
                        vTempPointX.Add(Item.sXData);
                        // Double.Parse uses the current culture. A value it cannot read throws,
                        // the outer catch logs it, and no chart event is raised for this answer.
                        vTempAvgY.Add(Double.Parse(Item.sYData));
                    }
                }

                if (Rsp.tData.vPeakPcuList != null)
                {
                    foreach (var Item in Rsp.tData.vPeakPcuList)
                    {
                        vTempMaxY.Add(Double.Parse(Item.sYData));
                    }
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Listeners get the labels and both Y series together on the UI thread.
                        AssoDataPLivePcuEvent?.Invoke(vTempPointX, vTempAvgY, vTempMaxY);
                    }
                    catch (Exception)
                    {
                    }
                });

            }
            catch (Exception erro)
            {
                BelvaTra.Log.LogUtils.Error("Association", erro.Message);
            }
        }

        /// <summary>
        /// 惊喜直播(主播近30天-开播时长数据)
        /// </summary>
        public void ReqPresenterLiveDurationChartData(long puid, int DayType)
        {
            try
            {
                if (CurGuildInfo == null || DayType <= 0)
                {
                    return;
                }

                var Req = new ZENTERIX.GetProfileLiveTimeDetailReq();
                Req.tUserId = BelvaTra.FXService.Instance.UserId();
                Req.lChannelId = CurGuildInfo.lChannelId;
                Req.lProfileUid = puid;
                Req.iDayType = DayType;

                BelvaTra.Net.TafReq Taf = new BelvaTra.Net.TafReq();
                Taf.reqPack = Wup.WupHelper.MakeupPacket(Req, "webThriftui", "datastat_getProfileLiveTimeDetail");
                Taf.OnCallRsp += OnReqPresenterLiveDurationChartDataAction;
                BelvaTra.Net.NetService.Instance.Req(Taf);

                var data = $"uid={Req.tUserId.lUid}, puid={Req.lProfileUid}, guildId={Req.lChannelId}, daytype={Req.iDayType}";
                BelvaTra.Log.LogUtils.Log("Association", data);

            }
            catch (Exception)
            {
            }
        }

        private void OnReqPresenterLiveDurationChartDataAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"packet is null");
                    return;
                }

                var Rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetProfileLiveTimeDetailRsp>(obj.rspPack);
                if (Rsp == null || Rsp.tData == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"rsp or tData is null");
                    return;
                }

                // The duration sum and ratio are set before the chart points are built. If a point
                // fails to parse, these totals stay updated while the chart event is skipped.
                PLiveDuration = Rsp.tData.iLiveTimeSum;
                PLiveDurationRatio = Rsp.tData.dLiveTimeRatio;
                var vTempPointX = new System.Collections.Generic.List<string>();
                var vTempPointY = new System.Collections.Generic.List<double>();
                if (Rsp.tData.vLiveTimeList != null)
                {
                    foreach (var Item in Rsp.tData.vLiveTimeList)
                    {
                        vTempPointX.Add(Item.sXData);
                        vTempPointY.Add(Double.Parse(Item.sYData));
                    }
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        AssoDataPLiveDuartionEvent?.Invoke(vTempPointX, vTempPointY);
                    }
                    catch (Exception)
                    {
                    }
                });

            }
            catch (Exception erro)
            {
                BelvaTra.Log.LogUtils.Error("Association", erro.Message);
            }
        }

        /// <summary>
        /// 惊喜直播(主播近30天-收益数据)
        /// </summary>
        public void ReqPresenterLiveIncomeChartData(long puid, int DayType)
        {
            try
            {
                if (CurGuildInfo == null || DayType <= 0)
                {
                    return;
                }

                var Req = new ZENTERIX.GetProfilePcuDetailReq();
                Req.tUserId = BelvaTra.FXService.Instance.UserId();
                Req.lChannelId = CurGuildInfo.lChannelId;
                Req.lProfileUid = puid;
                Req.iDayType = DayType;

                BelvaTra.Net.TafReq Taf = new BelvaTra.Net.TafReq();
                Taf.reqPack = Wup.WupHelper.MakeupPacket(Req, "webThriftui", "datastat_getProfileIncomeDetail");
                Taf.OnCallRsp += OnReqPresenterLiveIncomeChartDataAction;
                BelvaTra.Net.NetService.Instance.Req(Taf);

                var data = $"uid={Req.tUserId.lUid}, puid={Req.lProfileUid}, guildId={Req.lChannelId}, daytype={Req.iDayType}";
                BelvaTra.Log.LogUtils.Log("Association", data);

            }
            catch (Exception)
            {
            }
        }

        private void OnReqPresenterLiveIncomeChartDataAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"packet is null");
                    return;
                }

                var Rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetProfileIncomeDetailRsp>(obj.rspPack);
                // This answer carries its data in tProfileIncomeInfo rather than tData, so that is
                // the field checked for null.
                if (Rsp == null || Rsp.tProfileIncomeInfo == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"rsp or tData is null");
                    return;
                }
             
                // As with the other charts, the total is set first, then the points are parsed and
                // passed to listeners on the UI thread.
                PLiveIncome = Rsp.tProfileIncomeInfo.dIncomeSum;
                var vTempPointX = new System.Collections.Generic.List<string>();
                var vTempPointY = new System.Collections.Generic.List<double>();
                if (Rsp.tProfileIncomeInfo.vProfileIncomeList != null)
                {
                    foreach (var Item in Rsp.tProfileIncomeInfo.vProfileIncomeList)
                    {
                        vTempPointX.Add(Item.sXData);
                        vTempPointY.Add(Double.Parse(Item.sYData));
                    }
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        AssoDataPLiveIncomeEvent?.Invoke(vTempPointX, vTempPointY);
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception erro)
            {
                BelvaTra.Log.LogUtils.Error("Association", erro.Message);
            }
        }

        /// <summary>
        /// 导出记录
        /// </summary>
        public void ShowExportDataWnd(Model.ExportDataType dataType, string dataText, int TimeStamp)
        {
            try
            {
                // While ExportWnd is set, a dialog is already open and a second call does nothing.
                // The field is cleared only on a successful export or in ResetExportData.
                if (ExportWnd != null)
                {
                    return;
                }

                ExportWnd = new Layout.AssoDataLayout.ExportDataWnd();
                ExportWnd.Owner = (System.Windows.Window)MainWin;
                ExportWnd.InitWnd(dataType, dataText, TimeStamp);
                ExportWnd.ShowDialog();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 惊喜直播(最近报表邮箱地址)
        /// </summary>
        public void ReqShareExportEmail()
        {
            try
            {
                // The address is cleared before asking the server, so a previous address does not
                // stay visible while the answer is pending.
                ExportEmail = "";
                var Req = new ZENTERIX.GetLastEmailReq();
                Req.tUserId = BelvaTra.FXService.Instance.UserId();

                BelvaTra.Net.TafReq Taf = new BelvaTra.Net.TafReq();
                Taf.reqPack = Wup.WupHelper.MakeupPacket(Req, "webThriftui", "datastat_getLastEmail");
                Taf.OnCallRsp += OnReqShareExportEmailAction;
                BelvaTra.Net.NetService.Instance.Req(Taf);

                var data = $"";
                BelvaTra.Log.LogUtils.Log("Association", data);

            }
            catch (Exception)
            {
            }
        }

        private void OnReqShareExportEmailAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"packet is null");
                    return;
                }

                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetLastEmailRsp>(obj.rspPack);
                if (rsp == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", $"rsp is null");
                    return;
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // The last used address from the server fills the bound field on the UI
                        // thread.
                        ExportEmail = rsp.sEmail;
                    }
                    catch (Exception)
                    {
                    }
                });

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 惊喜直播(导出报表请求)
        /// </summary>
        public void ExportRequest(Model.ExportDataType DataType, int TimeStamp, string VerifyCode)
        {
            // Validates the dialog input and starts the export. Problems show up as text in
            // ExportFailDesc instead of being thrown.
            try
            {
                // Starting a new attempt clears the previous message and stops any running
                // countdown.
                ExportFailDesc = "";
                ExportCount = 0;
                if (ExportSmsTimer != null && ExportSmsTimer.Enabled)
                {
                    ExportSmsTimer.Stop();
                }

                if (string.IsNullOrEmpty(ExportEmail))
                {
                    ExportFailDesc = "请输入邮箱地址！";
                    return;
                }

                // A verification code is required only after the server has asked for one through
                // ShowExportCode. Before that, an empty code passes and is sent as is.
                if (ShowExportCode && string.IsNullOrEmpty(VerifyCode))
                {
                    ExportFailDesc = "请输入验证码！";
                    return;
                }

                ReqExportShareRevenue(DataType, TimeStamp, ExportEmail, VerifyCode);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 导出报表(公会近30天分成收益)--请求
        /// </summary>
        private void ReqExportShareRevenue(Model.ExportDataType DataType, int TimeStamp, string Email, string VerifyCode)
        {
            try
            {
                // An empty VerifyCode is accepted here; only null stops the request, along with a
                // missing guild, a non-positive timestamp or an empty email.
                if (CurGuildInfo == null || TimeStamp <= 0 || string.IsNullOrEmpty(Email) || VerifyCode == null)
                {
                    return;
                }

                var Req = new ZENTERIX.ExportChannelMonthDetailReq();
                Req.tUserId = BelvaTra.FXService.Instance.UserId();
                Req.lChannelId = CurGuildInfo.lChannelId;
                Req.iDateTime = TimeStamp;
                Req.sReceiver = Email;
                Req.sVerifyCode = VerifyCode;
                // The export type travels as its enum's integer value.
                Req.iType = (int)DataType;

                BelvaTra.Net.TafReq Taf = new BelvaTra.Net.TafReq();
                Taf.reqPack = Wup.WupHelper.MakeupPacket(Req, "webThriftui", "datastat_exportChannelMonthDetail");
                Taf.OnCallRsp += OnReqExportGuildShareRevenueAction;
                BelvaTra.Net.NetService.Instance.Req(Taf);

                var data = $"uid={Req.tUserId.lUid}, guildId={Req.lChannelId}, timeStamp={TimeStamp}, email={Email}";
                BelvaTra.Log.LogUtils.Log("Association", data);

            }
            catch (Exception)
            {
            }
        }

        private void OnReqExportGuildShareRevenueAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                // Failure messages are set through ShowExportFailDesc, which moves to the UI
                // thread because this callback may not run there.
                if (obj == null || obj.rspPack == null)
                {
                    ShowExportFailDesc("网络异常，请稍后重试！");
                    BelvaTra.Log.LogUtils.Log("Association", $"pack is null");
                    return;
                }

                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.ExportDataRsp>(obj.rspPack);
                if (rsp == null)
                {
                    ShowExportFailDesc("服务器返回错误，请稍后重试！");
                    BelvaTra.Log.LogUtils.Log("Association", $"rsp is null");
                    return;
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Code 0 means the export was accepted. The dialog closes, its field is
                        // cleared so a new one can open, and a tip is shown.
                        if (rsp.iCode == 0)
                        {
                            if (ExportWnd != null)
                            {
                                ExportWnd.Close();
                                ExportWnd = null;
                            }

                            ShowAutoResizeTipWnd("提交成功，请耐心等待邮件~");
                        }
                        else if (rsp.iCode == IncreaseCount)
                        {
                            ShowExportCode = true;
                        }
                        else
                        {
                            // For any other code the server's own message is shown in the dialog.
                            ExportFailDesc = rsp.sMessage;
                        }
                    }
                    catch (Exception)
                    {
                    }
                });

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 惊喜直播(导出收益获取短信)
        /// </summary>
        private void ReqExportDataSmsCode()
        {
            try
            {
                var Req = new ZENTERIX.GetSmsCodeByUidReq();
                Req.tUserId = BelvaTra.FXService.Instance.UserId();
                Req.iType = 1;

                BelvaTra.Net.TafReq Taf = new BelvaTra.Net.TafReq();
                Taf.reqPack = Wup.WupHelper.MakeupPacket(Req, "webThriftui", "datastat_getSmsCodeByUid");
                Taf.OnCallRsp += OnReqExportDataSmsCodeAction;
                BelvaTra.Net.NetService.Instance.Req(Taf);

                var data = $"";
                BelvaTra.Log.LogUtils.Log("Association", data);

            }
            catch (Exception)
            {
            }
        }

        private void OnReqExportDataSmsCodeAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    ShowExportFailDesc("网络异常，请稍后重试！");
                    BelvaTra.Log.LogUtils.Log("Association", $"packet is null");
                    return;
                }

                var Rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetSmsCodeByUidRsp>(obj.rspPack);
                if (Rsp == null)
                {
                    ShowExportFailDesc("服务器返回错误，请稍后重试！");
                    BelvaTra.Log.LogUtils.Log("Association", $"rsp is null");
                    return;
                }

                // Only a non-zero code shows a message. A successful send changes nothing here.
                if (Rsp.iCode != 0)
                {
                    ShowExportFailDesc(Rsp.sMessage);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the export error text on the UI thread. A null or empty message is ignored, so an
        /// earlier message stays shown.
        /// </summary>
        private void ShowExportFailDesc(string msg)
        {
            try
            {
                if (string.IsNullOrEmpty(msg))
                {
                    return;
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ExportFailDesc = msg;
                    }
                    catch (Exception)
                    {
                    }
                });

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 短信验证码计时器
        /// </summary>
        private void StartExportSmsCodeTimer()
        {
            try
            {
                // Nothing happens when the timer has not been created.
                if (ExportSmsTimer == null)
                {
                    return;
                }

                // The timer is stopped before the count is reset, so a restart begins a full
                // countdown from 60.
                if (ExportSmsTimer.Enabled)
                {
                    ExportSmsTimer.Stop();
                }

                ExportCount = 60;
                ExportSmsTimer.Start();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles each timer tick on a System.Timers thread. It lowers ExportCount and stops the
        /// timer once the count reaches zero, so a start at 60 stops after sixty ticks.
        /// </summary>
        private void ExportSmsTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                try
                {
                    if (--ExportCount <= 0)
                    {
                        ExportSmsTimer?.Stop();
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 导出收益窗口关闭
        /// </summary>
        public void ResetExportData()
        {
            try
            {
                ExportEmail = "";
                ShowExportCode = false;
                ExportFailDesc = "";
                ExportCount = 0;
                if (ExportSmsTimer != null && ExportSmsTimer.Enabled)
                {
                    ExportSmsTimer.Stop();
                }

                // Closing the window and clearing the field lets ShowExportDataWnd open a fresh
                // dialog next time.
                if (ExportWnd != null)
                {
                    ExportWnd.Close();
                    ExportWnd = null;
                }

            }
            catch (Exception)
            {
            }
        }
    }
}
