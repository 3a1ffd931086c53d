/*
 * Drives the customer-service chat's top header bar and its order actions through a lazily created
 * singleton. Starting a chat reports the session begin, clears the selection and requests the
 * header orders. The response callback filters orders through a server-to-local state map and
 * starts icon downloads. Then, on the dispatcher thread, it swaps in the new list and either
 * selects and reports a card or hides the panel. Navigation changes sCurOrderId and reruns
 * DoUpdateTopHeaderUI, which keeps the index, arrow flags and report key in step. The other
 * methods send invitation, finish or reminder requests and show one confirm dialog.
 */
using ZENTERIX;
using ZENROLIX.JiaoyouOrder.CustomerService.Model;
using ZENROLIX.ViewModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Wup;
using System.Windows;
using System.Windows.Controls;

namespace ZENROLIX.JiaoyouOrder.CustomerService
{
    public class ViewModel : ViewModelBase
    {
        private static readonly Lazy<ViewModel> lazy = new Lazy<ViewModel>(() =>
        {
            return new ViewModel();
        });

        /// <summary>
        /// A single panel instance is reused; LoadTopHeaderPanel moves it into whichever grid is
        /// passed.
        /// </summary>
        private TopHeaderPanel panelHeader;
        /// <summary>
        /// Position of the shown card in vHeaderOrderList, kept in step with sCurOrderId by
        /// DoUpdateTopHeaderUI.
        /// </summary>
        private int iCurIndex = 0;

        public static ViewModel Instance{ get => lazy.Value;}
        public bool bShowTopHeaderLeftBtn 
        { 
            get => _bShowTopHeaderLeftBtn; 
            set => this.Set(() => bShowTopHeaderLeftBtn, ref _bShowTopHeaderLeftBtn, value); 
        }

        private bool _bShowTopHeaderLeftBtn = false;

        public bool bShowTopHeaderRightBtn 
        { 
            get => _bShowTopHeaderRightBtn; 
            set => this.Set(() => bShowTopHeaderRightBtn, ref _bShowTopHeaderRightBtn, value); 
        }

        private bool _bShowTopHeaderRightBtn = false;

        /// <summary>
        /// Maps a server order status to local state 1 or 2. Orders whose status is not a key here
        /// are left out of the header.
        /// </summary>
        private Dictionary<int, int> dictOrderServerStateToLocal = new Dictionary<int, int>();
        private List<HeaderOrderInfo> vHeaderOrderList = new List<HeaderOrderInfo>();
        private string sCurOrderId = "";
        private string sLastReportHeaderKey = "";
        private bool _bShowTopPanel;
        private HeaderOrderInfo _curHeaderOrder = new HeaderOrderInfo();
        /// <summary>
        /// Non-null while the confirm-finish dialog is open.
        /// </summary>
        private ConfirmFinishOrderWnd wndConfirmFinishOrder;

        public ViewModel()
        {
            try
            {
                // One status maps to local state 1 and the other five map to 2. Add throws on a
                // duplicate key; the catch would log that, and the later entries would stay
                // unmapped.
                dictOrderServerStateToLocal.Add(2, 1);
                dictOrderServerStateToLocal.Add(5, 2);
                dictOrderServerStateToLocal.Add(6, 2);
                dictOrderServerStateToLocal.Add(16, 2);
                dictOrderServerStateToLocal.Add(23, 2);
                dictOrderServerStateToLocal.Add(7, 2);
            }
            catch(Exception exp)
            {
                LogHelper.LogError("error:" + exp.Message);
            }
        }

        /// <summary>
        /// Set to false when the header request fails or when the filtered order list is empty.
        /// </summary>
        public bool bShowTopPanel
        {
            get => _bShowTopPanel;
            set => this.Set(() => bShowTopPanel, ref _bShowTopPanel, value);
        }

        public HeaderOrderInfo curHeaderOrder
        {
            get => _curHeaderOrder;
            set => this.Set(() => curHeaderOrder, ref _curHeaderOrder, value);
        }

        /// <summary>
        /// Detaches the shared panel from any Grid parent before adding it to grid. A WPF element
        /// can have only one logical parent, and Add throws if the element is still attached
        /// elsewhere.
        /// </summary>
        public void LoadTopHeaderPanel(Grid grid)
        {
            try
            {
                if (null == panelHeader)
                {
                    panelHeader = new TopHeaderPanel();
                }

                if (null != panelHeader.Parent)
                {
                    Grid gridParent = panelHeader.Parent as Grid;
                    if (gridParent != null)
                    {
                        gridParent.Children.Remove(panelHeader);
                    }
                }

                if (panelHeader.Parent == null)
                {
                    grid.Children.Add(panelHeader);
                }
                else if (panelHeader.Parent != grid)
                {
                    (panelHeader.Parent as Grid).Children.Remove(panelHeader);
                    grid.Children.Add(panelHeader);
                }
            }
            catch(Exception exp)
            {
                LogHelper.LogError("error:" + exp.Message);
            }
        }


        /// <summary>
        /// The order matters here. Clearing the selection before the header request makes the
        /// response select the first card and report it afresh.
        /// </summary>
        public void DoStartChat()
        {
            try
            {
                ReportSessionBegin();
                ResetTopHeaderInfo();
                UpdateOfficialServiceTopHeaderInfo();
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// Clearing sLastReportHeaderKey makes the next DoUpdateTopHeaderUI report a show event
        /// again, even for the same order and state.
        /// </summary>
        internal void ResetTopHeaderInfo()
        {
            try
            {
                sCurOrderId = "";
                iCurIndex = 0;
                sLastReportHeaderKey = "";
            }
            catch
            {

            }
        }

        /// <summary>
        /// 陪玩自营，获取订单信息更新顶部栏信息
        /// </summary>
        public void UpdateOfficialServiceTopHeaderInfo()
        {
            long lTmpCurLoginUid;
            try
            {
                ZENTERIX.ACGetIMTopHeaderReq req = new ACGetIMTopHeaderReq();
                // tId is the logged-in user, and lUid carries IMVM's customer-service uid.
                req.tId = IMService.Instance.userId;
                req.lUid = IMVM.Instance.lPeiWanCustomerServiceUid;
                var packet = WupHelper.MakeupPacket(req, "pitaya_ui", "getACIMTopHeader");
                var data = packet.Encode();
                // Captures the uid the request was made for, so the callback can compare it with
                // the uid logged in when the response arrives.
                lTmpCurLoginUid = req.tId.lUid;
                IMService.Instance.Net.TafReq(data, null, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        // A response that belongs to an earlier login is ignored, so it can't
                        // overwrite the current user's header.
                        if (lTmpCurLoginUid != IMService.Instance.userId.lUid)
                        {
                            LogHelper.LogError($"忽略陪玩自营顶部栏信息回包,req  uid ={lTmpCurLoginUid},cur uid:{IMService.Instance.userId.lUid}");
                            return;
                        }

                        if (iSuccess != 0 || retCode != 0)
                        {
                            // A failure only hides the panel; vHeaderOrderList and the current
                            // selection are left as they were.
                            bShowTopPanel = false;
                            LogHelper.LogError($"更新陪玩自营顶部栏信息失败,iSuccess:{iSuccess} ,iRet ={retCode}");
                            return;
                        }

                        UniPacket pkgRsp = new UniPacket();
                        pkgRsp.Decode(rspPack, 0);
                        var rsp = WupHelper.PacketToResp<ZENTERIX.ACGetIMTopHeaderRsp>(pkgRsp);
                        if (rsp == null)
                        {
                            bShowTopPanel = false;
                            LogHelper.LogInfo($"更新陪玩自营顶部栏信息失败, rsp 为空");
                            return;
                        }

                        List<HeaderOrderInfo> vTmp = new List<HeaderOrderInfo>();
                        // A null order list is treated as empty, which hides the panel and resets
                        // the selection.
                        if (rsp.vOrderList != null)
                        {
                            foreach (ACOrderInfo v in rsp.vOrderList)
                            {
                                ACOrderBase order = v.tOrderBase;
                                int iOrderState = 0;
                                // For example, status 5 gives local state 2, while a status
                                // missing from the map is logged and the order is skipped.
                                if (!dictOrderServerStateToLocal.TryGetValue(order.iStatus, out iOrderState))
                                {
                                    LogHelper.LogError($"陪玩自营顶部栏，不支持订单状态：{order.iStatus}, id：{order.sId}");
                                    continue;
                                }

                                HeaderOrderInfo info = new HeaderOrderInfo();
                                info.orderInfo = v;
                                info.sOrderId = order.sId;
                                info.iLocalOrderState = iOrderState;
                                info.sTitle = v.tDes.sServiceDesc;
                                // The skill icon is optional; when it is missing,
                                // DownloadTopHeaderGameIcon assigns the default avatar.
                                if (v.tSkillInfo != null && v.tSkillInfo.tBase != null)
                                {
                                    info.sSkillIcon = v.tSkillInfo.tBase.sIcon;
                                }
                                // The icon download starts before the list is published; imgIcon
                                // is filled in later by the download callback.
                                DownloadTopHeaderGameIcon(info);
                                vTmp.Add(info);
                            }
                        }

                        // The list swap, the panel flag and the selection all run on the
                        // dispatcher thread. An empty result hides the panel and clears the
                        // selection state.
                        Application.Current.Dispatcher.InvokeAsync(() =>
                        {
                            try
                            {
                                // The list is replaced as a whole rather than edited, so the
                                // selection below is computed against a complete list.
                                vHeaderOrderList = vTmp;
                                bShowTopPanel = vHeaderOrderList.Count > 0;
                                if (bShowTopPanel)
                                {
                                    DoUpdateTopHeaderUI();
                                }
                                else
                                {
                                    ResetTopHeaderInfo();
                                }
                            }
                            catch (Exception exp)
                            {
                                LogHelper.LogError("UpdateOfficialServiceTopHeaderUI error:" + exp.ToString());
                            }
                        });

                        LogHelper.LogInfo($"更新陪玩自营顶部栏信息, order count:{vTmp.Count}");
                    }
                    catch (Exception exp)
                    {
                        bShowTopPanel = false;
                        LogHelper.LogError("UpdateOfficialServiceTopHeaderInfo error:" + exp.ToString());
                        return;
                    }


                }, 3);
            }
            catch(Exception exp)
            {
                LogHelper.LogError("UpdateOfficialServiceTopHeaderInfo 异常:" + exp.ToString());
            }
        }
        /// <summary>
        /// Reselects the card whose id equals sCurOrderId, falling back to index 0 when that id is
        /// empty or no longer listed. It then sets the arrow flags and reports a show event only
        /// when the order or its state has changed. Example: with three cards and sCurOrderId
        /// matching the second, iCurIndex becomes 1 and both arrows are shown. With an empty list,
        /// the indexer throws and the error is only logged.
        /// </summary>
        public void DoUpdateTopHeaderUI()
        {
            try
            {
                int index = 0;
                if (!string.IsNullOrEmpty(sCurOrderId))
                {
                    for (int i = 0; i < vHeaderOrderList.Count; ++i)
                    {
                        if (vHeaderOrderList[i].sOrderId == sCurOrderId)
                        {
                            index = i;
                            break;
                        }
                    }
                }

                iCurIndex = index;
                var item = vHeaderOrderList[iCurIndex];
                sCurOrderId = item.sOrderId;
                curHeaderOrder = item;
                // The left arrow shows on any card past the first and the right arrow on any card
                // before the last; with a single card both stay hidden.
                bShowTopHeaderLeftBtn = iCurIndex > 0;
                bShowTopHeaderRightBtn = iCurIndex + 1 < vHeaderOrderList.Count;

                // E.g. "A1@@1" following "A1@@1" reports nothing. The same order moving to state 2
                // gives "A1@@2", which is reported with confirm_finish.
                string sCurKey = $"{sCurOrderId}@@{curHeaderOrder.iLocalOrderState}";
                if (sCurKey != sLastReportHeaderKey)
                {
                    sLastReportHeaderKey = sCurKey;
                    // Local state 2 reports the confirm_finish button; any other state reports
                    // remind_assign.
                    string sBtnName = "send_order|remind_assign";
                    if(curHeaderOrder.iLocalOrderState == 2)
                    {
                        sBtnName = "send_order|confirm_finish";
                    }
                    EventReporter.ReportHeaderCardShow(item.sOrderId, sBtnName);
                }

            }
            catch(Exception exp)
            {
                LogHelper.LogError("error:" + exp.ToString());
            }

        }

        /// <summary>
        /// Uses the default avatar when there is no icon URL or the download callback returns a
        /// null image. Otherwise imgIcon is set from the callback once the image arrives.
        /// </summary>
        private void DownloadTopHeaderGameIcon(HeaderOrderInfo item)
        {
            try
            {
                if(string.IsNullOrEmpty(item.sSkillIcon))
                {
                    item.imgIcon = IMVM.Instance.imgDefaultAvatar;
                    return;
                }

                ImageFunc.GetIconImageOnCallBack(item.sSkillIcon, 20, 0, false, true, (obj, bmp) =>
                {
                    try
                    {
                        if (bmp == null)
                        {
                            bmp = IMVM.Instance.imgDefaultAvatar;
                        }
                        item.imgIcon = bmp;
                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError(exp.Message);
                    }
                }, null, 6000);
            }
            catch(Exception exp)
            {
                LogHelper.LogError("error:" + exp.ToString());
            }
        }

        /// <summary>
        /// The request is sent without waiting: the response is only logged, and no state changes
        /// on success or failure.
        /// </summary>
        private void ReportSessionBegin()
        {
            try
            {
                ZENTERIX.ACReportOfficialServiceSessionBeginReq req = new ACReportOfficialServiceSessionBeginReq();
                req.tId = IMService.Instance.userId;
                req.lSessionId = IMVM.Instance.lPeiWanCustomerServiceUid;
                var packet = WupHelper.MakeupPacket(req, "accompanyui", "acReportOfficialServiceSessionBegin");
                var data = packet.Encode();

                IMService.Instance.Net.TafReq(data, null, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        if (iSuccess != 0 || retCode != 0)
                        {
                            LogHelper.LogError($"ReportOfficialServiceSessionBeginRsp error，iSuccess：{iSuccess},iRet ={retCode}");
                            return;
                        }

                        UniPacket pkgRsp = new UniPacket();
                        pkgRsp.Decode(rspPack, 0);
                        var rsp = WupHelper.PacketToResp<ACReportOfficialServiceSessionBeginRsp>(pkgRsp);
                        if (rsp == null)
                        {
                            LogHelper.LogError($"ReportOfficialServiceSessionBeginRsp error, rsp is null!");
                            return;
                        }

                        LogHelper.LogInfo("recv  ReportOfficialServiceSessionBeginRsp, msg:" + rsp.sMessage);

                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError("ReportSessionBegin error:" + exp.ToString());
                        return;
                    }

                }, 3);
            }
            catch(Exception exp)
            {
                LogHelper.LogError("ReportSessionBegin 异常:" + exp.ToString());
            }
        }

        /// <summary>
        /// Moves to the next card by its id, so DoUpdateTopHeaderUI recomputes the index. On the
        /// last card the indexer throws and the error is only logged, leaving the selection
        /// unchanged.
        /// </summary>
        internal void DoShowNextHeaderCard()
        {
            try
            {
                var item = vHeaderOrderList[iCurIndex + 1];
                sCurOrderId = item.sOrderId;
                DoUpdateTopHeaderUI();
            }
            catch(Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        /// <summary>
        /// Mirror of DoShowNextHeaderCard; at index 0 the lookup throws and is logged, and the
        /// selection stays as it was.
        /// </summary>
        internal void DoShowPreHeaderCard()
        {
            try
            {
                var item = vHeaderOrderList[iCurIndex - 1];
                sCurOrderId = item.sOrderId;
                DoUpdateTopHeaderUI();
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        /// <summary>
        /// Asks the server to send the card's order invitation message to the customer-service uid.
        /// The result is only logged, and no header state is updated.
        /// </summary>
        internal void DoRequestSendOfficialOrderInvitationMsg(HeaderOrderInfo item)
        {
            try
            {
                ZENTERIX.ACSendOfficialServiceOrderInvitationMsgReq req = new ACSendOfficialServiceOrderInvitationMsgReq();
                req.tId = IMService.Instance.userId;
                req.lToUid = IMVM.Instance.lPeiWanCustomerServiceUid;
                req.sOrderId = item.sOrderId;
                var packet = WupHelper.MakeupPacket(req, "accompanyui", "acSendOfficialServiceOrderInvitationMsg");
                var data = packet.Encode();

                IMService.Instance.Net.TafReq(data, null, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        if (iSuccess != 0 || retCode != 0)
                        {
                            LogHelper.LogError($"请求发送订单 error，iSuccess：{iSuccess},iRet ={retCode}, order id:{item.sOrderId}");
                            return;
                        }

                        UniPacket pkgRsp = new UniPacket();
                        pkgRsp.Decode(rspPack, 0);
                        var rsp = WupHelper.PacketToResp<ACSendOfficialServiceOrderInvitationMsgRsp>(pkgRsp);
                        if (rsp == null)
                        {
                            LogHelper.LogError("请求发送订单 error, rsp is null!, order id:" + item.sOrderId);
                            return;
                        }

                        LogHelper.LogInfo("recv  请求发送订单回包, order id:" + item.sOrderId + ", msg:" + rsp.sMessage);

                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError("ReportSessionBegin error:" + exp.ToString());
                        return;
                    }

                }, 3);

                LogHelper.LogInfo("请求发送订单, order id:" + item.sOrderId);

            }
            catch (Exception exp)
            {
                LogHelper.LogError("error:" + exp.Message);
            }
        }

        /// <summary>
        /// The null check on wndConfirmFinishOrder allows only one dialog at a time. ShowDialog
        /// blocks this dispatcher callback until the window closes, after which the field and the
        /// mask are cleared.
        /// </summary>
        internal void DoShowConfirmFinishOrderWindow(HeaderOrderInfo item)
        {
            if (item == null) return;

            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    if(wndConfirmFinishOrder != null)
                    {
                        return;
                    }

                    wndConfirmFinishOrder = new ConfirmFinishOrderWnd(item);
                    // The dialog is owned by the IM window, and the mask layout is shown over that
                    // window while the dialog is open; the catch also hides the mask.
                    wndConfirmFinishOrder.Owner = IMVM.Instance.ImWin;
                    IMVM.Instance.bShowMaskLayout = true;
                    wndConfirmFinishOrder.ShowDialog();
                    wndConfirmFinishOrder = null;
                    IMVM.Instance.bShowMaskLayout = false;
                }
                catch (Exception exp)
                {
                    IMVM.Instance.bShowMaskLayout = false;
                    LogHelper.LogError("DoShowConfirmFinishOrderWindow error:" + exp.ToString());
                }

            });
        }

        /// <summary>
        /// Sends the finish confirmation for the card's order id. The response's tRet is only
        /// logged, and nothing in this method refreshes the header list.
        /// </summary>
        internal void DoReqFinsinOfficialOrder(HeaderOrderInfo item)
        {
            try
            {
                if (item == null) return;


                ZENTERIX.ACCTAffirmFinishReq req = new ACCTAffirmFinishReq();
                req.tId = IMService.Instance.userId;
                req.sId = item.sOrderId;
                var packet = WupHelper.MakeupPacket(req, "accompanyui", "acCTAffirmFinish");
                var data = packet.Encode();

                IMService.Instance.Net.TafReq(data, null, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        if (iSuccess != 0 || retCode != 0)
                        {
                            LogHelper.LogError($"FinsinOfficialOrder error，iSuccess：{iSuccess},iRet ={retCode},id:{item.sOrderId}");
                            return;
                        }

                        UniPacket pkgRsp = new UniPacket();
                        pkgRsp.Decode(rspPack, 0);
                        var rsp = WupHelper.PacketToResp<ACCTAffirmFinishRsp>(pkgRsp);
                        if (rsp == null)
                        {
                            LogHelper.LogError("FinsinOfficialOrder error, rsp is null!,id:" + item.sOrderId);
                            return;
                        }
                        if(rsp.tRet != null)
                        {
                            LogHelper.LogInfo($"recv  FinsinOfficialOrder rsp, iRet:{rsp.tRet.iRet}, msg:{rsp.tRet.sDes},id:{item.sOrderId}");
                        }
                        else
                        {
                            LogHelper.LogError("FinsinOfficialOrder error, tRet is null!,id:" + item.sOrderId);
                        }

                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError("FinsinOfficialOrder error:" + exp.ToString()+",id:"+item.sOrderId);
                        return;
                    }

                }, 3);

                LogHelper.LogInfo("ReqFinsinOfficialOrder, id:" + item.sOrderId);
            }
            catch(Exception exp)
            {
                LogHelper.LogError("异常:" + exp.ToString());
            }

        }

        /// <summary>
        /// Sends a fixed text message through IMVM.ReqSendMsg; the item is used only for logging,
        /// and the callback's bRet is only logged.
        /// </summary>
        internal void DoReqReminderDispatchOrder(HeaderOrderInfo item)
        {
            try
            {
                if (item == null) return;

                string content = "请为我安排派单";
                IMVM.Instance.ReqSendMsg(content, (bRet) =>
                {
                    try
                    {
                        LogHelper.LogInfo($"请求提醒派单结果:{bRet}, id:{item.sOrderId}");
                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError(exp.Message);
                    }
                }, false);

                LogHelper.LogInfo("请求提醒派单, id:" + item.sOrderId);
            }
            catch (Exception exp)
            {
                LogHelper.LogError("异常:" + exp.ToString());
            }

        }
    }
}
