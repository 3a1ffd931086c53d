/*
 * Drives the order-and-skill panel shown at the top of a private chat with one other user. It
 * fetches that user's current order and skills, turns them into bindable rows plus a flag set that
 * says which parts of the panel to show, and forwards button clicks as serialized commands on the
 * message bus. Control enters in three ways: through toChatSomeBody when a chat opens, through the
 * order-status push registered in init, and through the bound commands. Each path ends in
 * ACGetIMTopHeader, whose response callback feeds updatePannel, sometimes after a second lookup of
 * a base order. The singleton holds lCurrentUid, the cached order, the discount map and the skill
 * list as shared state, and each network callback drops its response if the chat partner has
 * changed since the request was sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using ZENROLIX.ViewModel;
using Wup.Jce;
using VelreNex.DraroRia;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using Wup;
using ZENTERIX;
using ModuleJiaoyouInterface;

namespace ZENROLIX.JiaoyouOrder.ViewModel
{
    /// <summary>
    /// Singleton view model behind the chat-top order panel; bindings read its collections and
    /// iShowPannelState, while its commands post Jce-encoded requests through
    /// IMService.Instance.MsgBus.
    /// </summary>
    class ImOrderVm : ViewModelBase
    {
        /// <summary>
        /// Places a new order for the skill row passed as the command parameter.
        /// </summary>
        public DelegateCommand ToPlacingOrderCmd
        {
            get
            {
                // A fresh DelegateCommand is built on every get, so the command holds no state
                // between clicks.
                return new DelegateCommand(o =>
                {
                    try
                    {
                        // Returns early, doing nothing, when the anchor-living check reports true
                        // with its message box.
                        if (IMVM.Instance.CheckAndShowMsgBoxIfAnchorLiving(false)) return;

                        // The parameter is expected to be a UserSkillTable row from
                        // userSkillTableList; any other type, or null, is silently ignored.
                        var model = o as UserSkillTable;
                        if (model != null)
                        {
                            IMService.Instance.Reporter?.ReportEvent($"Click/JiaoYou/Order/PlacingOrder/IM/From{IMService.Instance.lUid}/To{model.lUid}", "私信下单");

                            LogHelper.LogInfo($"IMEx.JiaoyouOrder 私信下单.lUid={IMService.Instance.lUid},lMTUid={model.lUid},技能={model.iId}/{model.sSkillName}");
                            // The target master uid and skill id come from the clicked row, while
                            // the two type fields are fixed constants for this entry point.
                            PlacingOrder cmd = new PlacingOrder();
                            cmd.lMTUid = model.lUid;
                            cmd.iSrcType = 1;
                            cmd.iSkillId = model.iId;
                            cmd.iPlacingOrderType = 2;
                            // The window handle is taken from the window that hosts the view
                            // returned by CreateView, not from pannelWnd.
                            cmd.Wnd = UIHelper.WindowToLong(Window.GetWindow(JiaoYouIMOrderImpl.CreateView()));
                            // The request is serialized to Jce bytes and posted under the name
                            // given by cmd.ToString(), the same pattern every command in this
                            // class uses.
                            JceOutputStream _os = new JceOutputStream();
                            cmd.WriteTo(_os);
                            IMService.Instance.MsgBus?.PostMsg(cmd.ToString(), _os.toByteArray());
                        }
                    }
                    catch (Exception ex)
                    {

                        LogHelper.LogError($"MEx.JiaoyouOrder 异常:{ex.ToString()}");
                    }
                });
            }
        }
        /// <summary>
        /// Opens the detail view for the order currently cached in _orderInfo.
        /// </summary>
        public DelegateCommand ToShowOrderDetailCmd
        {
            get
            {
                return new DelegateCommand(o =>
                {
                    try
                    {
                        if (IMVM.Instance.CheckAndShowMsgBoxIfAnchorLiving(false)) return;

                        // This refresh is asynchronous, and its response updates _orderInfo only
                        // later, so the command below carries the order cached by an earlier
                        // response.
                        ACGetIMTopHeader(lCurrentUid, "", 0, false);
                        IMService.Instance.Reporter?.ReportEvent($"Click/JiaoYou/Order/ClickOrderDetail/IM/From{IMService.Instance.lUid}/To{lCurrentUid}", "陪玩私信用户点击订单详情");

                        // Requires _orderInfo to be non-null; if no order has been loaded, the
                        // dereference throws, the catch below logs it and nothing is posted.
                        LogHelper.LogInfo($"IMEx.JiaoyouOrder 私信用户点击订单详情.lUid={IMService.Instance.lUid},lMTUid={lCurrentUid},订单={_orderInfo.tOrderBase.sId}");
                        ToShowOrderDetail cmd = new ToShowOrderDetail();
                        cmd.lWnd = UIHelper.WindowToLong(Window.GetWindow(JiaoYouIMOrderImpl.CreateView()));
                        cmd.iShowState = 1;
                        cmd.bFromIMMessage = true;
                        // The whole cached ACOrderInfo is re-encoded to bytes and embedded in the
                        // command.
                        cmd.vOrderInfo = WupHelper.RespToBytes<ACOrderInfo>(_orderInfo).ToArray();
                        JceOutputStream _os = new JceOutputStream();
                        cmd.WriteTo(_os);
                        IMService.Instance.MsgBus?.PostMsg(cmd.ToString(), _os.toByteArray());
                    }
                    catch (Exception ex)
                    {

                        LogHelper.LogError($"IMEx.JiaoyouOrder 异常:{ex.ToString()}");
                    }
                });
            }
        }

        /// <summary>
        /// Shared handler for the panel's two order buttons. o must be an object[] of exactly {int
        /// state, bool flag, UserOrderInfo row}, and isEnableBtn tells which button was pressed.
        /// </summary>
        private void _cmdToAction(object o, bool isEnableBtn)
        {
            try
            {
                if (IMVM.Instance.CheckAndShowMsgBoxIfAnchorLiving(false)) return;

                // A parameter that is not an object[] makes this cast throw; the outer catch logs
                // the error and nothing is sent.
                object[] v = (object[])o;
                if (v.Length != 3) return;
                // The pattern checks reject any array whose element types differ, so the casts
                // below cannot fail.
                if (v[0] is int && v[1] is bool && v[2] is UserOrderInfo)
                {
                    var iTypeForm = (int)v[0];
                    var isTrue = (bool)v[1];
                    var orderInfo = v[2] as UserOrderInfo;
                    if (orderInfo == null) return;

                    // The ownership check runs against the cached _orderInfo, not the row passed
                    // in: the local user must be its customer or its master, or the click is
                    // logged and dropped.
                    if (_orderInfo.tOrderBase.lCustomerUid != IMService.Instance.lUid && _orderInfo.tOrderBase.lMasterUid != IMService.Instance.lUid)
                    {
                        LogHelper.LogInfo($"IMEx.JiaoyouOrder 用户点击订单操作,错误订单，不是当前用户订单: 订单ID {_orderInfo.tOrderBase.sId}，lCustomerUid={_orderInfo.tOrderBase.lCustomerUid},lMasterUid={_orderInfo.tOrderBase.lMasterUid},lMyUid={IMService.Instance.lUid}");
                        return;
                    }

                    // The clicked row must describe the same order id as the cache; a mismatch
                    // means the panel and the cache disagree, so only a log line is written.
                    if (orderInfo.sId == _orderInfo.tOrderBase.sId)
                    {
                        // Starts a refresh of the panel in parallel with the action so the shown
                        // state can catch up after the action.
                        ACGetIMTopHeader(lCurrentUid, "", 0, false);
                        CommandToOrderAction cmd = new CommandToOrderAction();
                        // The action code is chosen from three inputs: button, flag and state. For
                        // example, state 6 gives 5 with enable and true, 12 with enable and false,
                        // and 9 with disable and false. Disable with true has no branch for state
                        // 6, so no code is assigned and the command goes out without an action set
                        // here.
                        if (isEnableBtn)
                        {
                            if (isTrue)
                            {
                                if (iTypeForm == 2)
                                {
                                    cmd.action = 4;
                                    cmd.actionName = "确认订单";
                                }
                                else if (iTypeForm == 5 || iTypeForm == 6 || iTypeForm == 16)
                                {
                                    cmd.action = 5;
                                    cmd.actionName = "立即服务";
                                }
                                else if (iTypeForm == 8)
                                {
                                    cmd.action = 6;
                                    cmd.actionName = "同意退款";
                                }
                            }
                            else
                            {
                                if (iTypeForm == 1)
                                {
                                    cmd.action = 11;
                                    cmd.actionName = "前往支付";
                                }
                                else if (iTypeForm == 6)
                                {
                                    cmd.action = 12;
                                    cmd.actionName = "同意服务";
                                }
                                else if (iTypeForm == 7 || iTypeForm == 8 || iTypeForm == 9 || iTypeForm == 11)
                                {
                                    cmd.action = 13;
                                    cmd.actionName = "完成订单";
                                }
                            }
                        }
                        else
                        {
                            if (isTrue)
                            {
                                if (iTypeForm == 2)
                                {
                                    cmd.action = 1;
                                    cmd.actionName = "拒绝订单";
                                }
                                else if (iTypeForm == 8)
                                {
                                    cmd.action = 2;
                                    cmd.actionName = "拒绝退款";
                                }
                                else if (iTypeForm == 11)
                                {
                                    cmd.action = 3;
                                    cmd.actionName = "提交举证";
                                }
                            }
                            else
                            {
                                if (iTypeForm == 2)
                                {
                                    cmd.action = 7;
                                    cmd.actionName = "取消订单";
                                }
                                else if (iTypeForm == 5 || iTypeForm == 7)
                                {
                                    cmd.action = 8;
                                    cmd.actionName = "申请退款";
                                }
                                else if (iTypeForm == 6)
                                {
                                    cmd.action = 9;
                                    cmd.actionName = "拒绝服务";
                                }
                                else if (iTypeForm == 9)
                                {
                                    cmd.action = 10;
                                    cmd.actionName = "申诉";
                                }
                            }
                        }
                        // Unlike the other two commands, this one reports the handle of pannelWnd,
                        // which must be set from outside before the click.
                        cmd.lWnd = UIHelper.WindowToLong(this.pannelWnd);
                        // The full cached order is sent with the action so the receiver does not
                        // need to refetch it.
                        cmd.vOrderInfo = WupHelper.RespToBytes<ACOrderInfo>(_orderInfo).ToArray();
                        JceOutputStream _os = new JceOutputStream();
                        cmd.WriteTo(_os);
                        IMService.Instance.MsgBus?.PostMsg(cmd.ToString(), _os.toByteArray());
                        // The event path embeds the numeric action code and both party uids of the
                        // cached order.
                        IMService.Instance.Reporter?.ReportEvent($"Click/JiaoYou/Order/ClickOrderCommand/IM/{cmd.action.ToString()}/lCustomerUid{_orderInfo.tOrderBase.lCustomerUid}/lMasterUid{_orderInfo.tOrderBase.lMasterUid}", "陪玩私信用户点击订单操作");
                        LogHelper.LogInfo("IMEx.JiaoyouOrder 用户点击订单操作: " + cmd.actionName + $",订单ID {_orderInfo.tOrderBase.sId}");
                    }
                    else
                    {
                        LogHelper.LogInfo("IMEx.JiaoyouOrder 用户点击订单操作，但是订单号错误：" + orderInfo.sId + " != " + _orderInfo.tOrderBase.sId);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("IMEx.JiaoyouOrder 异常:" + ex.ToString());
            }
        }
        /// <summary>
        /// Bound to the first button; routes through _cmdToAction with isEnableBtn set to true.
        /// </summary>
        public DelegateCommand EnableBtnCmd
        {
            get
            {
                return new DelegateCommand(o =>
                {
                    this._cmdToAction(o, true);
                });
            }
        }
        /// <summary>
        /// Bound to the second button; routes through _cmdToAction with isEnableBtn set to false.
        /// </summary>
        public DelegateCommand DisableBtnEnable
        {
            get
            {
                return new DelegateCommand(o =>
                {
                    this._cmdToAction(o, false);
                });
            }
        }

        /// <summary>
        /// Backing list for userSkillTableList; updatePannel replaces the whole instance rather
        /// than editing items.
        /// </summary>
        private ObservableCollection<UserSkillTable> _userToolsTableList = new ObservableCollection<UserSkillTable>();
        /// <summary>
        /// Holds at most one row, the current order, and stays null until the first updatePannel
        /// call.
        /// </summary>
        private ObservableCollection<UserOrderInfo> _userOrderInfo;
        private ShowPannelState _iShowPannelState;
        /// <summary>
        /// Window whose handle is sent with order actions from _cmdToAction.
        /// </summary>
        private Window _pannelWnd;
        /// <summary>
        /// Guards the switch of lCurrentUid and the clearing or storing of the cached skills in
        /// toChatSomeBody and updatePannel.
        /// </summary>
        private object lockobj = new object();

        /// <summary>
        /// Flag values combine: show_order together with show_order_action gives 3, and adding
        /// show_skill gives 7. Zero hides the whole panel.
        /// </summary>
        [Flags]
        public enum ShowPannelState
        {
            hide = 0,
            show_order = 1,
            show_order_action = 2,
            show_skill = 4,
        }

        /// <summary>
        /// Lazy creates the instance once, on first read of Instance.
        /// </summary>
        private static readonly Lazy<ImOrderVm> lazy = new Lazy<ImOrderVm>(() => new ImOrderVm());
        private ImOrderVm()
        {
            // Because init runs in the private constructor, the login and push handlers are
            // registered exactly once per process.
            init();
        }
        public static ImOrderVm Instance { get { return lazy.Value; } }

        /// <summary>
        /// Setters go through Set with the property name, so a replaced collection is raised as one
        /// change notification.
        /// </summary>
        public ObservableCollection<UserSkillTable> userSkillTableList
        {
            get { return _userToolsTableList; }
            set { Set(nameof(userSkillTableList), ref _userToolsTableList, value); }
        }
        public ObservableCollection<UserOrderInfo> userOrderInfo
        {
            get { return _userOrderInfo; }
            set { Set(nameof(userOrderInfo), ref _userOrderInfo, value); }
        }
        public ShowPannelState iShowPannelState
        {
            get { return _iShowPannelState; }
            set { Set(nameof(iShowPannelState), ref _iShowPannelState, value); }
        }
        public Window pannelWnd
        {
            get { return _pannelWnd; }
            set { Set(nameof(pannelWnd), ref _pannelWnd, value); }
        }


        /// <summary>
        /// Uid of the chat partner. It is written in toChatSomeBody and read by every response
        /// callback to discard answers for a previous partner.
        /// </summary>
        private long lCurrentUid;
        /// <summary>
        /// Discount entries keyed by skill id; replaced wholesale by each ACGetIMTopHeader response
        /// and read by updatePannel when it builds skill rows.
        /// </summary>
        Dictionary<int, ACDiscountAvailableList> _mapDiscount = new Dictionary<int, ACDiscountAvailableList>();
        /// <summary>
        /// Skills from the last applied response; reset to null when the chat partner changes.
        /// </summary>
        List<AccompanyMasterSkillDetail> _vSkills = null;
        /// <summary>
        /// The order last applied by updatePannel. Only orders with a non-zero status are stored,
        /// and the commands depend on it.
        /// </summary>
        ACOrderInfo _orderInfo = null;

        /// <summary>
        /// Set to true by toChatSomeBody and never cleared in this class; until then the push
        /// signal below is ignored.
        /// </summary>
        public bool bIsEntryModule = false;
        /// <summary>
        /// Wires two event sources. A logout hides the panel, and the order-status push refreshes
        /// it. The push handler runs only while the predicate passed as the last argument holds,
        /// meaning logged in and a chat opened at least once.
        /// </summary>
        public void init()
        {
            //监听用户登录登出
            IMService.Instance.OnLogin += (bLogined) =>
            {
                // Only a logout is handled; a login leaves the panel as it is until a chat is
                // opened.
                if (!bLogined)
                {
                    iShowPannelState = ShowPannelState.hide;
                }
            };

            // 监听订单状态变化推送
            IMService.Instance.Net?.RegisterSignal(1060003, data =>
            {
                try
                {
                    // The pushed payload is a full ACOrderInfo; if decoding yields null the push
                    // is ignored.
                    var orderInfo = WupHelper.ByteToResp<ACOrderInfo>(data.ToArray());
                    if (orderInfo != null)
                    {
                        // No refresh is made while the open session is the customer-service
                        // account compared below.
                        var imVm = IMVM.Instance;
                        
                        // 陪玩小号service不用触发订单拉取
                        if (imVm.curMsgSession.lId == imVm.lPeiWanCustomerServiceUid)
                        {
                            return;
                        }

                        // Both party infos are needed to match the order against this chat, so a
                        // push missing either one is dropped.
                        if (orderInfo.tCTInfo == null || orderInfo.tMTInfo == null)
                        {
                            return;
                        }

                        // The push is applied only when the order is between the local user and
                        // the current partner, in either role; pushes for other chats are ignored.
                        if ((orderInfo.tCTInfo.lUid == IMService.Instance.lUid && orderInfo.tMTInfo.lUid == lCurrentUid)
                            || (orderInfo.tMTInfo.lUid == IMService.Instance.lUid && orderInfo.tCTInfo.lUid == lCurrentUid))
                        {
                            LogHelper.LogInfo($"IMEx.JiaoyouOrder 推送，当前订单状态：{orderInfo.tOrderBase.iStatus}，iID={orderInfo.tOrderBase.sId},tCTInfo={orderInfo.tOrderBase.lCustomerUid},tMTInfo={orderInfo.tOrderBase.lMasterUid},lMyUid={IMService.Instance.lUid}");
                            // isPush true keeps the refresh from falling back to a base-order
                            // lookup. The pushed order itself is not applied; the panel is
                            // refetched from the server.
                            ACGetIMTopHeader(lCurrentUid, orderInfo.tOrderBase.sId, orderInfo.tOrderBase.iStatus, true);
                        }
                    }
                }
                catch (Exception ex)
                {

                    LogHelper.LogError($"IMEx.JiaoyouOrder 异常:{ex.ToString()}");
                }
            }, () => IMService.Instance.bLogined && bIsEntryModule);
        }
        /// <summary>
        /// Called when a private chat opens or switches. It resets the cached order state for the
        /// new partner and then requests the panel data.
        /// </summary>
        public void toChatSomeBody(ImToChatSomeBody cmd)
        {
            try
            {
                LogHelper.LogInfo($"IMEx.JiaoyouOrder 私信某人，lUid={cmd.lToChatUid},sOrderId={cmd.sOrderId},iOrderState={cmd.iOrderState},");
                long lMyUid = 0;
                lock (lockobj)
                {
                    // The lock makes the flag, uid switch and cache reset visible as one step to
                    // updatePannel, which stores skills under the same lock.
                    bIsEntryModule = true;

                    // 没有开启私聊通知时就隐藏
                    if (!cmd.bOpenToChat || cmd.lToChatUid != lCurrentUid)
                    {
                        // The panel stays visible only when the command asks for it and the
                        // partner is unchanged; otherwise it is hidden until the new response
                        // arrives.
                        iShowPannelState = ShowPannelState.hide;
                    }

                    lCurrentUid = cmd.lToChatUid;
                    // The uid is copied while the lock is held so the request below uses the value
                    // set here even if another call changes lCurrentUid meanwhile.
                    lMyUid = lCurrentUid;
                    _vSkills = null;
                    _orderInfo = null;
                }

                // Passes the order id and state from the opening command so the response can fall
                // back to that base order when no other order exists.
                ACGetIMTopHeader(lMyUid, cmd.sOrderId, cmd.iOrderState, false);
            }
            catch (Exception ex)
            {

                LogHelper.LogError($"IMEx.JiaoyouOrder 异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Maps an order status code and the local user's role to panel flags. Status 6 gives
        /// show_order for the master and show_order plus show_order_action for the customer. Status
        /// 1 gives show_order_action only to the customer, with no show_order.
        /// </summary>
        private ShowPannelState _getShowPannelState(int iCurState, bool bIsMaster)
        {
            ShowPannelState iState = ShowPannelState.hide;
            switch (iCurState)
            {
                // Codes with an empty block, such as 3, 4 and 10, leave iState at hide, so no
                // order part is shown for them.
                case 1:
                    {
                        if (bIsMaster)
                        {

                        }
                        else
                        {
                            iState |= (ShowPannelState.show_order_action);
                        }
                    }
                    break;
                case 2: // 待服务-未开服
                    {
                        iState |= (ShowPannelState.show_order);
                        if (bIsMaster)
                        {
                            iState |= (ShowPannelState.show_order_action);
                        }
                    }
                    break;
                case 3:// 进行中
                    {

                    }
                    break;
                case 5: // 待服务
                    {
                        iState |= (ShowPannelState.show_order);
                        if (bIsMaster)
                        {
                            iState |= (ShowPannelState.show_order_action);
                        }
                    }
                    break;
                // This is the one status with two customer actions in _cmdToAction, both available
                // when show_order_action is set.
                case 6:// 服务中、-服务中
                    {
                        iState |= (ShowPannelState.show_order);
                        if (!bIsMaster)
                        {
                            iState |= (ShowPannelState.show_order_action);
                        }
                    }
                    break;
                case 7: // 服务中-申请退款
                    {
                        iState |= (ShowPannelState.show_order);
                        if (bIsMaster)
                        {

                        }
                        else
                        {
                            iState |= (ShowPannelState.show_order_action);
                        }
                    }
                    break;
                case 8: // 服务中-退款中
                    {
                        iState |= (ShowPannelState.show_order);
                        if (bIsMaster)
                        {
                            iState |= (ShowPannelState.show_order_action);
                        }
                    }
                    break;
                case 9: // 服务中-申诉中
                    {
                        iState |= (ShowPannelState.show_order);
                    }
                    break;

                case 11: // 服务中-待举证
                    {
                        iState |= (ShowPannelState.show_order);
                    }
                    break;
                case 15: // 服务中-保障服务中
                    {

                    }
                    break;
                case 4: // 服务中-已拒绝
                    {

                    }
                    break;
                case 10:// 服务中-已申诉
                    {

                    }
                    break;
                case 12:// (PC)服务中-已超时-发布
                    {

                    }
                    break;
                case 14:// '服务中-已退款' status (PC)服务中-已超时
                    {

                    }
                    break;
                case 16: // 服务中-申请退款-被拒
                    {
                        iState |= (ShowPannelState.show_order);
                        if (bIsMaster)
                        {
                            iState |= (ShowPannelState.show_order_action);
                        }
                    }
                    break;
                case 17: // (PC)服务中-申请退款-被拒-到时-已服务
                    {
                    }
                    break;
                case 18: // 服务中-超时继续
                    {
                        iState |= (ShowPannelState.show_order);
                    }
                    break;

                case 19: // 服务中-进行中
                    {

                    }
                    break;
                case 20: // 已关闭
                    {

                    }
                    break;


                case 21: //仲裁中
                    {

                    }
                    break;

                case 22: //系统自动退款中 
                    {
                        // This break ends the switch itself, so code 22 returns hide just like the
                        // empty cases.
                        break;
                    }

                // Codes not listed, for example 13, show the order with no actions. Code 0 never
                // arrives here because updatePannel only calls this for non-zero statuses.
                default:
                    iState = ShowPannelState.show_order;
                    break;
            }
            return iState;
        }
        /// <summary>
        /// Builds the bindable panel state from one response. It caches the order, fills a single
        /// order row, turns the skills into rows with any discount from _mapDiscount, and sets
        /// iShowPannelState last.
        /// </summary>
        private void updatePannel(ACOrderInfo tOrder, List<AccompanyMasterSkillDetail> vSkill)
        {
            try
            {

                ShowPannelState Istate = ShowPannelState.hide;

                // A row is created even when there is no order, so userOrderInfo always holds
                // exactly one item after this call, with default values in the no-order case.
                UserOrderInfo orderInfo = new UserOrderInfo();
                // Status 0 means no active order: the previous _orderInfo is left in place and the
                // state stays hide unless skills exist.
                if (tOrder != null && tOrder.tOrderBase != null && tOrder.tOrderBase.iStatus != 0)
                {
                    _orderInfo = tOrder;
                    orderInfo.iOrderCount = _orderInfo.tOrderBase.iNum;
                    orderInfo.lCeateTime = _orderInfo.tOrderBase.lCreateTime;
                    orderInfo.sSkillUnit = _orderInfo.tSkillInfo.tBase.sUnit;
                    orderInfo.sSkillIco = _orderInfo.tSkillInfo.tBase.sIcon;
                    orderInfo.sSkillName = _orderInfo.tSkillInfo.tBase.sName;
                    orderInfo.sId = _orderInfo.tOrderBase.sId;
                    orderInfo.sToast = _orderInfo.sToast;
                    orderInfo.lRemain = _orderInfo.tOrderBase.lRemain;

                    // The local user is the master when their uid equals the master-side uid of
                    // the order; otherwise they are treated as the customer.
                    orderInfo.bIsMaster = IMService.Instance.lUid == _orderInfo.tMTInfo.lUid;
                    orderInfo.iCurState = _orderInfo.tOrderBase.iStatus;
                    LogHelper.LogInfo($"IMEx.JiaoyouOrder 私信订单更新：sId={orderInfo.sId},sSkillName={orderInfo.sSkillName},iCurState={orderInfo.iCurState},lRemain={orderInfo.lRemain},tMUid={_orderInfo.tMTInfo.lUid},tCUid={_orderInfo.tCTInfo.lUid},lUid={IMService.Instance.lUid}");
                    // Only a master looking at status 8 gets the countdown text, built from
                    // lRemain seconds and the customer's refund reason.
                    if (orderInfo.bIsMaster && orderInfo.iCurState == 8)
                    {
                        // lRemain is read as seconds. For example, 90061 becomes 1 day, 1 hour, 1
                        // minute and 1 second.
                        var ts = TimeSpan.FromSeconds(_orderInfo.tOrderBase.lRemain);
                        // True whenever either the hour part or the day part is positive, so 86400
                        // seconds, which is 1 day and 0 hours, takes the hours branch.
                        if (ts.Hours > 0 || (ts.Hours == 0 && ts.Days > 0))

                        {
                            // Days are folded into hours: 90061 seconds gives 1*24+1 = 25 hours
                            // with 1 minute, and 86400 gives 24 hours with no minute part. Below
                            // one hour, 125 seconds shows 2 minutes and 59 seconds shows seconds.
                            var hr = ts.Days * 24 + ts.Hours;
                            if (ts.Minutes > 0)
                            {
                                orderInfo.sExtern = $"对方发起退款申请，{hr}小时{ts.Minutes}分未处理将视为同意申请.\r\n 理由:{_orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason}";

                            }
                            else
                            {
                                orderInfo.sExtern = $"对方发起退款申请，{hr}小时未处理将视为同意申请.\r\n 理由:{_orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason}";

                            }
                        }
                        else if (ts.Minutes > 0)
                        {
                            orderInfo.sExtern = $"对方发起退款申请，{ts.Minutes}分未处理将视为同意申请.\r\n理由:{_orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason}";
                        }
                        else
                        {
                            orderInfo.sExtern = $"对方发起退款申请，{ts.Seconds}秒未处理将视为同意申请.\r\n理由:{_orderInfo.tComplainInfo.tCustomerCInfo.sRefundReason}";
                        }
                    }
                    orderInfo.sPreState = _orderInfo.tOrderBase.sHistory;

                    // Panel flags come from the status mapping only when an order exists;
                    // otherwise Istate stays hide here.
                    Istate = _getShowPannelState(orderInfo.iCurState, orderInfo.bIsMaster);
                }

                // Skills are stored under the lock shared with toChatSomeBody, which resets them
                // when the partner changes.
                lock (lockobj)
                {
                    _vSkills = vSkill;
                }

                // New collections are built and then swapped in whole, giving one change
                // notification per property instead of one per item.
                ObservableCollection<UserOrderInfo> sop = new ObservableCollection<UserOrderInfo>();
                sop.Add(orderInfo);

                ObservableCollection<UserSkillTable> skillList = new ObservableCollection<UserSkillTable>();
                if (vSkill != null)
                {
                    foreach (var item in vSkill)
                    {
                        UserSkillTable oneModle = new UserSkillTable();
                        oneModle.lUid = item.tStat.lMasterUid;
                        oneModle.iOrderCount = item.tStat.iOrderCount;
                        oneModle.iOrderPrice = item.tStat.iPrice;

                        oneModle.sSkillUnit = item.tBase.sUnit;
                        oneModle.sSkillIco = item.tBase.sIcon;
                        oneModle.sSkillLevel = item.tStat.sLevel;
                        oneModle.sSkillName = item.tBase.sName;
                        oneModle.iId = item.tBase.iId;

                        //折扣
                        if (oneModle.iId > 0 && _mapDiscount.ContainsKey(oneModle.iId))
                        {

                            // A discount applies only when its entry has a positive type. Any such
                            // type replaces the price and unit, and the label depends on the type.
                            ACDiscountAvailableList discount = _mapDiscount[oneModle.iId];
                            if (discount.tDiscount != null && discount.tDiscount.iType > 0)
                            {
                                oneModle.iDisCountPrice = discount.tDiscount.iDiscountPrice;
                                oneModle.sSkillUnit = discount.tDiscount.sUnit;

                                if (discount.tDiscount.iType == 1)
                                {
                                    // Integer division drops the last digit: an iDiscount of 85
                                    // becomes 8 and 80 becomes 8.
                                    int iDiscount = discount.tDiscount.iDiscount / 10;
                                    oneModle.sCountInfoText = $"{iDiscount}折";
                                }
                                else if (discount.tDiscount.iType == 2)
                                {
                                    oneModle.sCountInfoText = "首单";

                                }
                            }
                        }


                        skillList.Add(oneModle);
                    }
                }
                // The order row and the skill rows are assigned before the flags, so a binding
                // that reacts to the flags finds the lists already filled.
                userOrderInfo = sop;
                userSkillTableList = skillList;

                // show_skill is added whenever any skill row exists, even when there is no order.
                if (userSkillTableList.Count > 0)
                {
                    Istate |= ShowPannelState.show_skill;
                }

                // This assignment is the single point where the computed visibility reaches the
                // view.
                iShowPannelState = Istate;
            }
            catch (Exception ex)
            {
                // Only the message is logged here, unlike the other handlers, which log the full
                // exception text.
                LogHelper.LogError("IMEx.JiaoyouOrder 异常:" + ex.Message);
            }
        }
        /// <summary>
        /// Fallback used when the partner has no order: fetches the base order named by the opening
        /// command and shows it with the skills from the earlier response.
        /// </summary>
        private void notFirstRelationOrderAndGetBaseOrder(string baseOrdersID, List<AccompanyMasterSkillDetail> vSkill)
        {
            try
            {
                ACGetOrderDetailReq cmd = new ACGetOrderDetailReq();
                cmd.tId = IMService.Instance.userId;
                cmd.sId = baseOrdersID;
                byte[] reqBuffer = WupHelper.MakeupPacket(cmd, "accompanyui", "acGetOrderDetail").Encode();
                // The request context carries lCurrentUid as it is at send time, so the callback
                // can tell whether the partner changed while the request was in flight.
                IMService.Instance.Net.TafReq(reqBuffer, lCurrentUid, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        if (iSuccess != 0)
                        {
                            LogHelper.LogError($"IMEx.JiaoyouOrder 没有首个订单，获取订单及技能请求失败. 返回为空,iRet ={retCode}");
                            return;
                        }
                        // Responses for a previous partner are dropped to stop them overwriting
                        // the panel of the chat now open.
                        if ((long)reqContext != lCurrentUid)
                        {
                            LogHelper.LogInfo($"IMEx.JiaoyouOrder 获取订单及技能非当前私聊用户,backUid = {(long)reqContext},CurrentUid={lCurrentUid}");
                            return;
                        }
                        UniPacket _up = new UniPacket();
                        _up.Decode(rspPack, 0);

                        var rsp = WupHelper.PacketToResp<ACGetOrderDetailRsp>(_up);

                        // The skills passed in come from the first response, so this one response
                        // leaves the skill list the same while it supplies the order.
                        updatePannel(rsp.tOrder, vSkill);
                    }
                    catch (Exception ex)
                    {

                        LogHelper.LogError("IMEx.JiaoyouOrder 异常:" + ex.ToString());
                    }
                }, 3);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("IMEx.JiaoyouOrder 异常:" + ex.ToString());
            }
        }
        /// <summary>
        /// Same flow as ACGetIMTopHeader against the accompanyui service, but it leaves
        /// _mapDiscount unchanged, so skill rows keep the discounts from the last header response.
        /// </summary>
        private void ACGetFirstRelationOrder(long lUid, string baseOrdersId, int baseOrderState, bool isPush)
        {
            try
            {
                ACGetFirstRelationOrderReq cmd = new ACGetFirstRelationOrderReq();
                cmd.tId = IMService.Instance.userId;
                cmd.lUid2 = lUid;
                byte[] reqBuffer = WupHelper.MakeupPacket(cmd, "accompanyui", "acGetFirstRelationOrder").Encode();
                // The uid passed in, not lCurrentUid, becomes the request context checked in the
                // callback.
                IMService.Instance.Net.TafReq(reqBuffer, lUid, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        if (iSuccess != 0)
                        {
                            LogHelper.LogError($"IMEx.JiaoyouOrder 获取订单及技能请求失败. 返回为空,iRet ={retCode}");
                            return;
                        }
                        if ((long)reqContext != lCurrentUid)
                        {
                            LogHelper.LogInfo($"IMEx.JiaoyouOrder 获取订单及技能非当前私聊用户,backUid = {(long)reqContext},CurrentUid={lCurrentUid}");
                            return;
                        }
                        UniPacket _up = new UniPacket();
                        _up.Decode(rspPack, 0);

                        var rsp = WupHelper.PacketToResp<ACGetFirstRelationOrderRsp>(_up);
                        if (rsp == null)
                        {
                            LogHelper.LogInfo($"IMEx.JiaoyouOrder 获取订单及技能非当前私聊用户,backUid = {(long)reqContext},CurrentUid={lCurrentUid}");
                            return;
                        }
                        LogHelper.LogInfo($"IMEx.JiaoyouOrder 拉取，当前订单状态：是否有订单 {rsp.tOrder.tOrderBase.iStatus != 0},订单状态={rsp.tOrder.tOrderBase.iStatus}，iID={rsp.tOrder.tOrderBase.sId},tCTInfo={rsp.tOrder.tOrderBase.lCustomerUid},tMTInfo={rsp.tOrder.tOrderBase.lMasterUid},lMyUid={IMService.Instance.lUid}");
                        // Status 0 on the fetched order means none exists; then, for a non-push
                        // call with a base order id and base state 1, the base order is fetched
                        // instead of clearing the panel.
                        if (rsp.tOrder.tOrderBase.iStatus == 0)
                        {
                            if (isPush == false)
                            {
                                if (baseOrdersId.Length > 0 && baseOrderState == 1) // 没有门票单
                                {
                                    notFirstRelationOrderAndGetBaseOrder(baseOrdersId, rsp.vSkill);
                                    return;
                                }
                            }

                        }

                        // Applied for any fetched order, and also for no order when the fallback
                        // conditions fail.
                        updatePannel(rsp.tOrder, rsp.vSkill);
                    }
                    catch (Exception ex)
                    {

                        LogHelper.LogError("IMEx.JiaoyouOrder 异常:" + ex.ToString());
                    }
                }, 3);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("IMEx.JiaoyouOrder 异常:" + ex.ToString());
            }
        }
        /// <summary>
        /// Main entry for refreshing the panel. It requests the top header for lUid and, in its
        /// callback, stores discounts and either applies the order and skills or falls back to the
        /// base-order lookup.
        /// </summary>
        public void ACGetIMTopHeader(long lUid, string baseOrdersId, int baseOrderState, bool isPush)
        {
            try
            {
                ACGetIMTopHeaderReq cmd = new ACGetIMTopHeaderReq();
                cmd.tId = IMService.Instance.userId;
                cmd.lUid = lUid;
                byte[] reqBuffer = WupHelper.MakeupPacket(cmd, "pitaya_ui", "getACIMTopHeader").Encode();
                // The request carries lUid as its context, so a refresh started for one partner is
                // discarded if the chat has moved on when it returns.
                IMService.Instance.Net.TafReq(reqBuffer, lUid, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        if (iSuccess != 0)
                        {
                            LogHelper.LogError($"IMEx.JiaoyouOrder 顶部技能卡. 返回为空,iRet ={retCode}");
                            return;
                        }
                        // The stale check runs before any state is touched, so a late answer does
                        // not even replace the discount map.
                        if ((long)reqContext != lCurrentUid)
                        {
                            LogHelper.LogInfo($"IMEx.JiaoyouOrder 获取订单及技能非当前私聊用户,backUid = {(long)reqContext},CurrentUid={lCurrentUid}");
                            return;
                        }
                        UniPacket _up = new UniPacket();
                        _up.Decode(rspPack, 0);

                        var rsp = WupHelper.PacketToResp<ACGetIMTopHeaderRsp>(_up);
                        if (rsp == null)
                        {
                            LogHelper.LogInfo($"IMEx.JiaoyouOrder 获取订单及技能非当前私聊用户,backUid = {(long)reqContext},CurrentUid={lCurrentUid}");
                            return;
                        }
                        LogHelper.LogInfo($"IMEx.JiaoyouOrder 拉取，当前订单状态：是否有订单 {rsp.tOrder.tOrderBase.iStatus != 0},订单状态={rsp.tOrder.tOrderBase.iStatus}，iID={rsp.tOrder.tOrderBase.sId},tCTInfo={rsp.tOrder.tOrderBase.lCustomerUid},tMTInfo={rsp.tOrder.tOrderBase.lMasterUid},lMyUid={IMService.Instance.lUid}");
                        // Discounts are stored before the fallback decision, so the base-order
                        // path later builds its skill rows with these discounts.
                        _mapDiscount = rsp.mDiscount;

                        // An empty string passed as baseOrdersId, as the command-triggered
                        // refreshes do, has length 0 and never takes the fallback.
                        if (rsp.tOrder.tOrderBase.iStatus == 0)
                        {
                            if (isPush == false)
                            {
                                // Base state 1 together with a non-empty id is the only case that
                                // triggers the base-order lookup.
                                if (baseOrdersId.Length > 0 && baseOrderState == 1) // 没有门票单
                                {
                                    notFirstRelationOrderAndGetBaseOrder(baseOrdersId, rsp.vSkill);
                                    return;
                                }
                            }

                        }

                        // Reached for any existing order, for pushes, and for the no-order case
                        // without a usable base order.
                        updatePannel(rsp.tOrder, rsp.vSkill);
                    }
                    catch (Exception ex)
                    {

                        LogHelper.LogError("IMEx.JiaoyouOrder 异常:" + ex.ToString());
                    }
                }, 3);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("IMEx.JiaoyouOrder 异常:" + ex.ToString());
            }
        }
    }
    /// <summary>
    /// One bindable order row for the panel, filled by updatePannel; each setter raises a change
    /// through Set.
    /// </summary>
    public class UserOrderInfo : ViewModelBase
    {
        private string _sSkillName = "";
        /// <summary>
        /// This default unit remains when updatePannel builds the row with no order, since the unit
        /// is only assigned when an order exists.
        /// </summary>
        private string _sSkillUnit = "局";
        private string _sSkillIco = "";
        private bool _bIsMaster = false;
        private long _iOrderCount;
        private long _lCeateTime;
        private int _iCurState;
        private string _sPreState = "";
        private string _sId = "";
        private string _sToast = "";
        private string _sExtern = "";
        /// <summary>
        /// Remaining time in seconds; updatePannel passes it to TimeSpan.FromSeconds for the refund
        /// countdown text.
        /// </summary>
        private long _lRemain;
        public bool bIsMaster
        {
            get { return _bIsMaster; }
            set { Set(nameof(bIsMaster), ref _bIsMaster, value); }
        }
        public string sSkillName
        {
            get { return _sSkillName; }
            set { Set(nameof(sSkillName), ref _sSkillName, value); }
        }
        public string sSkillUnit
        {
            get { return _sSkillUnit; }
            set { Set(nameof(sSkillUnit), ref _sSkillUnit, value); }
        }
        public string sSkillIco
        {
            get { return _sSkillIco; }
            set { Set(nameof(sSkillIco), ref _sSkillIco, value); }
        }
        public long iOrderCount
        {
            get { return _iOrderCount; }
            set { Set(nameof(iOrderCount), ref _iOrderCount, value); }
        }
        public long lCeateTime
        {
            get { return _lCeateTime; }
            set { Set(nameof(lCeateTime), ref _lCeateTime, value); }
        }
        public int iCurState
        {
            get { return _iCurState; }
            set { Set("iCurState ", ref _iCurState, value); }
        }
        public string sPreState
        {
            get { return _sPreState; }
            set { Set("iPreState ", ref _sPreState, value); }
        }
        public string sId
        {
            get { return _sId; }
            set { Set("sId ", ref _sId, value); }
        }
        public string sToast
        {
            get { return _sToast; }
            set { Set(nameof(sToast), ref _sToast, value); }
        }
        public string sExtern
        {
            get { return _sExtern; }
            set { Set(nameof(sExtern), ref _sExtern, value); }
        }
        public long lRemain
        {
            get { return _lRemain; }
            set { Set(nameof(lRemain), ref _lRemain, value); }
        }
    }
}
