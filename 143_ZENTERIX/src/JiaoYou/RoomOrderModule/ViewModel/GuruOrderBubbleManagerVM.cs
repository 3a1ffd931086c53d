/*
 * Turns server pushes about orders into desktop bubble windows. InitAction subscribes to the
 * network push event and decodes an ACOrderInfo for the order URI. It drops the order unless the
 * user is logged in, has the order pop-up setting on and is either party, then asks over the bus
 * whether a private-chat window is open. If none is open, _updateOrder either updates the tracked
 * GuruOrder with the same order id or, when checkNeedPopBubble allows it for the user's role and
 * status, tracks a new one and opens a bubble at the bottom right. _bubbleOrderList is added to
 * here and shrunk by the bubble's close callback, and showing, closing and replying each post a
 * report event.
 */
extern alias order;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYou.RoomOrderModule.Module;
using Zenterix.JiaoYou.RoomOrderModule.Viwer;
using Zenterix.MessageBus.CmdIM;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using static Zenterix.MessageBus.CommImpl;
using System;
using System.Collections.Generic;
using System.Windows;
using Wup.Jce;
using ZENTERIX;
using Zenterix.MessageBus.CmdReport;
using CmdWin = Zenterix.MessageBus.CmdWin;
using CmdReport = Zenterix.MessageBus.CmdReport;
using CmdIM = Zenterix.MessageBus.CmdIM;
using ACOrderInfo = order::ZENTERIX.ACOrderInfo;

namespace Zenterix.JiaoYou.RoomOrderModule.ViewModel
{

    /// <summary>
    /// Created eagerly by the static initializer, and instance() returns that single object.
    /// </summary>
    public class GuruOrderBubbleManagerVM
    {
        //声明单例对象
        private static GuruOrderBubbleManagerVM ins = new GuruOrderBubbleManagerVM();
        //单例方法
        public static GuruOrderBubbleManagerVM instance()
        {
            return ins;
        }

        /// <summary>
        /// One entry per bubble opened, matched by sOrderId with a linear search. Entries are
        /// removed when their bubble reports closing.
        /// </summary>
        private List<GuruOrder> _bubbleOrderList = new List<GuruOrder>();

        private GuruOrderBubbleManagerVM() { }

        //JceStruct包（入口）
        public void InitAction()
        {
     
            // Receives every push. The stream is built for each push, but only the order URI is
            // decoded.
            Zenterix.MessageBus.NetImpl.Impl.EventArgsPush += (s, e) =>
            {
                try
                {
                    //packet
                    JceInputStream Jis = new JceInputStream(e.vData.ToArray());

                    // Pushes with any other URI are ignored.
                    if (1060003 == e.lUri)//接收订单1060003 消息推送
                    {
                        //订单协议content.data:ACOrderInfo结构体
                        ACOrderInfo Pack = new ACOrderInfo();
                        Pack.ReadFrom(Jis);

                        // The logged-in user's id is compared below with both the master (MT) and
                        // customer (CT) uids.
                        long userid = Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.lUid;                     

                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("收到订单消息通知: lUid={0}, lMTUid={1}, lCTUid={2}, sOrderId={3}, iOrderState={4}",
                            userid, Pack.tMTInfo.lUid, Pack.tCTInfo.lUid, Pack.tOrderBase.sId, Pack.tOrderBase.iStatus)));

                        //登录校验
                        if (global::MsgBus.CenterInfo.Instance().bLogined == false)
                        {
                            // The push is still logged above before this check, so dropped orders
                            // remain traceable.
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("收到订单消息通知, 但用户未登录")));
                            return;
                        }

                        //配置校验
                        if(false==Zenterix.JiaoYouOrder.ViewModel.AccompanyOrderVM.Instance().bAcceptAccOrderWindow)
                        {
                            // The user's setting turns bubbles off entirely, including updates to
                            // bubbles already open.
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("收到订单消息通知, 但用户设置不接收弹窗")));
                            return;
                        }
                        

                        //判断是否属于自己的订单
                        if ((Pack.tMTInfo.lUid != userid) &&
                            (Pack.tCTInfo.lUid != userid))
                        {
                            // Orders where the user is neither party are dropped without a log
                            // line.
                            return;
                        }

                        //判断是否已打开私聊窗口，已打开不展现订单弹窗
                        //获取私信窗口打开状态
                        CmdWin.ImWndPropertyReq imPropertyReq = new CmdWin.ImWndPropertyReq();
                        // The decision waits for the chat-window reply. Pack is captured so that
                        // the callback still has the order.
                        imPropertyReq.act += (obj) =>
                        {
                            try {
                                CmdWin.ImWndPropertyRsp rsp = obj;
                                // A null reply counts as no open chat window, so the order goes on
                                // to _updateOrder.
                                if (null != rsp && rsp.IsOpen)
                                {
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("收到订单消息通知, 但用户已打开私信窗口，不弹出弹窗")));
                                    return;
                                }
                                //订单是否存在、更新、新增判断逻辑
                                _updateOrder(Pack);
                            }
                            catch (Exception e1)
                            {
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception ### ImWndPropertyReq #" + e1.Message.ToString())));
                            }
                        };
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(imPropertyReq);
                    }
                }
                catch (Exception e1)
                {
                    // Decode errors and other failures in the push handler are logged and
                    // swallowed.
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception ### EventArgsPush # _init #" + e1.Message.ToString())));
                }
            };
        }


        /// <summary>
        /// An order id that is already tracked is updated in place without the status filter. Only
        /// a new id passes checkNeedPopBubble before a bubble opens.
        /// </summary>
        void _updateOrder(ACOrderInfo pack)
        {
            long userid = Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.lUid;
            foreach (GuruOrder o in _bubbleOrderList)
            {
                if (pack.tOrderBase.sId == o.sOrderId)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("已存在订单弹窗:{0}, iOrderState={1}", pack.tOrderBase.sId, pack.tOrderBase.iStatus)));
                    o.UpdateData(pack, userid);
                    return;
                }
            }

            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("新增订单弹窗:{0}, iOrderState={1}", pack.tOrderBase.sId, pack.tOrderBase.iStatus)));

            if (checkNeedPopBubble(pack))
            {
                GuruOrder o = new GuruOrder(pack, userid);

                // The entry is added before the window is created on the UI thread, so a later
                // push for the same id takes the update path.
                _bubbleOrderList.Add(o);

                _sendReportInfo(o, "show/peiwan/orderPopup");

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    GuruOrderBubble wnd = new GuruOrderBubble(o);
                    wnd.WindowStartupLocation = WindowStartupLocation.Manual;
                    // Places the bubble 10 px inside the work area's bottom-right corner. For
                    // example, a bottom of 1040 and a height of 200 give Top = 830.
                    wnd.Top = SystemParameters.WorkArea.Bottom - wnd.Height - 10;
                    wnd.Left = SystemParameters.WorkArea.Right - wnd.Width - 10;
                    // Closing removes the entry through _onBubbleCloseAction, and replying opens a
                    // chat through _onReplyAction.
                    wnd.CloseWndAction = this._onBubbleCloseAction;
                    wnd.ReplyAction = this._onReplyAction;
                    wnd.ShowWnd();

                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("打开订单弹窗:{0}, iOrderState={1}", pack.tOrderBase.sId, pack.tOrderBase.iStatus)));
                });
            }
        }

        /// <summary>
        /// The master role is checked first, so a user who is both parties gets the master rules.
        /// For example, status 4 returns false for the master but true for the customer, while 14
        /// returns true for either.
        /// </summary>
        bool checkNeedPopBubble(ACOrderInfo pInfo)
        {
            bool bShowBubble = false;
            long userid = Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.lUid;
            if (pInfo.tMTInfo.lUid == userid)
            {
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
                        bShowBubble = true;
                        break;
                    default:
                        break;
                }
            }
            else if (pInfo.tCTInfo.lUid == userid)
            {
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
                        bShowBubble = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Neither party matches the current user: the case is logged as an error and false
                // is returned.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("GuruOrderBubbleMgr:Error lUid={0}, lMTUid={1}, lCTUid={2}, sOrderId={3}", userid, pInfo.tMTInfo.lUid, pInfo.tCTInfo.lUid, pInfo.tOrderBase.sId), true));
            }

            return bShowBubble;
        }

        /// <summary>
        /// Reports and removes the first entry with this id. An unknown id changes nothing.
        /// </summary>
        void _onBubbleCloseAction(string sOrderId)
        {
            int iRemoveIndex = -1;
            for (int i = 0; i < _bubbleOrderList.Count; i++)
            {
                if (_bubbleOrderList[i].sOrderId == sOrderId)
                {
                    iRemoveIndex = i;
                    _sendReportInfo(_bubbleOrderList[i], "close/peiwan/orderPopup");
                    break;
                }
            }
            if (iRemoveIndex != -1)
            {
                _bubbleOrderList.RemoveAt(iRemoveIndex);
            }
        }

        void _onReplyAction(GuruOrder o)
        {
            // The click is reported before the login check, so it is counted even when the user is
            // logged out.
            _sendReportInfo(o, "click/peiwan/reply");
            if (Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.bLogin == false)
            {
                CmdWin.MessageBoxReq MsgReq = new CmdWin.MessageBoxReq();
                MsgReq.MsgText = "你已退出登录，请登录查看";
                MsgReq.CancelVisible = false;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(MsgReq);
                return;
            }
            // Opens a private chat with the order's target user, using the nickname and avatar
            // stored on the GuruOrder.
            CmdIM.ChatToUser chatTouser = new CmdIM.ChatToUser();
            chatTouser.lUid = o.lTargetUid;
            chatTouser.sNick = o.sTargetNick;
            chatTouser.sAvatar = o.sAvatar;
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(chatTouser);
        }
        /// <summary>
        /// Builds the key as the event id followed by orderId, uid, status and time query pairs,
        /// e.g. "close/peiwan/orderPopup&amp;orderId=A1&amp;uid=5&amp;status=2&amp;time=...". The
        /// uid is lMTUid when bIsCustomer(lTargetUid) is true, and lCTUid otherwise.
        /// </summary>
        void _sendReportInfo(GuruOrder o, string eventid)
        {
            string key = eventid;
            key += string.Format("&orderId={0}", o.sOrderId);
            key += string.Format("&uid={0}", o.bIsCustomer(o.lTargetUid) ? o.lMTUid : o.lCTUid);
            key += string.Format("&status={0}", o.iOrderState);
            key += string.Format("&time={0}", o.sReceiveTime);
            CmdReport.ReportEvent r = new CmdReport.ReportEvent();
            r.sEventKey = key;
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(r);
        }

    }
}
