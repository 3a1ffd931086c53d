using System;
using Wup;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdWin;
using NetImpl = Zenterix.MessageBus.NetImpl;

namespace Zenterix.JiaoYou.ViewModel
{
    /// <summary>
    /// The room transfer (接档) of the watch view model: the presenter offers the room to a seat user,
    /// the user takes it over (JiaoYouRoom's WatchVM holds the older versions).
    /// </summary>
    public partial class WatchVM
    {
        private object lockObj = new object();

        /// <summary>
        /// The nick of the presenter offering the room, named in the messages to the one who takes it.
        /// </summary>
        private string sShowMsgPresenterNick = "";

        /// <summary>
        /// Reports a step of a room transfer: iState 0 done, 1 confirm timed out, 2 cancelled, 6 failed;
        /// iSide 1 from the taker's side, 0 from the presenter's.
        /// </summary>
        public void TransRoomtRepor(int iState, long lPresenterUid, long lAcceptUid, int iSide)
        {
            Zenterix.JiaoYou.Module.ToolFun.ReportHelper.TransRoomtRepor(iState, lPresenterUid, lAcceptUid, iSide);
        }

        /// <summary>
        /// A null notice is ignored; the hand-off to AnchorVM runs under lockObj.
        /// </summary>
        private void PostTransferToAnchor(LiveMeetingSyncNotice pack)
        {
            if (pack == null)
            {
                return;
            }
            try
            {
                lock (lockObj)
                {
                    AnchorVM.Instance().TransPresenterNotice(pack);
                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
            }
        }

        /// <summary>
        /// This client's answer to a transfer: iAction 1 accepts, 2 declines; a server message is shown.
        /// </summary>
        private void TakeOverLiveMeetingRoom(bool bAccept)
        {
            try
            {
                TakeOverLiveMeetingRoomReq req = new TakeOverLiveMeetingRoomReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.iAction = bAccept ? 1 : 2;
                req.lSessionId = lShowMsgAcceptTransRoomSessionId;

                TafReq net = new TafReq();
                net.Pack = WupHelper.MakeupPacket<TakeOverLiveMeetingRoomReq>(req, "mfui", "takeoverLiveMeetingRoom");
                net.act = (UniPacket obj) =>
                {
                    TakeOverLiveMeetingRoomRsp rsp = WupHelper.PacketToResp<TakeOverLiveMeetingRoomRsp>(obj);
                    if (rsp != null && rsp.sMessage.Length > 0)
                    {
                        ShowMessageBoxTimeOut(rsp.sMessage);
                    }
                };
                NetImpl.Impl.NetRequest(net);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
            }
        }

        private void ShowMessageBoxTimeOut(string sMessage)
        {
            MessageBoxReqTimeOut msg = new MessageBoxReqTimeOut();
            msg.MsgText = sMessage;
            msg.CancelVisible = false;
            msg.iTimeOut = 5000;
            msg.bShowNewWnd = true;
            Impl.PostMessage(msg);
        }

        /// <summary>
        /// The presenter module did not answer within the request timeout: the user is told, the
        /// invitation declined if it was for this user, and the pending transfer cleared.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Impl.PostMessage(new TafLog("Channge room：Time out ,presenter module not answer. show not support!", false));
                _reqRspTimerOut.Stop();
                ShowMessageBoxTimeOut("开播版本过低，无法接受转让哦。");
                if (lNeedAcceptTransMeetingUid == loginProxy.LoginArgs.lUid)
                {
                    TakeOverLiveMeetingRoom(false);
                }
                lock (lockObj)
                {
                    tTransferLive = null;
                    lCurrentSessionId = 0;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks the presenter to confirm before offering (bAccept) or withdrawing the room to lUid.
        /// </summary>
        public void ToTransferLiveMeetingRoom(long lUid, string sNick, bool bAccept)
        {
            try
            {
                MessageBoxReq msgBoxReq = new MessageBoxReq();
                msgBoxReq.CancelVisible = true;
                msgBoxReq.MsgText = bAccept ? string.Format("确认将房间转让给{0}？", sNick) : string.Format("确认取消将房间转让给{0}？", sNick);
                msgBoxReq.act += delegate (object objCallback)
                {
                    if (objCallback != null && System.Convert.ToBoolean(objCallback.ToString()))
                    {
                        Impl.PostMessage(new TafLog(msgBoxReq.MsgText + "  YES", false));
                        ToTransferLiveMeetingRoomReq(lUid, sNick, bAccept);
                    }
                };
                Impl.PostMessage(msgBoxReq);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
            }
        }

        /// <summary>
        /// Starts (iAction 1) or cancels (2) the transfer in the anchor's session; a start waits 65 s
        /// for the taker (bIsTransRoomNow).
        /// </summary>
        public void ToTransferLiveMeetingRoomReq(long lUid, string sNick, bool bAccept)
        {
            try
            {
                TransferLiveMeetingRoomReq req = new TransferLiveMeetingRoomReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lToUid = lUid;
                req.lSessionId = AnchorVM.Instance().lSessionId;
                req.iAction = bAccept ? 1 : 2;
                Impl.PostMessage(new TafLog(string.Format("Trans room req:lUid={0},sNick={1},bAccept={2}", lUid, sNick, bAccept), false));

                TafReq net = new TafReq();
                net.Pack = WupHelper.MakeupPacket<TransferLiveMeetingRoomReq>(req, "mfui", "transferLiveMeetingRoom");
                net.act = (UniPacket obj) =>
                {
                    BeginMeetingRsp rsp = WupHelper.PacketToResp<BeginMeetingRsp>(obj);
                    if (rsp == null)
                    {
                        return;
                    }
                    if (rsp.sMessage.Length > 0)
                    {
                        ShowMessageBoxTimeOut(rsp.sMessage);
                    }
                    _toTransRoomActionTimer.Stop();
                    bIsTransRoomNow = bAccept;
                    if (bAccept)
                    {
                        _toTransRoomActionTimer.Start();
                    }
                };
                NetImpl.Impl.NetRequest(net);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
            }
        }

        /// <summary>
        /// The presenter module answered: the wait ends and the pending session is cleared.
        /// </summary>
        public void AcceptTransferMeetingRsp()
        {
            _reqRspTimerOut.Stop();
            lock (lockObj)
            {
                tTransferLive = null;
                lCurrentSessionId = 0;
            }
        }
    }
}
