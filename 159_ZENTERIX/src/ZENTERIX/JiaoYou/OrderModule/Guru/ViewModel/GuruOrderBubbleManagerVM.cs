/*
 * Opens corner pop-up bubbles for order status notices and keeps one GuruOrder per open bubble.
 * init registers network handlers. An order status notice is decoded and then filtered by the
 * user's pop-up setting and by whether the current user is a party to the order. The window layer
 * is then asked whether the private-message window is open, and only when it is closed does
 * _updateOrder refresh an existing bubble or open a new one on the UI thread. The bubble's close
 * and reply callbacks remove the entry or open a chat, and each sends a report event.
 */
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.Report;
using Zenterix.JiaoYou.JiaoYouOrder.Module;
using Zenterix.JiaoYou.OrderModule.Guru.View;
using Zenterix.MsgBus;
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Windows;
using Wup;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    using ChatToUser = Zenterix.MessageBus.CmdIM.ChatToUser;
    using NetImpl = BelvaTra.Net.NetImpl;
    /// <summary>
    /// 订单弹窗ViewModel
    /// </summary>
    public class GuruOrderBubbleManagerVM
    {
        public static GuruOrderBubbleManagerVM Instance { get { return lazy.Value; } }
        /// <summary>
        /// Lazy creation gives one shared manager, and the private constructor blocks a second one,
        /// so _bubbleOrderList is the single record of open bubbles.
        /// </summary>
        private static readonly Lazy<GuruOrderBubbleManagerVM> lazy = new Lazy<GuruOrderBubbleManagerVM>(() => { return new GuruOrderBubbleManagerVM(); });

        /// <summary>
        /// 气泡弹窗生命周期内的订单data，每次弹窗开启会自动增加，关闭会自动删除
        /// 周期内只有一份对应气泡弹窗的订单data，牵扯到多订单刷新的问题
        /// </summary>
        List<GuruOrder> _bubbleOrderList = new List<GuruOrder>();

        private GuruOrderBubbleManagerVM() { }

        public void init()
        {
            // Handlers are registered only here, so no notice reaches the bubble logic before init
            // runs.
            InitAction();
        }

        /// <summary>
        /// 注册订单相关通知
        /// </summary>
        private void InitAction()
        {
            /// 订单状态变更通知
            NetImpl.RegisterSignal((uint)ZENTERIX.TafMtName.MT_orderui_Zenterix_ACOrderInfo, (List<byte> data) =>
            {
                // Decodes the raw payload; a null result drops the notice without logging.
                var pack = WupHelper.ByteToResp<ACOrderInfo>(data.ToArray());
                if (pack != null)
                {
                    var uid = CenterInfo.Instance.UserInfo.lCurUid;
                    Logging.Impl.Info($"收到订单消息通知: lUid={uid}, lMTUid={pack.tMTInfo.lUid}, lCTUid={pack.tCTInfo.lUid}, sOrderId={pack.tOrderBase.sId}, iOrderState={pack.tOrderBase.iStatus}");

                    // The accept-window setting is checked before the party filter, so with it off
                    // every decoded notice is logged and dropped here.
                    if (!AccompanyOrderVM.Instance.bAcceptAccOrderWindow)
                    {
                        Logging.Impl.Info($"收到订单消息通知, 但用户设置不接收弹窗");
                        return;
                    }

                    // Keeps only orders where the logged-in uid is the MT party or the CT party;
                    // other orders are ignored silently.
                    if (pack.tMTInfo.lUid != uid && pack.tCTInfo.lUid != uid)
                    {
                        return;
                    }

                    //开启拍单弹窗
                    ThDispatcher.Current.PostMessage(new Zenterix.MessageBus.CmdWin.ImWndPropertyReq()
                    {
                        act = (Zenterix.MessageBus.CmdWin.ImWndPropertyRsp obj) =>
                        {
                            // The reply arrives through this callback. A null reply skips the
                            // bubble, and an exception from _updateOrder is logged rather than
                            // rethrown.
                            var rsp = obj;
                            if (rsp != null)
                            {
                                try
                                {
                                    // An open private-message window suppresses the notice
                                    // entirely, so it neither updates an existing bubble nor opens
                                    // one.
                                    if (rsp.IsOpen)
                                    {
                                        Logging.Impl.Info($"收到订单消息通知, 但用户已打开私信窗口，不弹出弹窗");
                                        return;
                                    }
                                    _updateOrder(pack);
                                }
                                catch (Exception ex)
                                {
                                    Logging.Impl.Exception($" 异常：{ex.Message}");
                                }
                            }
                        }
                    });
                }
            }, () => { return CenterInfo.Instance.UserInfo.bLogined; });

            /// ac陪玩邀请
            NetImpl.RegisterSignal((uint)ZENTERIX.TafMtName.MT_orderui_Zenterix_ACOrderInvitationNotice, (List<byte> data) =>
            {
                // Invitation notices go straight to AccompanyOrderVM with their message type and
                // raw bytes; nothing is decoded here.
                AccompanyOrderVM.Instance.OnCallAccompanyOrderInvitationNotice((uint)ZENTERIX.TafMtName.MT_orderui_Zenterix_ACOrderInvitationNotice, data);
            }, () => { return CenterInfo.Instance.UserInfo.bLogined; });


            /// ac房间订单消息通知
            NetImpl.RegisterSignal((uint)ZENTERIX.TafMtName.MT_orderui_Zenterix_ACRoomOrderNotice, (List<byte> data) =>
            {
                // Room order notices are likewise handed over undecoded.
                AccompanyOrderVM.Instance.OnCallAccompanyRoomDispatchOrderNotice((uint)ZENTERIX.TafMtName.MT_orderui_Zenterix_ACRoomOrderNotice, data);
            }, () => { return CenterInfo.Instance.UserInfo.bLogined; });

            /// 订单状态变更通知
            NetImpl.RegisterSignal((uint)ZENTERIX.TafMtName.MT_orderui_Zenterix_ACOrderInfo, (List<byte> data) =>
            {
                // The order status message type is registered a second time here, passing the raw
                // bytes to GuruDetailVM.
                GuruDetailVM.Instance.OnCallAccompanyOrderStatusNotice((uint)ZENTERIX.TafMtName.MT_orderui_Zenterix_ACOrderInfo, data);
            }, () => { return CenterInfo.Instance.UserInfo.bLogined; });
        }

        /// 订单状态变更通知更新订单
        void _updateOrder(ACOrderInfo pack)
        {
            var uid = CenterInfo.Instance.UserInfo.lCurUid;

            //打开新订单弹窗
            foreach (var order in _bubbleOrderList)
            {
                // Orders are matched by sOrderId. A match refreshes that bubble's GuruOrder in
                // place and returns, so an open bubble is never duplicated and checkNeedPopBubble
                // is skipped for updates.
                if (pack.tOrderBase.sId == order.sOrderId)
                {
                    Logging.Impl.Info($"已存在订单弹窗:{pack.tOrderBase.sId}, iOrderState={pack.tOrderBase.iStatus}");
                    order.UpdateData(pack, uid);
                    return;
                }
            }

            Logging.Impl.Info($"新增订单弹窗:{pack.tOrderBase.sId}, iOrderState={pack.tOrderBase.iStatus}");

            if (!checkNeedPopBubble(pack))
                return;

            var w = new GuruOrder(pack, uid);
            // The entry is added before the window exists, so a notice for the same order that
            // arrives before the UI callback runs updates this GuruOrder instead of opening
            // another bubble.
            _bubbleOrderList.Add(w);

            _sendReportInfo(w, "show/peiwan/orderPopup");

            DispatcherHelper.InvokeOnUIAsync(delegate ()
            {
                var wnd = new GuruOrderBubble(w);
                wnd.WindowStartupLocation = WindowStartupLocation.Manual;
                // Places the bubble 10 units in from the bottom-right of the work area, which
                // excludes the taskbar. Example: a work area bottom of 1040 and a Height of 200
                // give a Top of 830. Height and Width must already be numbers here, because an
                // Auto (NaN) size would make the position NaN.
                wnd.Top = SystemParameters.WorkArea.Bottom - wnd.Height - 10;
                wnd.Left = SystemParameters.WorkArea.Right - wnd.Width - 10;
                // The close callback removes the entry from the list, after which a later notice
                // for this order can open a fresh bubble.
                wnd.CloseWndAction = this._onBubbleCloseAction;
                wnd.ReplyAction = _onReplyAction;
                wnd.ShowWnd();

                Logging.Impl.Info($"打开订单弹窗:{pack.tOrderBase.sId}, iOrderState={pack.tOrderBase.iStatus}");
            });
        }

        /// 需要弹窗的几种状态
        bool checkNeedPopBubble(ACOrderInfo pInfo)
        {
            var uid = CenterInfo.Instance.UserInfo.lCurUid;

            bool bPop = false;
            //打开订单弹窗
            if (pInfo.tMTInfo.lUid == uid)
            {
                // Any status not listed leaves bPop false, so the notice is logged as new but no
                // bubble opens. Example: status 1 pops for the MT party but not for the CT party.
                switch (pInfo.tOrderBase.iStatus)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 7:
                    case 8:
                    case 11:
                    case 12:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                        bPop = true;
                        break;
                }
            }
            else if (pInfo.tCTInfo.lUid == uid)
            {
                // Because this branch is an else-if, a uid that is both parties is judged only by
                // the MT list. Statuses 14, 15, 17 and 19 to 22 pop for either party, while 16
                // pops only for the MT party.
                switch (pInfo.tOrderBase.iStatus)
                {
                    case 4:
                    case 5:
                    case 6:
                    case 9:
                    case 10:
                    case 14:
                    case 15:
                    case 17:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                        bPop = true;
                        break;
                }
            }
            else
            {
                // Reached only when the uid read here matches neither party; the result stays
                // false.
                Logging.Impl.Error($"GuruOrderBubbleMgr:Error lUid={uid}, lMTUid={pInfo.tMTInfo.lUid}, lCTUid={pInfo.tCTInfo.lUid}, sOrderId={pInfo.tOrderBase.sId}");
            }

            return bPop;
        }

        void _onBubbleCloseAction(string sOrderId)
        {
            // Removes just the first entry with this id. An unknown id changes nothing and sends
            // no close report.
            var index = -1;
            for (int i = 0; i < _bubbleOrderList.Count; i++)
            {
                if (_bubbleOrderList[i].sOrderId == sOrderId)
                {
                    index = i;
                    _sendReportInfo(_bubbleOrderList[i], "close/peiwan/orderPopup");
                    break;
                }
            }
            if (index != -1)
            {
                _bubbleOrderList.RemoveAt(index);
            }
        }

        void _onReplyAction(GuruOrder o)
        {
            _sendReportInfo(o, "click/peiwan/reply");

            ///未登录则先登录
            if (!CenterInfo.Instance.UserInfo.bLogined)
            {
                LoginService.Instance.Login(null);
                return;
            }

            ///呼起私聊界面
            var chat = new ChatToUser()
            {
                lUid = o.lTargetUid,
                sNick = o.sTargetNick,
                sAvatar = o.sAvatar
            };
            // Posts a chat request to the UI dispatcher with the order's target uid, nick and
            // avatar.
            UIDispatcher.Instance.PostMessage(chat);

            Logging.Impl.Info($"订单弹窗跳转到私信用户 lUid={chat.lUid},sNick={chat.sNick},sAvatar={chat.sAvatar}");
        }

        void _sendReportInfo(GuruOrder o, string eventid)
        {
            // Builds an unescaped string of the form eventid&orderId=..&uid=..&status=..&time=.. .
            // The uid field is lMTUid when bIsCustomer is true for lTargetUid, and lCTUid
            // otherwise. Example: order A1 in status 3 with lMTUid 100 chosen gives
            // show/peiwan/orderPopup&orderId=A1&uid=100&status=3&time= followed by sReceiveTime.
            var report = $"{eventid}" + $"&orderId={o.sOrderId}" +
                $"&uid={(o.bIsCustomer(o.lTargetUid) ? o.lMTUid : o.lCTUid)}" + 
                $"&status={o.iOrderState}" +
                $"&time={o.sReceiveTime}";
            ReportProxy.WelritoEvent(report, "拍单弹窗事件");
        }

    }
}
