/*
 * Keeps a single shared view model for the order and skill panel shown while chatting privately
 * with another user. toChatSomeBody records the chat partner in lCurrentUid, clears the cached
 * order and skills, and calls ACGetFirstRelationOrder. That asynchronous request either feeds
 * updatePannel directly or, when the server reports no relation order, falls back to
 * notFirstRelationOrderAndGetBaseOrder. updatePannel builds the bindable order row, skill rows and
 * visibility flags, then publishes them on the UI thread. A server push about an order between the
 * user and the current partner triggers the same refetch. The commands read the cached _orderInfo
 * and _vSkills, serialize them with WupHelper, and post them as dispatcher messages.
 */
using Zenterix.Jiaoyou.ImOrder.LocalTaf;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UILibrary.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Wup;

namespace Zenterix.Jiaoyou.ImOrder.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = BelvaTra.Net.TafReq;
    using PlacingOrder = Zenterix.MessageBus.CmdJiaoYouOrder.PlacingOrder;
    /// <summary>
    /// Exposes bindable panel data plus click commands. The constructor is private, so the only
    /// instance is the one reached through Instance.
    /// </summary>
    internal class ImOrderVm : ViewModelBase
    {
        /// <summary>
        /// Skill rows shown in the panel. updatePannel replaces the whole collection on the UI
        /// thread instead of editing it.
        /// </summary>
        private ObservableCollection<UserSkillTable> _userToolsTableList = new ObservableCollection<UserSkillTable>();
        /// <summary>
        /// Holds the single order row built by updatePannel. It stays null until the first update
        /// arrives.
        /// </summary>
        private ObservableCollection<UserOrderInfo> _userOrderInfo;
        /// <summary>
        /// Visibility flags the view reads. It is reset to hide on logout and when the chat partner
        /// changes.
        /// </summary>
        private ShowPannelState _iShowPannelState;
        /// <summary>
        /// Window attached as the owner to every CommandToOrderAction posted by _cmdToAction.
        /// </summary>
        private Window _pannelWnd;
        /// <summary>
        /// Uid of the current chat partner, zero until toChatSomeBody runs. Every network callback
        /// and push is compared against it so that late replies for an earlier partner are dropped.
        /// </summary>
        long lCurrentUid = 0;
        /// <summary>
        /// Skills last received for the partner. ToPlacingOrderCmd serializes every entry, not only
        /// the clicked one.
        /// </summary>
        private List<AccompanyMasterSkillDetail> _vSkills;
        /// <summary>
        /// Last order with a non-zero status accepted by updatePannel. The action and detail
        /// commands read it, and toChatSomeBody clears it.
        /// </summary>
        private ACOrderInfo _orderInfo;
        /// <summary>
        /// Each read of the getter builds a fresh DelegateCommand. The command does nothing unless
        /// its parameter is a UserSkillTable row.
        /// </summary>
        public DelegateCommand ToPlacingOrderCmd
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        if (o is UserSkillTable)
                        {
                            var model = o as UserSkillTable;
                            // Reports the click with both uids in the event path, then logs the
                            // chosen skill id and name.
                            ReportProxy.WelritoEvent(string.Format("Click/JiaoYou/Order/PlacingOrder/IM/From{0}/To{1}", CenterInfo.Instance.UserId().lUid, model.lUid), "私信下单");
                            Logging.Impl.Info(string.Format("私信下单.lUid={0},lMTUid={1},技能={2}/{3}", CenterInfo.Instance.UserId().lUid, model.lUid, model.iId, model.sSkillName));

                            // Master uid and skill id come from the clicked row, and iSrcType is
                            // fixed at 1. Each cached skill is turned into a byte list, so the
                            // receiver gets the partner's full skill set as WUP-serialized data.
                            PlacingOrder postMessage = new PlacingOrder();
                            postMessage.lMTUid = model.lUid;
                            postMessage.iSrcType = 1;
                            postMessage.iSkillId = model.iId;
                            postMessage.vAccompanyMasterSkillDetail = new List<List<byte>>();
                            foreach (var v in _vSkills)
                            {
                                postMessage.vAccompanyMasterSkillDetail.Add(WupHelper.RespToBytes(v).ToList());
                            }

                            // The owner window is resolved from the view that
                            // JiaoYouIMOrderImpl.CreateView returns.
                            postMessage.wnd = Window.GetWindow(JiaoYouIMOrderImpl.CreateView());
                            // Posted through ThDispatcher, whereas the detail command below posts
                            // through UIDispatcher.
                            ThDispatcher.Current.PostMessage(postMessage);

                        }
                    }
                    catch (Exception e)
                    {
                        // Failures are only logged, never rethrown. The same pattern wraps every
                        // command, callback and request in this class.
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                    }

                });
            }
        }

        /// <summary>
        /// Turns a click on an order button into a CMD_ACTION message. The parameter must be an
        /// object[] of exactly three items: an int state code, a bool that is true on the master's
        /// panel, and the clicked UserOrderInfo. Any other length or item types returns silently. A
        /// parameter that is not an object[] throws InvalidCastException, which the catch below
        /// logs.
        /// </summary>
        private void _cmdToAction(object o, bool isEnableBtn)
        {
            try
            {
                object[] s = (object[])o;

                if (s.Length != 3)
                {
                    return;
                }

                // The is-checks run before the unboxing casts, so mismatched binding values fall
                // through without throwing.
                if (s[0] is int && s[1] is bool && s[2] is UserOrderInfo)
                {
                    int enunMapOrderShowState = (int)s[0];

                    bool isMasterPanel = (bool)s[1];

                    UserOrderInfo eOrder = s[2] as UserOrderInfo;
                    if (eOrder == null)
                    {
                        return;
                    }

                    // Refuses to act when the cached order belongs to neither the current user as
                    // customer nor as master.
                    if (_orderInfo.tOrderBase.lCustomerUid != CenterInfo.Instance.UserId().lUid &&
                        _orderInfo.tOrderBase.lMasterUid != CenterInfo.Instance.UserId().lUid)
                    {
                        Logging.Impl.Info(string.Format(" 用户点击订单操作,错误订单，不是当前用户订单: 订单ID {0}，lCustomerUid={1},lMasterUid={2},lMyUid={3}", _orderInfo.tOrderBase.sId, _orderInfo.tOrderBase.lCustomerUid, _orderInfo.tOrderBase.lMasterUid, CenterInfo.Instance.UserId().lUid));
                        return;
                    }

                    // Acts only when the clicked row is the same order as the cached one.
                    // Otherwise it logs both ids and stops.
                    if (eOrder.sId == _orderInfo.tOrderBase.sId)
                    {
                        // Starts an asynchronous refresh for the current partner. The message
                        // below is still built from the _orderInfo cached before that reply
                        // arrives.
                        ACGetFirstRelationOrder(lCurrentUid, "", 0, false);


                        // The action depends on role, on which button was clicked, and on the
                        // state code. For example, state 5 maps to SERVE_NOW for the master's
                        // enabled button and to APPLY_RETURN_MONET for the customer's disabled
                        // button. A state not listed for a role leaves action and actionName as
                        // CommandToOrderAction initialises them, and the message is still posted.
                        CommandToOrderAction cmdAct = new CommandToOrderAction();
                        // isEnableBtn is true when called from EnableBtnCmd and false from
                        // DisableBtnEnable, so it selects which of the two button sets applies.
                        if (isEnableBtn)
                        {
                            //按钮可用
                            if (isMasterPanel)  //我是陪玩
                            {
                                // Master side: state 2 accepts the order, states 5, 6 and 16 start
                                // serving, and state 8 agrees to a refund.
                                if (enunMapOrderShowState == 2)
                                {
                                    cmdAct.action = CMD_ACTION.ACCEPTINT_ORDER;
                                    cmdAct.actionName = "确认订单";
                                }
                                else if (enunMapOrderShowState == 5 ||
                                    enunMapOrderShowState == 6 ||
                                    enunMapOrderShowState == 16)
                                {
                                    cmdAct.action = CMD_ACTION.SERVE_NOW;
                                    cmdAct.actionName = "立即服务";
                                }
                                else if (enunMapOrderShowState == 8)
                                {
                                    cmdAct.action = CMD_ACTION.HANDLE_RETURN_MONET;
                                    cmdAct.actionName = "同意退款";
                                }
                            }
                            else
                            {
                                // Customer side: state 1 goes to payment, state 6 accepts the
                                // service, and states 7, 8, 9 and 11 complete the order.
                                if (enunMapOrderShowState == 1)
                                {
                                    cmdAct.action = CMD_ACTION.START_ORDER_DISPLAY;
                                    cmdAct.actionName = "前往支付";
                                }
                                else if (enunMapOrderShowState == 6)
                                {
                                    cmdAct.action = CMD_ACTION.ACCEPT_SERVICE;
                                    cmdAct.actionName = "同意服务";
                                }
                                else if (enunMapOrderShowState == 7 ||
                                    enunMapOrderShowState == 8 ||
                                    enunMapOrderShowState == 9 ||
                                    enunMapOrderShowState == 11)
                                {
                                    cmdAct.action = CMD_ACTION.ORDER_COMPLETE;
                                    cmdAct.actionName = "完成订单";
                                }
                            }
                        }
                        else
                        {
                            //按钮禁用
                            if (isMasterPanel)
                            {
                                // Master's second button: state 2 refuses the order, state 8
                                // refuses the refund, and state 11 files evidence.
                                if (enunMapOrderShowState == 2)
                                {
                                    cmdAct.action = CMD_ACTION.REFUSE_ORDER;
                                    cmdAct.actionName = "拒绝订单";
                                }
                                else if (enunMapOrderShowState == 8)
                                {
                                    cmdAct.action = CMD_ACTION.REFUSE_RETURN_MONET;
                                    cmdAct.actionName = "拒绝退款";
                                }
                                else if (enunMapOrderShowState == 11)
                                {
                                    cmdAct.action = CMD_ACTION.APPEAL_FILED;
                                    cmdAct.actionName = "提交举证";
                                }
                            }
                            else
                            {
                                // Customer's second button: state 2 cancels, states 5 and 7
                                // request a refund, state 6 refuses the service, and state 9
                                // appeals.
                                if (enunMapOrderShowState == 2)
                                {
                                    cmdAct.action = CMD_ACTION.CANCEL_ORDER;
                                    cmdAct.actionName = "取消订单";
                                }
                                else if (enunMapOrderShowState == 5 ||
                                    enunMapOrderShowState == 7)
                                {
                                    cmdAct.action = CMD_ACTION.APPLY_RETURN_MONET;
                                    cmdAct.actionName = "申请退款";
                                }
                                else if (enunMapOrderShowState == 6)
                                {
                                    cmdAct.action = CMD_ACTION.REFUSE_SERVER;
                                    cmdAct.actionName = "拒绝服务";
                                }
                                else if (enunMapOrderShowState == 9)
                                {
                                    cmdAct.action = CMD_ACTION.APPEAL;
                                    cmdAct.actionName = "申诉";
                                }
                            }
                        }
                        // Attaches the panel window and the whole cached order as WUP bytes, so
                        // the handler can rebuild the ACOrderInfo.
                        cmdAct.wnd = pannelWnd;
                        cmdAct.vOrderInfo = WupHelper.RespToBytes(_orderInfo).ToList();

                        ThDispatcher.Current.PostMessage(cmdAct);
                        // The report path carries the enum name of the chosen action together with
                        // both order uids.
                        ReportProxy.WelritoEvent(string.Format("Click/JiaoYou/Order/ClickOrderCommand/IM/{0}/lCustomerUid{1}/lMasterUid{2}", cmdAct.action.ToString(), _orderInfo.tOrderBase.lCustomerUid, _orderInfo.tOrderBase.lMasterUid), "陪玩私信用户点击订单操作");

                        Logging.Impl.Info(string.Format(" 用户点击订单操作: {0},订单ID {1}", cmdAct.actionName, _orderInfo.tOrderBase.sId));
                    }
                    else
                    {
                        Logging.Impl.Info(string.Format(" 用户点击订单操作，但是订单号错误：{0} != {1}", eOrder.sId, _orderInfo.tOrderBase.sId));
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }

        /// <summary>
        /// Routes a click on the first button set to _cmdToAction with isEnableBtn true.
        /// </summary>
        public DelegateCommand EnableBtnCmd
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    _cmdToAction(o, true);
                });
            }
            
        }

        /// <summary>
        /// Routes a click on the second button set to _cmdToAction with isEnableBtn false.
        /// </summary>
        public DelegateCommand DisableBtnEnable
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    _cmdToAction(o, false);
                });
            }
        }
        
        /// <summary>
        /// Ignores its parameter. It triggers a refresh for the current partner, then asks the UI
        /// dispatcher to open the order detail view in its chat mode, passing the cached order as
        /// bytes.
        /// </summary>
        public DelegateCommand ToShowOrderDetailCmd
        {
            get
            {
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        // Runs asynchronously. The detail message below still serializes the
                        // _orderInfo already cached.
                        ACGetFirstRelationOrder(lCurrentUid, "", 0, false);
                        ReportProxy.WelritoEvent(string.Format("Click/JiaoYou/Order/ClickOrderDetail/IM/From{0}/To{1}", CenterInfo.Instance.UserId().lUid, lCurrentUid), "陪玩私信用户点击订单详情");
                        Logging.Impl.Info(string.Format("私信用户点击订单详情.lUid={0},lMTUid={1},订单={2}", CenterInfo.Instance.UserId().lUid, lCurrentUid, _orderInfo.tOrderBase.sId));

                        ToShowOrderDetail postMessage = new ToShowOrderDetail();
                        postMessage.hParent = Window.GetWindow(JiaoYouIMOrderImpl.CreateView());
                        // showImCase and bFromIMMessage tell the detail view that the request came
                        // from the chat panel.
                        postMessage.iShowState = ShowOrderDetailEnum.showImCase;
                        postMessage.bFromIMMessage = true;
                        postMessage.vOrderInfo = WupHelper.RespToBytes(_orderInfo).ToList();
                        UIDispatcher.Instance.PostMessage(postMessage);
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                    }
                });
            }
        }

        /// <summary>
        /// The view binds to this name, while the backing field is _userToolsTableList.
        /// updatePannel assigns it under lockobj on the UI thread.
        /// </summary>
        public ObservableCollection<UserSkillTable> userSkillTableList
        {
            get
            {
                return _userToolsTableList;
            }
            set
            {
                Set(ref _userToolsTableList, value);
            }
        }

        /// <summary>
        /// Assigned only from updatePannel's UI-thread callback, always as a one-element
        /// collection.
        /// </summary>
        public ObservableCollection<UserOrderInfo> userOrderInfo
        {
            get
            {
                return _userOrderInfo;
            }
            set
            {
                Set(ref _userOrderInfo, value);
            }
        }

        /// <summary>
        /// Written from the logout handler, from toChatSomeBody and from updatePannel. The first
        /// two force hide.
        /// </summary>
        public ShowPannelState iShowPannelState
        {
            get
            {
                return _iShowPannelState;
            }
            set
            {
                Set(ref _iShowPannelState, value);
            }
        }
        /// <summary>
        /// The field behind this property is read by _cmdToAction when it builds the action
        /// message.
        /// </summary>
        public Window pannelWnd
        {
            get
            {
                return _pannelWnd;
            }
            set
            {
                Set(ref _pannelWnd, value);
            }
        }
        /// <summary>
        /// Lazy builds the instance on the first read of Instance, and that construction also runs
        /// init.
        /// </summary>
        private static readonly Lazy<ImOrderVm> lazy = new Lazy<ImOrderVm>(() => new ImOrderVm());

        /// <summary>
        /// Guards the partner switch in toChatSomeBody and the publication of skills, order row and
        /// flags in updatePannel.
        /// </summary>
        private object lockobj = new object();

        public static ImOrderVm Instance { get { return lazy.Value; } }

        /// <summary>
        /// Stays false until the first toChatSomeBody. The push handler's condition delegate
        /// requires it, so pushes are processed only after the chat module has been entered.
        /// </summary>
        public bool bIsEntryModule = false;

        /// <summary>
        /// Flags that combine bitwise. For example, show_order | show_order_action is 3, and adding
        /// show_skill makes 7.
        /// </summary>
        [Flags]
        public enum ShowPannelState
        {
            hide = 0,
            show_order = 0x01,
            show_order_action = 0x02,
            show_skill = 0x04,
        }

        /// <summary>
        /// Runs init exactly once, as part of the lazy singleton construction.
        /// </summary>
        private ImOrderVm()
        {
            init();
        }

        /// <summary>
        /// Each call adds one more LoginStateChanged handler, and on logout the handler only hides
        /// the panel.
        /// </summary>
        public void init()
        {
            LoginService.Instance.LoginStateChanged += (obj) =>
            {
                try
                {
                    if (!obj.bLogined)
                    {
                        iShowPannelState = ShowPannelState.hide;
                    }
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                }
            };

            // Deserializes each order push into ACOrderInfo. It accepts the push only when the
            // order is between the current user and the current partner, in either customer or
            // master role.
            NetImpl.RegisterSignal((int)ZENTERIX.EServantFunID.eJiaoyou_User_Get_Order_Push, (data) =>
            {
                try
                {
                    ACOrderInfo respOrderInfo = WupHelper.ByteToResp<ACOrderInfo>(data.ToArray());
                    if (respOrderInfo != null)
                    {
                        if ((respOrderInfo.tCTInfo.lUid == CenterInfo.Instance.UserId().lUid && respOrderInfo.tMTInfo.lUid == lCurrentUid) ||
                           (respOrderInfo.tMTInfo.lUid == CenterInfo.Instance.UserId().lUid && respOrderInfo.tCTInfo.lUid == lCurrentUid))
                        {

                            Logging.Impl.Info(string.Format(" 推送，当前订单状态：{0}，iID={1},tCTInfo={2},tMTInfo={3},lMyUid={4}", respOrderInfo.tOrderBase.iStatus, respOrderInfo.tOrderBase.sId,
                                respOrderInfo.tOrderBase.lCustomerUid,
                                respOrderInfo.tOrderBase.lMasterUid,
                                CenterInfo.Instance.UserId().lUid));

                            // Refetches instead of using the pushed order. Passing isPush true
                            // stops ACGetFirstRelationOrder from falling back to the by-id lookup
                            // when no relation order is returned.
                            ACGetFirstRelationOrder(lCurrentUid, respOrderInfo.tOrderBase.sId, respOrderInfo.tOrderBase.iStatus, true);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                }
            }, () =>
            {
                // Condition delegate given to RegisterSignal. It combines the login flag with
                // bIsEntryModule.
                return CenterInfo.Instance.UserInfo.bLogined && bIsEntryModule;
            }
            );
        }

        /// <summary>
        /// Entry point when a chat with another user is opened. The order id and state it carries
        /// serve as a fallback when the server reports no relation order.
        /// </summary>
        public void toChatSomeBody(ImToChatSomeBody cmd)
        {
            try
            {
                Logging.Impl.Info(string.Format("私信某人，lUid={0},sOrderId={1},iOrderState={2},", cmd.lToChatUid, cmd.sOrderId, cmd.iOrderState));
                long newUid = 0;
                lock (lockobj)
                {
                    bIsEntryModule = true;
                    // Hides the panel unless this is an open-to-chat call for the partner already
                    // shown. Switching from partner A to partner B always hides it, while
                    // reopening A with bOpenToChat keeps the current panel until fresh data
                    // arrives.
                    if (!cmd.bOpenToChat || cmd.lToChatUid != lCurrentUid)
                    {
                        iShowPannelState = ShowPannelState.hide;
                    }
                    lCurrentUid = cmd.lToChatUid;
                    newUid = lCurrentUid;
                    // Clears the previous partner's skills and order, so the commands cannot post
                    // them for the new partner.
                    _vSkills = null;
                    _orderInfo = null;
                }
                // The request goes out after the lock, using the uid captured inside it.
                ACGetFirstRelationOrder(newUid, cmd.sOrderId, cmd.iOrderState, false);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }

        /// <summary>
        /// Maps a server order state and the user's role to visibility flags. For example, state 2
        /// gives the master show_order | show_order_action (3) and the customer show_order (1).
        /// </summary>
        private ShowPannelState _getShowPannelState(int iCurState, bool bIsMaster)
        {
            ShowPannelState s = ShowPannelState.hide;
            switch (iCurState)
            {
                // State 1 gives the customer show_order_action alone (value 2), without
                // show_order, and gives the master hide.
                case 1:
                    if (bIsMaster)
                    {
                        break;
                    }
                    s |= ShowPannelState.show_order_action;
                    break;
                case 2:
                    s = ShowPannelState.show_order;
                    if (bIsMaster)
                    {
                        s |= ShowPannelState.show_order_action;
                    }
                    break;
                // States 5, 8 and 16 follow the same rule as state 2: the order is shown to both
                // roles, and only the master also gets the action bit.
                case 5:
                    s = ShowPannelState.show_order;
                    if (bIsMaster)
                    {
                        s |= ShowPannelState.show_order_action;
                    }
                    break;
                // States 6 and 7 reverse that rule: only the customer gets the action bit.
                case 6:
                    s = ShowPannelState.show_order;
                    if (bIsMaster)
                    {
                        break;
                    }
                    s |= ShowPannelState.show_order_action;
                    break;
                case 7:
                    s = ShowPannelState.show_order;
                    if (bIsMaster)
                    {
                        break;
                    }
                    s |= ShowPannelState.show_order_action;
                    break;
                case 8:
                    s = ShowPannelState.show_order;
                    if (bIsMaster)
                    {
                        s |= ShowPannelState.show_order_action;
                    }
                    break;
                // States 9, 11 and 18 show the order without actions for either role.
                case 9:
                case 11:
                case 18:
                    s = ShowPannelState.show_order;
                    break;
                case 16:
                    s = ShowPannelState.show_order;
                    if (bIsMaster)
                    {
                        s |= ShowPannelState.show_order_action;
                    }
                    break;
                // These listed states hide the whole order part, so only show_skill can still be
                // added later.
                case 3:
                case 4:
                case 10:
                case 12:
                case 14:
                case 15:
                case 17:
                case 19:
                case 20:
                case 21:
                case 22:
                    break;

                // Any state code not listed here shows the order without actions.
                default:
                    s = ShowPannelState.show_order;
                    break;

            }
            return s;
        }


        /// <summary>
        /// Publishes an order and a skill list to the bindings. An order that is null, lacks
        /// tOrderBase or has status 0 counts as no order: _orderInfo is left unchanged, the blank
        /// row is still published, the flags start at hide, and the skills are shown anyway.
        /// </summary>
        private void updatePannel(ACOrderInfo tOrder, List<AccompanyMasterSkillDetail> vSkill)
        {
            try
            {
                ObservableCollection<UserOrderInfo> tempOrderInfo;

                ShowPannelState s = ShowPannelState.hide;

                UserOrderInfo v = new UserOrderInfo();
                if (tOrder != null && tOrder.tOrderBase != null && tOrder.tOrderBase.iStatus != 0)
                {
                    _orderInfo = tOrder;
                    v.iOrderCount = _orderInfo.tOrderBase.iNum;
                    v.iServiceTime = _orderInfo.tOrderBase.iServiceTime;

                    v.sSkillUnit = _orderInfo.tSkillInfo.tBase.sUnit;
                    v.sSkillIco = _orderInfo.tSkillInfo.tBase.sIcon;
                    v.sSkillName = _orderInfo.tSkillInfo.tBase.sName;

                    v.sId = _orderInfo.tOrderBase.sId;
                    v.sToast = _orderInfo.sToast;
                    v.lRemain = _orderInfo.tOrderBase.lRemain;
                    // The user counts as master when their uid equals the order's tMTInfo uid.
                    // This flag drives both the countdown text and the panel flags.
                    v.bIsMaster = CenterInfo.Instance.UserId().lUid == _orderInfo.tMTInfo.lUid;
                    v.iCurState = _orderInfo.tOrderBase.iStatus;

                    Logging.Impl.Info(string.Format("私信订单更新：sId={0},sSkillName={1},iCurState={2},lRemain={3},tMUid={4},tCUid={5},lUid={6}", v.sId, v.sSkillName,
                        v.iCurState, v.lRemain, _orderInfo.tMTInfo.lUid, _orderInfo.tCTInfo.lUid,
                        CenterInfo.Instance.UserId().lUid));

                    // A countdown line with the customer's refund reason is built only for the
                    // master in state 8, from the remaining seconds in lRemain.
                    if (v.bIsMaster)
                    {
                        if (v.iCurState == 8)
                        {
                            // For example, lRemain 5400 gives 1 hour 30 minutes, so hours and
                            // minutes are shown. lRemain 90000 gives 1 day 1 hour, so h is 25 and,
                            // with zero minutes, only hours are shown. lRemain 45 reaches the
                            // seconds text.
                            TimeSpan t = TimeSpan.FromSeconds(_orderInfo.tOrderBase.lRemain);
                            if (t.Hours > 0 || (t.Hours == 0 && t.Days > 0))
                            {
                                int h = t.Days * 24 + t.Hours;
                                if (t.Minutes > 0)
                                {
                                    v.sExtern = string.Format("对方发起退款申请，{0}小时{1}分未处理将视为同意申请.\r\n 理由:{2}", h, t.Minutes, _orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason);
                                }
                                else
                                {
                                    v.sExtern = string.Format("对方发起退款申请，{0}小时未处理将视为同意申请.\r\n 理由:{1}", h, _orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason);
                                }
                            }
                            else if (t.Minutes > 0)
                            {
                                v.sExtern = string.Format("对方发起退款申请，{0}分未处理将视为同意申请.\r\n理由:{1}", t.Minutes, _orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason);
                            }
                            else
                            {
                                v.sExtern = string.Format("对方发起退款申请，{0}秒未处理将视为同意申请.\r\n理由:{1}", t.Seconds, _orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason);
                            }

                        }
                    }
                    // Copies the order's history string into the row's previous-state field.
                    v.sPreState =
                   _orderInfo.tOrderBase.sHistory;
                    s = _getShowPannelState(v.iCurState, v.bIsMaster);
                }

                // The cached skills are replaced even when no order was accepted, so
                // ToPlacingOrderCmd always sees the latest list.
                lock (lockobj)
                {
                    _vSkills = vSkill;
                }

                tempOrderInfo = new ObservableCollection<UserOrderInfo>();
                tempOrderInfo.Add(v);

                // The bindable collections are created and assigned on the UI thread, while the
                // order row and base flags were computed on the calling thread.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    ObservableCollection<UserSkillTable> tempSkillTableList = new ObservableCollection<UserSkillTable>();
                    //技能信息
                    if (vSkill != null)
                    {
                        // Each skill detail becomes one row, taking uid, order count, price and
                        // level from tStat, and unit, icon, name and id from tBase.
                        foreach (AccompanyMasterSkillDetail i in vSkill)
                        {
                            UserSkillTable item = new UserSkillTable();
                            item.lUid = i.tStat.lMasterUid;
                            item.iOrderCount = i.tStat.iOrderCount;
                            item.iOrderPrice = i.tStat.iPrice;
                            item.sSkillUnit = i.tBase.sUnit;
                            item.sSkillIco = i.tBase.sIcon;
                            item.sSkillLevel = i.tStat.sLevel;
                            item.sSkillName = i.tBase.sName;
                            item.iId = i.tBase.iId;
                            tempSkillTableList.Add(item);
                        }
                    }
                    lock (lockobj)
                    {
                        userOrderInfo = tempOrderInfo;
                        userSkillTableList = tempSkillTableList;
                        // show_skill is added only when at least one row exists. For example, a
                        // master in state 2 with skills ends up with flags 7.
                        if (userSkillTableList.Count > 0)
                        {
                            s |= ShowPannelState.show_skill;
                        }
                        iShowPannelState = s;
                    }
                });
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }


        private void getMySendOrder(List<AccompanyMasterSkillDetail> vSkill, long lNextTm = 0)
        {
            try
            {
                ACGetOrderListReq req = new ACGetOrderListReq();
                req.tId = CenterInfo.Instance.UserId();
                req.iOrderType = 0;
                req.lBgnTime = lNextTm;
                TafReq tafReq = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetOrderList"),
                    ActOnCall = (packet, id, iRet, obj) =>
                    {
                        try
                        {
                            if (packet == null || iRet != 0)
                            {
                                Logging.Impl.Error(string.Format("没有首个订单，获取订单及技能请求失败. 返回为空,iRet ={0}", iRet));
                                return;
                            }
                            ACGetOrderListRsp rsp = WupHelper.PacketToResp<ACGetOrderListRsp>(packet);

                            bool findOne = false;
                            foreach (var v in rsp.tOrderList)
                            {
                                if (v.tOrderBase.iStatus == 1
                                    && v.tOrderBase.lMasterUid == lCurrentUid)
                                {
                                    updatePannel(v, vSkill);
                                    findOne = true;
                                    break;
                                }
                            }
                            if (!findOne && rsp.tOrderList.Count > 0)
                            {
                                getMySendOrder(vSkill, rsp.lNextGetTime);
                            }
                        }
                        catch (Exception e)
                        {
                            Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                    }
                };
                NetImpl.Req(tafReq);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }

        /// <summary>
        /// Fallback used when no relation order exists but the chat was opened with an order id in
        /// state 1. It fetches that single order by id and passes it to updatePannel together with
        /// the skills already received.
        /// </summary>
        private void notFirstRelationOrderAndGetBaseOrder(string baseOrdersID, List<AccompanyMasterSkillDetail> vSkill)
        {
            try
            {
                ACGetOrderDetailReq req = new ACGetOrderDetailReq();
                req.tId = CenterInfo.Instance.UserId();
                req.sId = baseOrdersID;
                // TempObj keeps the partner uid at request time. The callback compares it with
                // lCurrentUid to drop replies that arrive after the partner has changed.
                TafReq tafReq = new TafReq()
                {
                    TempObj = lCurrentUid,
                    Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetOrderDetail"),
                    ActOnCall = (packet, id, iRet, obj) =>
                    {
                        try
                        {
                            if (packet == null || iRet != 0)
                            {
                                Logging.Impl.Error(string.Format("没有首个订单，获取订单及技能请求失败. 返回为空,iRet ={0}", iRet));
                                return;
                            }
                            if ((long)obj != lCurrentUid)
                            {
                                Logging.Impl.Info(string.Format("获取订单及技能非当前私聊用户,backUid = {0},CurrentUid={1}", obj, lCurrentUid));
                                return;
                            }
                            ACGetOrderDetailRsp rsp = WupHelper.PacketToResp<ACGetOrderDetailRsp>(packet);
                            updatePannel(rsp.tOrder, vSkill);

                        }
                        catch (Exception e)
                        {
                            Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                    }
                };
                NetImpl.Req(tafReq);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }

        /// <summary>
        /// Asks the accompanyui service for the first relation order and the skills between the
        /// user and lUid. A reply is used only if it succeeds, the partner has not changed
        /// meanwhile, and it deserializes to a response.
        /// </summary>
        private void ACGetFirstRelationOrder(long lUid, string baseOrdersID, int baseOrderState, bool isPush)
        {
            try
            {
                ACGetFirstRelationOrderReq req = new ACGetFirstRelationOrderReq();
                req.tId = CenterInfo.Instance.UserId();
                TafReq tafReq = new TafReq();
                req.lUid2 = lUid;
                // The uid travels with the request as TempObj and comes back as obj, so the check
                // below tests the uid that was actually requested.
                tafReq.TempObj = lUid;
                tafReq.Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetFirstRelationOrder");
                tafReq.ActOnCall = (packet, id, iRet, obj) =>
                {
                    try
                    {
                        if (obj == null || packet == null || iRet != 0)
                        {
                            Logging.Impl.Error(string.Format("获取订单及技能请求失败. 返回为空,iRet ={0}", iRet));
                            return;
                        }
                        if ((long)obj != lCurrentUid)
                        {
                            Logging.Impl.Info(string.Format("获取订单及技能非当前私聊用户,backUid = {0},CurrentUid={1}", lUid, lCurrentUid));
                            return;
                        }
                        ACGetFirstRelationOrderRsp rsp = WupHelper.PacketToResp<ACGetFirstRelationOrderRsp>(packet);
                        if (rsp == null)
                        {
                            Logging.Impl.Info(string.Format("获取订单及技能非当前私聊用户,backUid = {0},CurrentUid={1}", lUid, lCurrentUid));
                            return;
                        }
                        try
                        {
                            Logging.Impl.Info(string.Format(" 拉取，当前订单状态：是否有订单 {0},订单状态={1}，iID={2},tCTInfo={3},tMTInfo={4},lMyUid={5}",
                                rsp.tOrder.tOrderBase.iStatus != 0,
                                rsp.tOrder.tOrderBase.iStatus, rsp.tOrder.tOrderBase.sId,
                                rsp.tOrder.tOrderBase.lCustomerUid,
                                rsp.tOrder.tOrderBase.lMasterUid,
                                CenterInfo.Instance.UserId().lUid));
                            // Status 0 means no relation order. Outside a push, a caller-supplied
                            // order id with state 1 is looked up by id instead. Calls from the
                            // commands pass an empty id, so they skip this lookup.
                            if (rsp.tOrder.tOrderBase.iStatus == 0)
                            {
                                if (!isPush)
                                {

                                    if (baseOrdersID.Length != 0 && baseOrderState == 1)
                                    {
                                        notFirstRelationOrderAndGetBaseOrder(baseOrdersID, rsp.vSkill);
                                        return;
                                    }

                                }

                                // With no fallback, the empty order is still passed on so the
                                // skills are published and the order part stays hidden.
                                updatePannel(rsp.tOrder, rsp.vSkill);
                            }
                            else
                            {
                                // A real relation order goes straight to updatePannel along with
                                // the skills from the same reply.
                                updatePannel(rsp.tOrder, rsp.vSkill);
                            }
                        }
                        catch (Exception e)
                        {
                            Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                        }
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
                    }
                };
                NetImpl.Req(tafReq);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }
    }
}
