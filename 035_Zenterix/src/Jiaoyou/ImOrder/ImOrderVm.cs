/*
 * Singleton view model behind an order panel for a private chat. It tracks the order and skill
 * list between the signed-in user and the user currently open in the chat, and exposes WPF
 * commands for placing an order, opening order details and acting on an order. toChatSomeBody
 * switches the chat partner, clears the cached order and skills, and sends an
 * acGetFirstRelationOrder request. Its callback drops replies meant for an earlier partner, may
 * fall back to fetching one order by id, and hands the result to updatePannel, which fills the
 * bound collections and panel flags on the UI dispatcher. Pushes and logout are handled only after
 * init has attached its handlers; the commands serialise the cached order or skills and post them
 * as messages on the message bus, together with report and log messages.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Wup;
using CmdJiaoYouOrder = Zenterix.MessageBus.CmdJiaoYouOrder;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdReport = Zenterix.MessageBus.CmdReport;

namespace Zenterix.Jiaoyou.ImOrder
{
    /// <summary>
    /// Singleton: the constructor is private, so the only instance comes from Instance().
    /// </summary>
    class ImOrderVm:ViewModelBase
    {
        /// <summary>
        /// Lock used only while Instance() creates the singleton.
        /// </summary>
        static object obj = new object();
        private static ImOrderVm _vm = null;
        private RelayCommand<object> _ToPlacingOrderCmd;
        private RelayCommand<object> _ToShowOrderDetailCmd;
        /// <summary>
        /// Expects a UserSkillTable as the command parameter; any other parameter does nothing. The
        /// command posts a report event and a log entry, both keyed by the signed-in uid and the
        /// skill owner's uid, and then a PlacingOrder message aimed at that skill owner.
        /// </summary>
        public RelayCommand<object> ToPlacingOrderCmd
        {
            get
            {
                return _ToPlacingOrderCmd ?? (_ToPlacingOrderCmd = new RelayCommand<object>(o =>
                {
                    try {
                        if (o is UserSkillTable) {
                            UserSkillTable s = o as UserSkillTable;
                            CmdReport.ReportEvent report = new CmdReport.ReportEvent();
                            report.sEventKey = "Click/JiaoYou/Order/PlacingOrder/IM/From"
                                + MsgBus.CenterInfo.Instance().UserId().lUid + "/To" + s.lUid;
                            MessageBus.CommImpl.Impl.PostMessage(report);
                            CmdLog.TafLog log = new CmdLog.TafLog("私信下单.lUid="
                                + MsgBus.CenterInfo.Instance().UserId().lUid + ",lMTUid=" + s.lUid + ",技能=" + s.iId + "/" + s.sSkillName);
                            MessageBus.CommImpl.Impl.PostMessage(log);
                            // The order targets the skill owner (lMTUid) and the clicked skill id,
                            // and also carries every cached skill of the partner.
                            CmdJiaoYouOrder.PlacingOrder order = new PlacingOrder();
                            order.lMTUid = s.lUid;
                            order.iSrcType = 1;
                            order.iSkillId = s.iId;
                            order.vAccompanyMasterSkillDetail = new List<List<byte>>();
                            // Each cached skill detail is turned into a byte list with
                            // WupHelper.RespToBytes, so the message carries the skills in
                            // serialised form rather than as objects.
                            foreach (var it in _vSkills) {
                                order.vAccompanyMasterSkillDetail.Add(WupHelper.RespToBytes(it).ToList());
                            }
                            // The owner window is whatever Window.GetWindow returns for the view
                            // produced by JiaoYouIMOrderImpl.CreateView(null).
                            order.wnd = Window.GetWindow(JiaoYouIMOrderImpl.CreateView(null));
                            MessageBus.CommImpl.Impl.PostMessage(order);
                        }
                    } catch (Exception exc) {
                        // Any exception is logged with the error flag set and written to the
                        // console, so the command never throws back into the binding.
                        MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", exc.Message), true));
                        Console.WriteLine(exc.Message);
                    }
                }));
            }
        }
        /// <summary>
        /// Ignores its parameter; it works from lCurrentUid and the cached _orderInfo.
        /// </summary>
        public RelayCommand<object> ToShowOrderDetailCmd
        {
            get
            {
                return _ToShowOrderDetailCmd ?? (_ToShowOrderDetailCmd = new RelayCommand<object>(o =>
                {
                    try
                    {
                        // This refresh request is only sent here. Its reply is handled in the
                        // request callback, so the detail message below is built from whatever
                        // _orderInfo holds at this point.
                        ACGetFirstRelationOrder(lCurrentUid, "", 0, false);

                        CmdReport.ReportEvent report = new CmdReport.ReportEvent();
                        report.sEventKey = "Click/JiaoYou/Order/ClickOrderDetail/IM/From"
                            + MsgBus.CenterInfo.Instance().UserId().lUid + "/To" + lCurrentUid;
                        MessageBus.CommImpl.Impl.PostMessage(report);
                        CmdLog.TafLog log = new CmdLog.TafLog("私信用户点击订单详情.lUid=" + MsgBus.CenterInfo.Instance().UserId().lUid
                            + ",lMTUid=" + lCurrentUid +",订单="+ _orderInfo.tOrderBase.sId);
                        MessageBus.CommImpl.Impl.PostMessage(log);
                        ToShowOrderDetail showOrder = new ToShowOrderDetail();
                        showOrder.hParent = Window.GetWindow(JiaoYouIMOrderImpl.CreateView(null));
                        // These two fields mark the detail request as coming from the private-chat
                        // panel.
                        showOrder.iShowState = ShowOrderDetailEnum.fromIm;
                        showOrder.bFromIMMessage = true;
                        // The cached order is sent as a serialised byte list, the same encoding
                        // the other commands use.
                        showOrder.vOrderInfo = WupHelper.RespToBytes(_orderInfo).ToList();
                        MessageBus.CommImpl.Impl.PostMessage(showOrder);
                    }
                    catch (Exception exc)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", exc.Message), true));
                        Console.WriteLine(exc.Message);
                    }
                }));
            }
        }
        private RelayCommand<object> _EnableBtnCmd;
        private RelayCommand<object> _DisableBtnEnable;
        /// <summary>
        /// Shared handler for EnableBtnCmd (isEnableBtn true) and DisableBtnEnable (false). The
        /// parameter must be an object[] of exactly three items: an int order status, a bool saying
        /// whether the confirm-side button was pressed, and the button's UserOrderInfo. A wrong
        /// length returns silently. A non-array or null parameter throws and is logged by the catch
        /// at the end.
        /// </summary>
        private void _cmdToAction(object o,bool isEnableBtn)
        {
            try
            {
                // Direct cast: a parameter that is not an object[] throws InvalidCastException
                // here.
                object[] data = (object[])o;
                if (data.Length != 3)
                {
                    return;
                }
                // These type tests make sure the unboxing conversions below cannot fail.
                if (data[0] is int && data[1] is bool && data[2] is UserOrderInfo)
                {
                    int iActionBtnState = (int)(data[0] as int?);
                    bool bIsConfirmBtn = (bool)(data[1] as bool?);
                    UserOrderInfo orderId = data[2] as UserOrderInfo;
                    if(orderId == null)
                    {
                        return;
                    }
                    // The cached order must have the signed-in user as either customer or master.
                    // Otherwise the mismatch is logged with the error flag and nothing is posted.
                    if (_orderInfo.tOrderBase.lCustomerUid != MsgBus.CenterInfo.Instance().UserId().lUid
                            && _orderInfo.tOrderBase.lMasterUid != MsgBus.CenterInfo.Instance().UserId().lUid)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(
                                                       " 用户点击订单操作,错误订单，不是当前用户订单: 订单ID {0}，lCustomerUid={1},lMasterUid={2},lMyUid={3}"
                                                       , _orderInfo.tOrderBase.sId
                                                       , _orderInfo.tOrderBase.lCustomerUid
                                                       , _orderInfo.tOrderBase.lMasterUid
                                                       , MsgBus.CenterInfo.Instance().UserId().lUid), true));
                        return;
                    }

                    // Acts only when the button's order id equals the cached order id. A mismatch
                    // goes to the else branch, which logs both ids and posts nothing.
                    if (orderId.sId == _orderInfo.tOrderBase.sId)
                    {
                        // The order is re-fetched for the current partner before the action is
                        // posted, so the panel is refreshed when that reply comes back.
                        ACGetFirstRelationOrder(lCurrentUid, "", 0, false);
                        // Only the branches below assign action and actionName. The message is
                        // posted after them whichever branch, if any, ran.
                        CmdJiaoYouOrder.CommandToOrderAction deal = new CommandToOrderAction();

                        // Four tables are chosen by the pair (isEnableBtn, bIsConfirmBtn). For
                        // example, WAIT_FOR_CONFIRM gives ACTION_CONFIRM_ORDER for (true, true),
                        // ACTION_REFUSE_ORDER for (false, true) and ACTION_CANCEL_ORDER for
                        // (false, false).
                        if (isEnableBtn)
                        {
                            if (bIsConfirmBtn)
                            {
                                if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CONFIRM)
                                {
                                    deal.action = 
                                        CmdJiaoYouOrder.CMD_ACTION.ACTION_CONFIRM_ORDER;
                                    deal.actionName = "确认订单";

                                }
                                else if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_PRO_SERVICE
                                    || iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_SERVICE
                                    || iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_PRO_SERVICE_NO_PAY)
                                {
                                    deal.action = CmdJiaoYouOrder.CMD_ACTION.ACTION_START_ORDER;
                                    deal.actionName = "立即服务";
                                }
                                else if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CUST_CONFIRM_REFUND)
                                {
                                    deal.action =
                                    CmdJiaoYouOrder.CMD_ACTION.ACTION_OK_REFUND;
                                    deal.actionName = "同意退款";
                                }
                            }
                            else
                            {
                                if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_PAYING)
                                {
                                    deal.action =
                                        CmdJiaoYouOrder.CMD_ACTION.ACTION_GO_PAY;
                                       deal.actionName = "前往支付";
                                }
                                else if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_SERVICE)
                                {
                                    deal.action =
                                        CmdJiaoYouOrder.CMD_ACTION.ACTION_OK_SERVER;
                                    deal.actionName = "同意服务";
                                }
                                else if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CUST_RECV_ORDER
                                    || iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CUST_CONFIRM_REFUND
                                    || iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CHECK_RETREAT_APPLY
                                    || iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CHECK_REFUND_APPLY)
                                {
                                    deal.action =
                                        CmdJiaoYouOrder.CMD_ACTION.ACTION_END_ORDER;
                                    deal.actionName = "完成订单";
                                }
                            }

                        }
                        else
                        {
                            // Disabled-side buttons map to refusals and the proof or appeal
                            // actions. For example, WAIT_FOR_CHECK_REFUND_APPLY gives
                            // ACTION_COMMIT_PROOF on the confirm side, and
                            // WAIT_FOR_CHECK_RETREAT_APPLY gives ACTION_CUST_APPEAL on the other
                            // side.
                            if (bIsConfirmBtn)
                            {
                                if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CONFIRM)
                                {
                                    deal.action = CmdJiaoYouOrder.CMD_ACTION.ACTION_REFUSE_ORDER;
                                    deal.actionName = "拒绝订单";
                                }
                                else if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CUST_CONFIRM_REFUND)
                                {
                                    deal.action = CmdJiaoYouOrder.CMD_ACTION.ACTION_REFUSE_REFUND;
                                    deal.actionName = "拒绝退款";
                                }
                                else if(iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CHECK_REFUND_APPLY)
                                {
                                    deal.action = CmdJiaoYouOrder.CMD_ACTION.ACTION_COMMIT_PROOF;
                                    deal.actionName = "提交举证";
                                }
                            }
                            else
                            {
                                if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CONFIRM)
                                {
                                    deal.action = CmdJiaoYouOrder.CMD_ACTION.ACTION_CANCEL_ORDER;
                                    deal.actionName = "取消订单";
                                }
                                else if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_PRO_SERVICE
                                    || iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CUST_RECV_ORDER)
                                {
                                    deal.action = CmdJiaoYouOrder.CMD_ACTION.ACTION_CUST_APPLY_REFUND;
                                    deal.actionName = "申请退款";
                                }
                                else if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_SERVICE)
                                {
                                    deal.action = CmdJiaoYouOrder.CMD_ACTION.ACTION_REFUSE_SERVER;
                                    deal.actionName = "拒绝服务";
                                }
                                else if (iActionBtnState == (int)ORDER_STATUS.WAIT_FOR_CHECK_RETREAT_APPLY)
                                {
                                    deal.action = CmdJiaoYouOrder.CMD_ACTION.ACTION_CUST_APPEAL;
                                    deal.actionName = "申诉";
                                }
                            }
                        }
                        // Unlike the other commands, the action message's window comes from the
                        // pannelWnd property, which is set from outside through its public setter.
                        deal.wnd = pannelWnd;
                        // A serialised snapshot of the cached order travels with the action.
                        deal.vOrderInfo = WupHelper.RespToBytes(_orderInfo).ToList();
                        MessageBus.CommImpl.Impl.PostMessage(deal);
                        CmdReport.ReportEvent report = new CmdReport.ReportEvent();
                        // The event key embeds the action's enum name and both uids, for example
                        // ".../IM/ACTION_CONFIRM_ORDER/lCustomerUid<c>/lMasterUid<m>".
                        report.sEventKey = "Click/JiaoYou/Order/ClickOrderCommand/IM/"+ deal.action.ToString() + "/lCustomerUid"
                            + _orderInfo.tOrderBase.lCustomerUid+ "/lMasterUid" + _orderInfo.tOrderBase.lMasterUid;
                        MessageBus.CommImpl.Impl.PostMessage(report);
                        CmdLog.TafLog log = new CmdLog.TafLog(string.Format(
                                                        " 用户点击订单操作: {0},订单ID {1}"
                                                        ,deal.actionName
                                                        , _orderInfo.tOrderBase.sId));
                        MessageBus.CommImpl.Impl.PostMessage(log);
                    }
                    else
                    {
                        CmdLog.TafLog log = new CmdLog.TafLog(string.Format(
                                                      " 用户点击订单操作，但是订单号错误：{0} != {1}"
                                                      , orderId.sId
                                                      , _orderInfo.tOrderBase.sId));
                        MessageBus.CommImpl.Impl.PostMessage(log);
                    }
                    
                }
            }
            catch (Exception exc)
            {
                MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", exc.Message), true));
                Console.WriteLine(exc.Message);
            }
        }
        /// <summary>
        /// Command for the positive button of an order; it forwards the three-item parameter with
        /// isEnableBtn set to true.
        /// </summary>
        public RelayCommand<object> EnableBtnCmd
        {
            get
            {
                return _EnableBtnCmd ?? (_EnableBtnCmd = new RelayCommand<object>(o =>
                {
                    _cmdToAction(o, true);
                }));
            }
        }
        /// <summary>
        /// Command for the negative button; it forwards the same parameter with isEnableBtn set to
        /// false.
        /// </summary>
        public RelayCommand<object> DisableBtnEnable
        {
            get
            {
                return _DisableBtnEnable ?? (_DisableBtnEnable = new RelayCommand<object>(o =>
                {
                    _cmdToAction(o, false);
                }));
            }
        }
        /// <summary>
        /// Double-checked creation. The outer test skips the lock once the instance exists, and the
        /// inner test makes sure only one instance is built if two threads reach the lock together.
        /// </summary>
        public static ImOrderVm Instance()
        {
            if (_vm == null)
            {
                lock (obj)
                {
                    if (_vm == null)
                    {
                        _vm = new ImOrderVm();
                    }
                }
            }
            return _vm;
        }
        /// <summary>
        /// Starts as an empty collection, so the skill list binding has something to show before
        /// the first reply. userOrderInfo, by contrast, starts null.
        /// </summary>
        private ObservableCollection<UserSkillTable> _userToolsTableList = new ObservableCollection<UserSkillTable>();
        public ObservableCollection<UserSkillTable> userSkillTableList
        {
            get
            {
                return _userToolsTableList;
            }
            set
            {
                // MvvmLight's Set raises PropertyChanged only when the new reference differs.
                // updatePannel always assigns fresh collections, so every update notifies.
                Set<ObservableCollection<UserSkillTable>>("userSkillTableList", ref _userToolsTableList, value);
            }
        }
        private ObservableCollection<UserOrderInfo> _userOrderInfo;
        public ObservableCollection<UserOrderInfo> userOrderInfo
        {
            get
            {
                return _userOrderInfo;
            }
            set
            {
                Set<ObservableCollection<UserOrderInfo>>("userOrderInfo", ref _userOrderInfo, value);
            }
        }
        /// <summary>
        /// Combination of ShowPannelState bits that the view reads to decide which parts of the
        /// panel are visible.
        /// </summary>
        private ShowPannelState _iShowPannelState;
        public ShowPannelState iShowPannelState
        {
            get
            {
                return _iShowPannelState;
            }
            set
            {
                Set("iShowPannelState", ref _iShowPannelState, value);
            }
        }

        private Window _pannelWnd;
        /// <summary>
        /// Window passed with order action messages; this class only reads it.
        /// </summary>
        public Window pannelWnd
        {
            get
            {
                return _pannelWnd;
            }
            set
            {
                Set("pannelWnd", ref _pannelWnd, value);
            }
        }
        /// <summary>
        /// Each value is a distinct bit and the values are OR-combined, with hide (0) meaning
        /// nothing shown. For example, show_order | show_order_action | show_skill gives 7.
        /// </summary>
        public enum ShowPannelState
        {
            hide = 0x0,
            show_order = 0x1,
            show_order_action = 0x2,
            show_skill = 0x4,
        }
        private ImOrderVm()
        {
        }
        /// <summary>
        /// Uid of the chat partner. It is written under lockobj in toChatSomeBody and compared in
        /// every request callback to drop replies for an earlier partner.
        /// </summary>
        long lCurrentUid;
        /// <summary>
        /// Attaches a login-state handler and an order-push handler. Each call adds another pair of
        /// handlers with +=.
        /// </summary>
        public void init()
        {
            MsgBus.CenterInfo.Instance().ActLoginState += delegate (long uid,bool state) {
                try {
                    // Only a logged-out state (state false) matters: it hides the whole panel.
                    // Logging in changes nothing here.
                    if (!state) {
                        iShowPannelState = ImOrderVm.ShowPannelState.hide;
                    }
                } catch (Exception exc) {
                    MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", exc.Message), true));
                    Console.WriteLine(exc.Message);
                }
            };
            JiaoYouIMOrderImpl.Instance().EventArgsPush += (s, e) =>
            {
                // The push payload is a JCE-encoded buffer, decoded only for the one URI checked
                // below. Other URIs are ignored.
                Wup.Jce.JceInputStream stream = new Wup.Jce.JceInputStream(e.vData.ToArray());
                if (e.lUri == 1060003)
                {
                    ACOrderInfo orderInfo = new ACOrderInfo();
                    orderInfo.ReadFrom(stream);
                    if (orderInfo != null)
                    {
                        // The push is accepted only when it concerns the signed-in user and the
                        // current partner in either role. With my uid 10 and partner 20, a push
                        // with customer 10 and master 20, or customer 20 and master 10, is
                        // accepted; customer 10 with master 30 is dropped.
                        if ((orderInfo.tCTInfo.lUid == MsgBus.CenterInfo.Instance().UserId().lUid
                            && orderInfo.tMTInfo.lUid == lCurrentUid)
                            ||(orderInfo.tMTInfo.lUid == MsgBus.CenterInfo.Instance().UserId().lUid
                            && orderInfo.tCTInfo.lUid == lCurrentUid))
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(
                                " 推送，当前订单状态：{0}，iID={1},tCTInfo={2},tMTInfo={3},lMyUid={4}"
                                , orderInfo.tOrderBase.iStatus, orderInfo.tOrderBase.sId
                                , orderInfo.tOrderBase.lCustomerUid, orderInfo.tOrderBase.lMasterUid
                                , MsgBus.CenterInfo.Instance().UserId().lUid)));
                            // The pushed order is not shown directly; the relation order is
                            // fetched again. isPush true means the callback never takes the
                            // fetch-by-id fallback.
                            ACGetFirstRelationOrder(lCurrentUid, orderInfo.tOrderBase.sId, orderInfo.tOrderBase.iStatus, true);
                        }
                    }
                }
            };
        }
        /// <summary>
        /// Called when a private chat is opened or switched. The command supplies the partner uid
        /// and, optionally, an order id and state to fall back on.
        /// </summary>
        public void toChatSomeBody(ModuleJiaoyouInterface.ImToChatSomeBody cmd)
        {
            try
            {
                MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("私信某人，lUid={0},sOrderId={1},iOrderState={2},"
                    , cmd.lToChatUid
                    , cmd.sOrderId
                    , cmd.iOrderState)));
                long backUid = 0;
                lock (lockobj) {
                    // The panel is hidden when the chat is not being opened or when the partner
                    // changes. Reopening the same partner keeps the current panel until the reply
                    // updates it.
                    if (!cmd.bOpenToChat || cmd.lToChatUid != lCurrentUid) {
                        iShowPannelState = ImOrderVm.ShowPannelState.hide;
                    }
                    // Partner switch and cache reset happen under one lock, so the commands and
                    // updatePannel never see the new uid together with the previous partner's
                    // skills or order.
                    lCurrentUid = cmd.lToChatUid;
                    // The uid is copied inside the lock, so the request below uses exactly the uid
                    // set here even if another call changes lCurrentUid right after.
                    backUid = lCurrentUid;
                    _vSkills = null;
                    _orderInfo = null;
                }
                
                // The command's order id and state are passed on so the callback can fall back to
                // that order when no relation order is found.
                ACGetFirstRelationOrder(backUid, cmd.sOrderId, cmd.iOrderState, false);
            }
            catch (Exception exc)
            {
                MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", exc.Message), true));
                Console.WriteLine(exc.Message);
            }
        }
        public void unInit()
        {
        }
        /// <summary>
        /// Maps an order status and the user's role (master or not) to panel flags. For example,
        /// WAIT_FOR_CONFIRM gives 3 (order plus actions) for the master and 1 for the customer.
        /// WAIT_FOR_PAYING gives 2 (actions only) for the customer and 0 for the master.
        /// </summary>
        private ShowPannelState _getShowPannelState(int iCurState,bool bIsMaster)
        {
            ShowPannelState state = ShowPannelState.hide;
            switch ((ZENTERIX.ORDER_STATUS)iCurState)
            {
                case ORDER_STATUS.WAIT_FOR_PAYING:
                    {
                        if (!bIsMaster)
                        {
                            state |= ShowPannelState.show_order_action; // 带支付申请退款
                        }
                    }
                    break;
                case ORDER_STATUS.WAIT_FOR_CONFIRM:
                    {
                        state |= ShowPannelState.show_order;
                        if (bIsMaster)
                        {
                            state |= ShowPannelState.show_order_action; // 待陪玩确认取消订单或者确认订单
                        }
                    }
                    break;
                case ORDER_STATUS.WAIT_FOR_PRO_SERVICE:
                    {
                        state |= ShowPannelState.show_order; // 待陪玩服务
                        if (bIsMaster)
                        {
                            state |= ShowPannelState.show_order_action; // 待陪玩确认服务
                        }
                    }
                    break;
                case ORDER_STATUS.WAIT_FOR_SERVICE:
                    {
                        state |= ShowPannelState.show_order; //待用户确认服务超时
                        if (!bIsMaster)
                        {
                            state |= ShowPannelState.show_order_action; //待确认服务
                        }
                    }
                    break;
                case ORDER_STATUS.WAIT_FOR_CUST_RECV_ORDER:
                    {
                        state |= ShowPannelState.show_order; // 待用户完结订单
                        if (!bIsMaster)
                        {
                            state |= ShowPannelState.show_order_action;  //退款操作
                        }
                    }
                    break;
                case ORDER_STATUS.WAIT_FOR_CUST_CONFIRM_REFUND:
                    {
                        state |= ShowPannelState.show_order;
                        if (bIsMaster)
                        {
                            state |= ShowPannelState.show_order_action;
                        }
                    }
                    break;
                // These review states show the order card without any action buttons for either
                // role.
                case ORDER_STATUS.WAIT_FOR_CHECK_RETREAT_APPLY:
                case ORDER_STATUS.WAIT_FOR_CHECK_REFUND_APPLY:
                case ORDER_STATUS.WAIT_FOR_VERIFY:
                    {
                        state |= ShowPannelState.show_order;
                    }
                    break;
                case ORDER_STATUS.WAIT_FOR_PRO_SERVICE_NO_PAY:
                    {
                        state |= ShowPannelState.show_order; // 待陪玩服务
                        if (bIsMaster)
                        {
                            state |= ShowPannelState.show_order_action; // 待陪玩确认服务
                        }
                    }
                    break;
                // Finished, cancelled and refunded orders leave the state at hide.
                case ORDER_STATUS.COMPLETE:
                case ORDER_STATUS.CANCEL:
                case ORDER_STATUS.USER_CANCEL:
                case ORDER_STATUS.SYSTEM_REFUND:
                case ORDER_STATUS.USER_REFUND:
                case ORDER_STATUS.SYSTEM_COMPLETE:
                case ORDER_STATUS.SYSTEM_CANCEL:
                case ORDER_STATUS.PLATFORM_REFUND:
                    break;
                // Any status not listed above shows the order card without actions. Status 0 never
                // reaches here because updatePannel checks for it first.
                default:
                    state = ShowPannelState.show_order;
                    break;

            }
            return state;
        }
        /// <summary>
        /// Skill list from the latest reply. It is written under lockobj by updatePannel and
        /// cleared by toChatSomeBody, and ToPlacingOrderCmd serialises it.
        /// </summary>
        List<AccompanyMasterSkillDetail> _vSkills;
        /// <summary>
        /// Last order with a non-zero status passed to updatePannel, cleared by toChatSomeBody. A
        /// reply with status 0 leaves it unchanged.
        /// </summary>
        ACOrderInfo _orderInfo;
        object lockobj = new object();
        /// <summary>
        /// Builds one UserOrderInfo on the calling thread, then builds the skill rows and assigns
        /// the bound properties through DispatcherHelper.CheckBeginInvokeOnUI. That helper runs the
        /// code at once when already on the UI thread and queues it to the dispatcher otherwise.
        /// </summary>
        private void updatePannel(ACOrderInfo tOrder
            ,List<AccompanyMasterSkillDetail> vSkill)
        {
            try {
                ShowPannelState state = ShowPannelState.hide;
                UserOrderInfo tempOrder = new UserOrderInfo();
                // With a null order or status 0, tempOrder stays default and state stays hide. It
                // is still added below, so userOrderInfo always holds exactly one entry.
                if (tOrder != null
                    && tOrder.tOrderBase != null
                    && tOrder.tOrderBase.iStatus != 0) {
                    _orderInfo = tOrder;
                    tempOrder.iOrderCount = _orderInfo.tOrderBase.iNum;
                    tempOrder.iServiceTime = _orderInfo.tOrderBase.iServiceTime;
                    tempOrder.sSkillUnit = _orderInfo.tSkillInfo.tBase.sUnit;
                    tempOrder.sSkillIco = _orderInfo.tSkillInfo.tBase.sIcon;
                    tempOrder.sSkillName = _orderInfo.tSkillInfo.tBase.sName;
                    tempOrder.sId = _orderInfo.tOrderBase.sId;
                    tempOrder.sToast = _orderInfo.sToast;
                    tempOrder.lRemain = _orderInfo.tOrderBase.lRemain;
                    // The user counts as master when their uid equals the master-side uid of the
                    // order.
                    tempOrder.bIsMaster = MsgBus.CenterInfo
                        .Instance().UserId().lUid == _orderInfo.tMTInfo.lUid;
                    tempOrder.iCurState = _orderInfo.tOrderBase.iStatus;
                    MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(
                        "私信订单更新：sId={0},sSkillName={1},iCurState={2},lRemain={3},tMUid={4},tCUid={5},lUid={6}"
                        , tempOrder.sId, tempOrder.sSkillName
                        , tempOrder.iCurState
                        , tempOrder.lRemain
                        , _orderInfo.tMTInfo.lUid
                        , _orderInfo.tCTInfo.lUid
                        , MsgBus.CenterInfo.Instance().UserId().lUid)));
                    // The refund countdown text is built only for the master while the customer's
                    // refund request awaits confirmation.
                    if (tempOrder.bIsMaster && tempOrder.iCurState == (int)ZENTERIX.ORDER_STATUS.WAIT_FOR_CUST_CONFIRM_REFUND) {
                        int iHour;
                        // ts.Hours is the 0–23 hour component, so days are folded in separately.
                        // For example, 90000 s is 1 day 1 h 0 min, which gives iHour 25 and the
                        // hours-only text. 86400 s has Hours 0 and Days 1, which gives 24. 5400 s
                        // gives 1 hour 30 minutes. 45 s falls through to the seconds text.
                        TimeSpan ts = TimeSpan.FromSeconds(_orderInfo.tOrderBase.lRemain);
                        if (ts.Hours > 0 || (ts.Hours == 0 && ts.Days > 0)) {
                            iHour = ts.Days * 24 + ts.Hours;
                            if (ts.Minutes > 0) {
                                tempOrder.sExtern = string.Format("对方发起退款申请，{0}小时{1}分未处理将视为同意申请.\r\n 理由:{2}"
                                                                    , iHour, ts.Minutes
                                                                    , _orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason);
                            } else {
                                tempOrder.sExtern = string.Format("对方发起退款申请，{0}小时未处理将视为同意申请.\r\n 理由:{1}", iHour
                                    , _orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason);
                            }
                        } else if (ts.Minutes > 0) {
                            tempOrder.sExtern = string.Format("对方发起退款申请，{0}分未处理将视为同意申请.\r\n理由:{1}", ts.Minutes
                                                                , _orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason);
                        } else {
                            tempOrder.sExtern = string.Format("对方发起退款申请，{0}秒未处理将视为同意申请.\r\n理由:{1}", ts.Seconds
                                                                , _orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason);
                        }
                    }
                    tempOrder.sPreState = _orderInfo.tOrderBase.sHistory;
                    // The flags are computed here from status and role; the skill bit is added
                    // later on the UI thread.
                    state = _getShowPannelState(tempOrder.iCurState, tempOrder.bIsMaster);
                }
                lock (lockobj) {
                    // The skill list is cached even when the order part is empty, so placing an
                    // order still works without an active order.
                    _vSkills = vSkill;
                }
                var tempOrderInfo = new ObservableCollection<UserOrderInfo>();
                tempOrderInfo.Add(tempOrder);

                // state is captured by this closure and extended inside it, so the final flag
                // value exists only on the UI thread.
                DispatcherHelper.CheckBeginInvokeOnUI(()=> {
                    var tempUserSkillTableInfo = new ObservableCollection<UserSkillTable>();
                    if (vSkill != null) {
                        foreach (var each in vSkill) {
                            var temp = new UserSkillTable();
                            temp.lUid = each.tStat.lMasterUid;
                            temp.iOrderCount = each.tStat.iOrderCount;
                            temp.iOrderPrice = each.tStat.iPrice;
                            temp.sSkillUnit = each.tBase.sUnit;
                            temp.sSkillIco = each.tBase.sIcon;
                            temp.sSkillLevel = each.tStat.sLevel;
                            temp.sSkillName = each.tBase.sName;
                            temp.iId = each.tBase.iId;
                            tempUserSkillTableInfo.Add(temp);
                        }
                    }
                   
                    lock (lockobj) {
                        userOrderInfo = tempOrderInfo;
                        userSkillTableList = tempUserSkillTableInfo;
                        // The skill bit is added whenever the partner has skills, even when the
                        // order part is hidden; in that case the value is 4.
                        if (userSkillTableList.Count > 0) {
                            state |= ShowPannelState.show_skill;
                        }
                        // The flags are assigned after both collections, so their change
                        // notifications are raised before the visibility change.
                        iShowPannelState = state;
                    }
                });
            }
            catch (Exception exc)
            {
                MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", exc.Message), true));
                Console.WriteLine(exc.Message);
            }
        }
        /// <summary>
        /// Pages through the signed-in user's order list (type 0), starting at lNextTm. It looks
        /// for the first WAIT_FOR_PAYING order whose master is the current partner and passes it to
        /// updatePannel with the given skills.
        /// </summary>
        private void getMySendOrder(List<AccompanyMasterSkillDetail> vSkill,long lNextTm = 0)
        {
            var req = new ACGetOrderListReq();
            req.tId = MsgBus.CenterInfo.Instance().UserId();
            req.iOrderType = 0;
            req.lBgnTime = lNextTm;
            var tafReq = new MessageBus.CmdNet.TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetOrderList");
            tafReq.act3 = (packet, obj, iRet) =>
            {

                // On a failed or empty reply, the failure is logged and paging stops.
                if (packet == null || iRet != 0)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("没有首个订单，获取订单及技能请求失败. 返回为空,iRet ={0}", iRet), true));
                    return;
                }
                ZENTERIX.ACGetOrderListRsp rsp = WupHelper.PacketToResp<ZENTERIX.ACGetOrderListRsp>(packet);
                bool isFind = false;
                foreach (ZENTERIX.ACOrderInfo it in rsp.tOrderList) {
                    if (it.tOrderBase.iStatus == (int)ZENTERIX.ORDER_STATUS.WAIT_FOR_PAYING 
                        && it.tOrderBase.lMasterUid == lCurrentUid)
                    {
                        updatePannel(it, vSkill);
                        isFind = true;
                        break;
                    }
                }
                // When nothing matched and the page was not empty, it asks again from the reply's
                // lNextGetTime. An empty page ends the search without updating the panel.
                if (!isFind && rsp.tOrderList.Count > 0) {
                    getMySendOrder(vSkill, rsp.lNextGetTime);
                }
            };
            MessageBus.NetImpl.Impl.NetRequest(tafReq);
        }
        /// <summary>
        /// Fetches a single order by id and shows it with the given skill list. TempObj remembers
        /// the partner uid at send time so a late reply can be recognised.
        /// </summary>
        private void notFirstRelationOrderAndGetBaseOrder(string baseOrdersID
            , List<AccompanyMasterSkillDetail> vSkill)
        {
            var req = new ACGetOrderDetailReq();
            req.tId = MsgBus.CenterInfo.Instance().UserId();
            req.sId = baseOrdersID;
            var tafReq = new MessageBus.CmdNet.TafReq();
            tafReq.TempObj = lCurrentUid;
            tafReq.Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetOrderDetail");
            tafReq.act3 = (packet, obj, iRet) =>
            {

                if (packet == null || iRet != 0)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("没有首个订单，获取订单及技能请求失败. 返回为空,iRet ={0}", iRet), true));
                    return;
                }
                // The boxed uid from send time is compared with the current partner; if the chat
                // has moved on, the reply is discarded.
                if ((long)obj != lCurrentUid)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("获取订单及技能非当前私聊用户,backUid = {0},CurrentUid={1}", obj, lCurrentUid), false));
                    return;
                }
                ZENTERIX.ACGetOrderDetailRsp rsp = WupHelper.PacketToResp<ZENTERIX.ACGetOrderDetailRsp>(packet);
                updatePannel(rsp.tOrder, vSkill);
            };
            MessageBus.NetImpl.Impl.NetRequest(tafReq);
        }
        /// <summary>
        /// Main fetch: asks for the first relation order between the signed-in user and lUid, along
        /// with that user's skills. lUid is stored in TempObj for the stale check in the callback.
        /// </summary>
        private void ACGetFirstRelationOrder(long lUid,string baseOrdersID,int baseOrderState,bool isPush)
        {
            try
            {
                var req = new ACGetFirstRelationOrderReq();
                req.tId = MsgBus.CenterInfo.Instance().UserId();
                var tafReq = new MessageBus.CmdNet.TafReq();
                req.lUid2 = lUid;
                tafReq.TempObj = lUid;
                tafReq.Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetFirstRelationOrder");
                tafReq.act3 = (packet, obj, iRet) =>
                {
                    try
                    {

                        // A reply without TempObj, without a packet or with a non-zero code is
                        // logged as a failure and ignored.
                        if (obj == null || packet == null || iRet != 0)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("获取订单及技能请求失败. 返回为空,iRet ={0}", iRet), true));
                            return;
                        }
                        // Replies for a partner other than the current one are dropped, which
                        // covers fast switching between chats.
                        if ((long)obj != lCurrentUid)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("获取订单及技能非当前私聊用户,backUid = {0},CurrentUid={1}", lUid, lCurrentUid), false));
                            return;
                        }
                        ZENTERIX.ACGetFirstRelationOrderRsp rsp = WupHelper.PacketToResp<ZENTERIX.ACGetFirstRelationOrderRsp>(packet);
                        if (rsp == null)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("获取订单及技能非当前私聊用户,backUid = {0},CurrentUid={1}", lUid, lCurrentUid), false));
                            return;
                        }
                        try
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(
                                                " 拉取，当前订单状态：是否有订单 {0},订单状态={1}，iID={2},tCTInfo={3},tMTInfo={4},lMyUid={5}"
                                                ,(rsp.tOrder.tOrderBase.iStatus != 0)
                                                ,rsp.tOrder.tOrderBase.iStatus, rsp.tOrder.tOrderBase.sId
                                                , rsp.tOrder.tOrderBase.lCustomerUid, rsp.tOrder.tOrderBase.lMasterUid
                                                , MsgBus.CenterInfo.Instance().UserId().lUid)));
                            // Status 0 means the reply carries no relation order. It falls back to
                            // the fetch-by-id path only when this call did not come from a push,
                            // an order id was supplied and that order's state was WAIT_FOR_PAYING.
                            if (rsp.tOrder.tOrderBase.iStatus == 0)
                            {
                                if (!isPush && baseOrdersID.Length != 0
                                        && baseOrderState == (int)ZENTERIX.ORDER_STATUS.WAIT_FOR_PAYING)
                                {
                                    notFirstRelationOrderAndGetBaseOrder(baseOrdersID, rsp.vSkill);
                                }
                                else
                                {
                                    // Otherwise the empty order goes to updatePannel, which hides
                                    // the order part and keeps only the skills.
                                    updatePannel(rsp.tOrder, rsp.vSkill);
                                }
                            }
                            else
                            {
                                updatePannel(rsp.tOrder, rsp.vSkill);
                            }
                        }
                        catch (Exception exc)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", exc.Message), true));
                            Console.WriteLine(exc.Message);
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", exc.Message), true));
                        Console.WriteLine(exc.Message);
                    }
                };
                // The outer catch also covers failures while building or sending the request
                // itself.
                MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception exc)
            {
                MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", exc.Message), true));
                Console.WriteLine(exc.Message);
            }
        }

    }
}
