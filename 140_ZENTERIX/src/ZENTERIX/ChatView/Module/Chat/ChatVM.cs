using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Wup;
using Wup.Jce;
using ZENTERIX;
using Zenterix.ChatView.Module.Chat.Model;

namespace Zenterix.ChatView.Module.Chat
{
    /// <summary>
    /// The room chat: the room's message notices (push 1400, and the notice of the user's own
    /// message) become the chat lines the view shows; SendMessage sends the user's line.
    /// </summary>
    public class ChatVM : BelvaTra.UI.ViewModelBase
    {
        private static readonly Lazy<ChatVM> lazy = new Lazy<ChatVM>(() => new ChatVM());
        public static ChatVM Instance => lazy.Value;

        public bool bRecvChat { get; set; } = true;
        public bool bEnterRoom { get; set; }
        public long lRoomPid { get; set; }
        public ObservableCollection<PublicMsg> vPublicMsg { get; } = new ObservableCollection<PublicMsg>();

        private ChatMsgBusImpl m_bus = new ChatMsgBusImpl();

        private ChatVM()
        {
            try
            {
                m_bus.InvokeBusRecv = OnInvokeBusRecv;
                m_bus.RegiserMsg();
                NetService.Instance.RegisterSignal(1400, OnCallMessageNotice, () => bRecvChat && bEnterRoom);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnInvokeBusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                if (jce is VelreNex.WelriVo.BeginLiving beginLiving)
                {
                    // A new room starts an empty chat.
                    if (beginLiving.lPid != lRoomPid || !beginLiving.bEnter)
                    {
                        BelvaTra.UI.Helper.InvokeOnUI(() => vPublicMsg.Clear());
                    }
                    bEnterRoom = beginLiving.bEnter;
                    lRoomPid = beginLiving.lPid;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnCallMessageNotice(List<byte> data)
        {
            try
            {
                MessageNotice notice = WupHelper.ByteToResp<MessageNotice>(data.ToArray());
                // The push carries every room's notices the connection joined; only this room's are shown.
                if (notice != null && notice.lPid == lRoomPid)
                {
                    AddMessageNotice(notice);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void AddMessageNotice(MessageNotice notice)
        {
            PublicMsg msg = ToPublicMsg(notice);
            if (msg != null)
            {
                BelvaTra.UI.Helper.InvokeOnUI(() => vPublicMsg.Add(msg));
            }
        }

        /// <summary>
        /// The chat line of a message notice: the sender and the text as sent.
        /// </summary>
        public static PublicMsg ToPublicMsg(MessageNotice notice)
        {
            if (notice?.tUserInfo == null || string.IsNullOrEmpty(notice.sContent))
            {
                return null;
            }
            ChatMsgItem item = new ChatMsgItem();
            item.Uid = notice.tUserInfo.lUid;
            item.YYImid = notice.tUserInfo.lImid;
            item.Nick = notice.tUserInfo.sNickName;
            item.msgLayout.sShowContent = notice.sContent;
            item.msgLayout.vContent.Add(new StructContent() { IsText = true, sContent = notice.sContent });
            return new PublicMsg() { eMsgType = PublicMsg.MsgType.Type_Message, objMsg = item };
        }

        /// <summary>
        /// The request that sends the user's line to the room (liveui.sendMessage).
        /// </summary>
        public static TafReq MakeSendMessageReq(UserId userId, long lPid, string sText, Action<TafRsp> onRsp)
        {
            SendMessageReq req = new SendMessageReq();
            req.tUserId = userId;
            req.lPid = lPid;
            req.sContent = sText;
            TafReq tafReq = new TafReq();
            tafReq.reqPack = WupHelper.MakeupPacket(req, "liveui", "sendMessage");
            tafReq.OnCallRsp = onRsp;
            tafReq.eReqMode = ReqMode.Normal;
            return tafReq;
        }

        public void SendMessage(string sText)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(sText) || !bEnterRoom)
                {
                    return;
                }
                NetService.Instance.Req(MakeSendMessageReq(FXService.Instance.UserId(true), lRoomPid, sText, OnSendMessageFinish));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnSendMessageFinish(TafRsp obj)
        {
            try
            {
                SendMessageRsp rsp = WupHelper.PacketToResp<SendMessageRsp>(obj.rspPack);
                if (rsp?.tNotice != null && string.IsNullOrEmpty(rsp.sToast))
                {
                    AddMessageNotice(rsp.tNotice);
                }
                else if (rsp != null)
                {
                    LogHelper.LogError(string.Format("sendMessage status:{0} toast:{1}", rsp.iStatus, rsp.sToast));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
