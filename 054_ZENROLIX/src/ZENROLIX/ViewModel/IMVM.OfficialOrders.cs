/*
 * Handles official order cards and recommended-master cards in the IM view model. It pays an
 * invitation order with a packed network request, looks up the coin balance when payment is
 * refused, and shows confirm, balance and toast windows on the UI dispatcher. Detail pages are not
 * opened here; their URLs are built from order or master ids plus the IM window handle and posted
 * to the message bus. Network callbacks compare the uid captured at send time with the current
 * user and drop stale replies. Each modal window is kept single by a field that stays non-null
 * while it is shown, and bShowMaskLayout is raised only for that span.
 */
using UIHelper = BelvaTra.UI.Helper;
using System;
using System.Web;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Linq;
using System.Text;
using VelreNex.SolvoVo;
using ZENROLIX.Model;
using ZENROLIX.Tools;
using ZENROLIX.View;
using ZENROLIX.JiaoyouOrder.CustomerService;
using ZENROLIX.JiaoyouOrder.CustomerService.Model;


namespace ZENROLIX.ViewModel
{
    public partial class IMVM : ViewModelBase
    {
        #region ui
        //显示支付订单详情的对话框
        void ShowOrderPayConfirmWnd(OfficialInvitationCardInfo card, OfficialInvitationCardExtraInfo extra)
        {
            // A null card returns before anything is queued; a null extra is still passed on to
            // the window.
            if (card == null)
            {
                return;
            }

            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    // A confirm window that is already open makes a second request return at once.
                    // The field stays set for the whole ShowDialog call, so it also serves as the
                    // single-instance guard.
                    if (orderPayConfirmWnd != null)
                    {
                        return;
                    }

                    orderPayConfirmWnd = new ConfirmPayOrderWnd(card, extra);
                    orderPayConfirmWnd.Owner = ImWin;

                    // The mask is raised only while the modal dialog runs. ShowDialog blocks this
                    // dispatcher callback until the window closes, after which the field and the
                    // mask are reset.
                    bShowMaskLayout = true;

                    orderPayConfirmWnd.ShowDialog();
                    orderPayConfirmWnd = null;

                    bShowMaskLayout = false;

                }
                catch (Exception ex)
                {
                    // Drops the mask on failure so the IM window is not left covered.
                    bShowMaskLayout = false;
                    LogHelper.LogError("ShowOrderPayConfirmWnd error:" + ex.ToString());
                }
            });
        }
        #endregion

        #region 网络请求
        ///ACPayOrder接口，用于推荐语音卡片，支付自营订单
        public void PayOfficialInvitationOrder(OfficialInvitationCardInfo card, OfficialInvitationCardExtraInfo extra)
        {
            try
            {
                // Both arguments are required: card supplies the order id, and extra supplies
                // lTotalCost, which the balance path reads later.
                if (card == null || extra == null)
                {
                    return;
                }

                // The request pays the card's order as the logged-in user, with iType set to 0.
                ZENTERIX.ACPayOrderReq req = new ZENTERIX.ACPayOrderReq();
                {
                    req.tId = IMService.Instance.userId;
                    req.sId = card.sOrderId;
                    req.iType = 0;
                }

                //组包
                var buff = Wup.WupHelper.MakeupPacket(req, "accompanyui", "acPayOrder").Encode();
                // The uid is captured at send time so the callback can tell whether the logged-in
                // user changed while the request was in flight.
                long lTmpCurLoginUid = req.tId.lUid;
                IMService.Instance.Net.TafReq(buff, null, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        // A reply that belongs to an earlier login is logged and dropped without
                        // any toast.
                        if (lTmpCurLoginUid != IMService.Instance.userId.lUid)
                        {
                            LogHelper.LogError($"忽略支付自营订单回包,req  uid ={lTmpCurLoginUid},cur uid:{IMService.Instance.userId.lUid}");
                            return;
                        }
                        // Handles a transport or return-code failure. retCode is checked only when
                        // the transport succeeded (iSuccess 0). A retCode of 911 hands off to the
                        // balance lookup, which may show the top-up window instead of a toast. Any
                        // other code shows a toast and refreshes the card's order state. A
                        // transport failure only shows a toast.
                        if (iSuccess != 0 || retCode != 0)
                        {
                            LogHelper.LogError($"支付自营订单失败,iSuccess:{iSuccess} ,iRet ={retCode}");

                            //余额不足
                            if (iSuccess == 0)
                            {
                                if (retCode == 911)
                                {
                                    ShowInsufficientBalanceWndAsync(card, extra);
                                }
                                else
                                {
                                    DoShowToast("支付失败，请稍后再试");
                                    UpdateOfficialInvitationCardOrderState(card);
                                }
                            }
                            else
                            {
                                DoShowToast("支付失败，请稍后再试");
                            }
                            return;
                        }

                        // The raw reply is decoded into a UniPacket and then into ACPayOrderRsp. A
                        // null response or a null tRet both end in the generic failure toast.
                        Wup.UniPacket packetRsp = new Wup.UniPacket();
                        packetRsp.Decode(rspPack, 0);

                        var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.ACPayOrderRsp>(packetRsp);
                        if (rsp == null)
                        {
                            LogHelper.LogInfo("支付自营订单失败失败, rsp 为空");
                            DoShowToast("支付失败，请稍后再试");
                            return;
                        }
                        if (rsp.tRet == null)
                        {
                            LogHelper.LogInfo("支付自营订单失败失败, rsp.tRet 为空");
                            DoShowToast("支付失败，请稍后再试");
                            return;
                        }

                        string sToast = "";
                        // A non-zero iRet shows the server's sDes after the failure prefix; zero
                        // shows the success toast.
                        if (rsp.tRet.iRet != 0)
                        {
                            sToast = "支付失败：" + rsp.tRet.sDes;
                        }
                        else
                        {
                            //委托支付成功改成，支付成功
                            sToast = "支付成功";
                        }
                        DoShowToast(sToast);
                        LogHelper.LogInfo($"收到支付自营订单回包, 订单：{card.sOrderId}, ret:{rsp.tRet.iRet}, sDes:{rsp.tRet.sDes}");

                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("支付自营订单 error:" + ex.ToString());
                    }
                }, 3);

                // This log is written as soon as TafReq returns and does not wait for the reply
                // handled above.
                LogHelper.LogInfo($"请求支付自营订单，uid:{req.tId.lUid} 订单：{card.sOrderId}, 金额：{extra.lTotalCost}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        internal void DoShowToast(string sToast)
        {
            // The work is moved onto the dispatcher so that network callbacks can call this method
            // directly.
            Application.Current.Dispatcher.InvokeAsync(()=>
            {
                try
                {
                    // One toast window is reused across calls. It is created on demand and owned
                    // by ImWin, and its Closed handler clears the field so the next toast builds a
                    // fresh window.
                    if (wndToast == null)
                    {
                        wndToast = new ToastWnd();
                        wndToast.Owner = ImWin;
                        wndToast.Closed += ToastWnd_Closed;
                    }

                    wndToast?.ShowToast(sToast);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("DoShowToast error:" + ex.ToString());
                }
            });
        }

        private void ToastWnd_Closed(object sender, EventArgs e)
        {
            try
            {
                // Clearing the reference makes DoShowToast create a new window next time, because
                // a closed WPF window cannot be shown again.
                wndToast = null;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ToastWnd_Closed error:" + ex.ToString());
            }
        }
        #endregion

        #region 自营人员推荐
        public DelegateCommand selectOfficialMasterCmd
        {
            get
            {
                // The command is created on first access and cached in its backing field, so
                // bindings get the same instance each time.
                return _selectOfficialMasterCmd ?? (_selectOfficialMasterCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        if (obj is MsgItem)
                        {
                            OfficialRcmdMasterCardInfo rcmdMaster = (obj as MsgItem).OfficialRcmdMasterInfo;
                            // Only a card still marked selectable reacts. DoSelectOfficialMaster
                            // clears that flag, so repeated clicks while a send is pending do
                            // nothing. The click report passes false here, while the profile
                            // command passes true.
                            if (rcmdMaster != null && rcmdMaster.bCanSelecte)
                            {
                                DoSelectOfficialMaster(rcmdMaster);
                                EventReporter.ReportRcmdMasterCardClick(rcmdMaster.lMasterUid, false);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }));
            }
        }
        void DoSelectOfficialMaster(OfficialRcmdMasterCardInfo rcmdMaster)
        {
            try
            {
                // The flag is cleared before sending to block a second selection. The callback
                // restores it only on failure; on success the master is recorded as selected
                // instead.
                rcmdMaster.bCanSelecte = false;
                // The choice is sent as an ordinary chat message built from the master's nickname.
                string text = $"「{rcmdMaster.sNick}」，就选TA了";
                ReqSendMsg(text, (bRet) =>
                {
                    try
                    {
                        if(!bRet)
                        {
                            rcmdMaster.bCanSelecte = true;
                        }else
                        {
                            AddSelectedOfficialRcmdMaster(rcmdMaster);
                        }
                        LogHelper.LogInfo($"请求选择达人结果:{bRet}, uid:{rcmdMaster.lMasterUid}, msg id:{rcmdMaster.lMsgId}");

                    }catch(Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }, false);

                LogHelper.LogInfo($"请求选择达人:{rcmdMaster.sNick}, uid:{rcmdMaster.lMasterUid}, msg id:{rcmdMaster.lMsgId}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError("DoSelectOfficialMaster error:" + ex.ToString());
            } 
        }

        public DelegateCommand OfficialRcmdMasterCardCmd
        {
            get
            {
                return _officialRcmdMasterCardCmd ?? (_officialRcmdMasterCardCmd = new DelegateCommand(obj =>
                {
                    // This check runs before the try block, so an exception it throws is not
                    // caught by the handler below. When it returns true, the page is not opened.
                    if(CheckAndShowMsgBoxIfAnchorLiving(false))
                    {
                        return;
                    }
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        if (obj is MsgItem)
                        {
                            OfficialRcmdMasterCardInfo rcmdMaster = (obj as MsgItem).OfficialRcmdMasterInfo;

                            //替换成达人主页 然后外部打开
                            string url = "https://zenterix.com?telmeto=accompanymasterpage";

                            // The page URL carries the master uid and skill id plus fixed source,
                            // theme and share parameters.
                            StringBuilder sb = new StringBuilder();
                            sb.Append(url);
                            sb.Append($"&master_uid={rcmdMaster.lMasterUid}");
                            sb.Append($"&skill_id={rcmdMaster.iSkillId}");
                            sb.Append("&srctype=210&theme=light&sharecard=1");
                            var ptr = GetIMWindowHandle();
                            // parent_wnd is appended only for a non-zero handle, which means the
                            // IM window exists, is visible and is not minimized.
                            if(ptr != 0)
                            {
                                sb.Append($"&parent_wnd={ptr}");
                            }

                            var sPath = sb.ToString();

                            //传递给主播端外部打开
                            var action = new VelreNex.SolvoVo.TelmeTo();
                            // The page is not opened here. The URL travels as a serialized
                            // TelmeTo on the message bus, keyed by action.ToString().
                            action.sUrl = sPath;
                            action.sSource = "Zenterix.IM";
                            var os = new Wup.Jce.JceOutputStream();
                            action.WriteTo(os);
                            IMService.Instance.MsgBus.PostMsg(action.ToString(), os.toByteArray());

                            // The report passes true to mark a profile view, as opposed to false
                            // on the selection path.
                            EventReporter.ReportRcmdMasterCardClick(rcmdMaster.lMasterUid, true);
                            LogHelper.LogInfo($"查看自营推荐达人信息, uid:{rcmdMaster.lMasterUid},iSkillId{rcmdMaster.iSkillId} , lWndHandle:{ptr}");

                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }));
            }
        }

        #endregion

        #region 娱乐邀约卡片

        public DelegateCommand OfficialInvitationCardCmd
        {
            get
            {
                // A click on an invitation card opens its order-detail page through
                // DoShowOfficialOrderH5Wnd and reports the click. Messages without invitation info
                // are ignored.
                return _officialInvitationCardCmd ?? (_officialInvitationCardCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        if (obj is MsgItem)
                        {
                            OfficialInvitationCardInfo invitation = (obj as MsgItem).OfficialInvitationInfo;
                            if (invitation != null)
                            {
                                DoShowOfficialOrderH5Wnd(invitation.sOrderId);

                                EventReporter.ReportOfficialInvitationCardClick(invitation.sOrderId, true);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// Returns the IM window handle as a long for the URL's parent_wnd. It returns 0 when there
        /// is no usable parent: the window is missing, hidden or minimized, or the conversion
        /// threw. Callers leave out the parameter in that case.
        /// </summary>
        long GetIMWindowHandle()
        {
            try
            {
                if (ImWin == null || !ImWin.IsVisible || ImWin.WindowState == WindowState.Minimized)
                {
                    return IntPtr.Zero.ToInt64();
                }
                return UIHelper.WindowToLong(ImWin);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return IntPtr.Zero.ToInt64();
        }

        //查看自营订单
        internal void DoShowOfficialOrderH5Wnd(string sOrder)
        {
            // Uses the same anchor-live check as the master card: when it returns true, nothing is
            // posted.
            if(CheckAndShowMsgBoxIfAnchorLiving(false))
            {
                return;
            }
            try
            {
                string url = @"https://zenterix.com?telmeto=accompanyorderdetail";

                StringBuilder sb = new StringBuilder();
                sb.Append(url);
                // The order id is appended to the fixed query. scene=pc_im replaces the share
                // parameter used by the master page.
                sb.Append($"&order_id=" + sOrder);
                sb.Append("&srctype=210&theme=light&scene=pc_im");
                var ptr = GetIMWindowHandle();
                if (ptr != 0)
                {
                    sb.Append($"&parent_wnd={ptr}");
                }

                var sPath = sb.ToString();

                //传递给主播端外部打开
                var action = new VelreNex.SolvoVo.TelmeTo();
                // Posted the same way as the master page: a serialized TelmeTo with a fixed
                // sSource, sent on the message bus under its ToString() key.
                action.sUrl = sPath;
                action.sSource = "Zenterix.IM";
                var os = new Wup.Jce.JceOutputStream();
                action.WriteTo(os);
                IMService.Instance.MsgBus.PostMsg(action.ToString(), os.toByteArray());

                LogHelper.LogInfo($"查看自营订单详情, id:{sOrder}, lWndHandle:{ptr}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //余额不足
        internal void ShowInsufficientBalanceWndAsync(OfficialInvitationCardInfo card, OfficialInvitationCardExtraInfo extra)
        {
            try
            {
                // The balance request carries the current user's uid, token and token type, each
                // converted to a string.
                ZENTERIX.UserId userId = IMService.Instance.userId;

                SELNODEX.GetBalanceReq req = new SELNODEX.GetBalanceReq();
                SELNODEX.CommonRequest commReq = new SELNODEX.CommonRequest();
                commReq.uid = userId.lUid.ToString();
                commReq.token = userId.sToken;
                commReq.tokenType = userId.iTokenType.ToString();

                SELNODEX.GetBalanceReqData data = new SELNODEX.GetBalanceReqData();
                // Only the "hyc" account is queried, and the reply is acted on only if it names
                // the same account type.
                data.accountType = "hyc";

                req.commonData = commReq;
                req.reqData = data;

                //组包
                var buff = Wup.WupHelper.MakeupPacket(req, "hypayui", "coin_getBalance").Encode();
                // As in the payment call, the uid is captured so that a reply arriving after the
                // user changed is dropped.
                long lTmpCurLoginUid = userId.lUid;
                IMService.Instance.Net.TafReq(buff, null, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        if(lTmpCurLoginUid != IMService.Instance.userId.lUid)
                        {
                            LogHelper.LogError($"忽略用户平台币余额回包  uid ={lTmpCurLoginUid},cur uid:{IMService.Instance.userId.lUid}");
                            return;
                        }
                        if(iSuccess != 0 || retCode != 0)
                        {
                            LogHelper.LogError($"请求用户平台币余额失败,iSuccess:{iSuccess} ,iRet ={retCode}");
                            return;
                        }

                        Wup.UniPacket packetRsp = new Wup.UniPacket();
                        packetRsp.Decode(rspPack, 0);

                        var rsp = Wup.WupHelper.PacketToResp<SELNODEX.GetBalanceRsp>(packetRsp);
                        // A missing reply, or one whose status is not "success", is logged and
                        // ends the flow with no window.
                        if(rsp == null || rsp.rsp.status != "success")
                        {
                            LogHelper.LogInfo($"请求用户平台币余额失败, rsp error");
                            return;
                        }

                        //复制
                        SELNODEX.GetBalanceRspData data = rsp.rspData;
                        // The window needs all three conditions: the reply uid equals the uid
                        // sent, the account type matches, and useableBalance parses as a double.
                        // Otherwise only the log below is written.
                        if(data.uid == lTmpCurLoginUid.ToString() && data.accountType == "hyc" && double.TryParse(data.useableBalance, out double dUserHYC))
                        {
                            // The balance is scaled by 100 into the unit of lTotalCost, and the
                            // shortfall is converted back and rounded to 2 decimals. Example:
                            // lTotalCost 1500 and useableBalance "12.5" give 1250, then (1500 -
                            // 1250) / 100 = 2.5, so the window shows 2.5. A balance of 15 or more
                            // gives 0 or less, and no window is shown.
                            dUserHYC *= 100;
                            double dLeft = (extra.lTotalCost - dUserHYC)/100.0;
                            dLeft = Math.Round(dLeft, 2);
                            if (dLeft > 0)
                            {
                                // The window is created through the dispatcher because WPF windows
                                // must be built on the UI thread, and DoShowInsufficientBalanceWnd
                                // assumes it runs there.
                                Application.Current.Dispatcher.InvokeAsync(() =>
                                {
                                    try
                                    {
                                        DoShowInsufficientBalanceWnd(dLeft, card);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogHelper.LogError("ShowInsufficientBalanceWndAsync error:" + ex.ToString());
                                    }
                                });
                            }
                        }

                        LogHelper.LogInfo($"收到用户平台币余额回包, 订单：{card.sOrderId}, data.uid:{data.uid}, 包裹余额:{data.freezeBalance}币, 需要支付的金额：{extra.lTotalCost}分");
                    }
                    catch(Exception ex)
                    {
                        LogHelper.LogError("支付自营订单 error:" + ex.ToString());
                    }
                }, 3);

                LogHelper.LogInfo($"请求用户平台币余额, 订单：{card.sOrderId}, uid:{userId.lUid}");

            }catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        internal void DoShowInsufficientBalanceWnd(double dLeftHYC, OfficialInvitationCardInfo card)
        {
            try
            {
                // A balance window that is already open makes a new request return at once; the
                // field is non-null only while ShowDialog blocks.
                if (wndInsufficientBalance != null)
                {
                    return;
                }

                wndInsufficientBalance = new InsufficientBalanceWindow(dLeftHYC, card);
                wndInsufficientBalance.Owner = ImWin;

                // The mask covers the IM window only while the modal dialog runs, and the catch
                // drops it again on failure.
                bShowMaskLayout = true;

                wndInsufficientBalance.ShowDialog();
                wndInsufficientBalance = null;

                bShowMaskLayout = false;

            }
            catch (Exception ex)
            {
                bShowMaskLayout = false;
                LogHelper.LogError("DoShowInsufficientBalanceWnd error:" + ex.ToString());
            }
        }


        #endregion

        /// <summary>
        /// Creates one IMVM on first Value access. Lazy&lt;T&gt; with only a factory defaults to
        /// thread-safe, single initialization.
        /// </summary>
        private static Lazy<IMVM> lazyVM = new Lazy<IMVM>(() => { return new IMVM(); });
        private static string kThirdPartyAuthAppId = "YOUR_APP_ID";
        private static string kThirdPartyAuthAppKey = "YOUR_APP_KEY";
        private static string kThirdPartyAuthAppVersion = "1.0";

        /// <summary>
        /// The enum values are written out explicitly, so reordering the members does not change
        /// their numbers.
        /// </summary>
        public enum CardIcomType
        {
            kAvatar = 0,
            kGameIcon = 1,
        }

        public enum MsgMode
        {
            MM_Unselected = 0,
            MM_Normal = 1,
            MM_Official = 2,
            MM_PersonalInfo = 3,
        }

        public enum SearchResult
        {
            SR_Found = 0,
            SR_Empty = 1,
            SR_Default = 2,
        }

        public enum SearchTabMode
        {
            STM_Anchor = 0,
            STM_User = 1,
        }

        /// <summary>
        /// The values jump from 4 to 32 for ST_KeFuGroup, so code that compares numbers must use
        /// 32, not the next value in sequence.
        /// </summary>
        public enum SessionType
        {
            ST_Friend = 0,
            ST_Official = 1,
            ST_Anchor = 2,
            ST_Mom = 3,
            ST_SeniorCustomerService = 4,
            ST_KeFuGroup = 32,
        }

        public enum SubscribeMode
        {
            SM_Subscribe = 0,
            SM_Unsubscribe = 1,
        }

        public enum SystemType
        {
            ST_System = 0,
            ST_Official = 1,
        }

        /// <summary>
        /// TabMode and TabSelected use the same numbers for the message and contacts tabs, so a
        /// cast between them maps each tab to its match.
        /// </summary>
        public enum TabMode
        {
            TM_Msg = 0,
            TM_Contacts = 1,
        }

        public enum TabSelected
        {
            TS_Msg = 0,
            TS_Contacts = 1,
        }
    }
}
