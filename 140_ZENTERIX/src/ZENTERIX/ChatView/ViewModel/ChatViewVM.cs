using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;
using ZENTERIX;
using Zenterix.ChatView.Module.Chat.Model;

namespace Zenterix.ChatView.ViewModel
{
    /// <summary>
    /// The room chat panel: the room it follows (bus message BeginLiving), the room's message
    /// notices (push 1400, and the notice of the user's own line) as the chat lines shown, and
    /// what the chat's modules hand on to the room page through the bus.
    /// </summary>
    public partial class ChatViewVM : BelvaTra.UI.ViewModelBase
    {
        private static readonly Lazy<ChatViewVM> lazy = new Lazy<ChatViewVM>(() => new ChatViewVM());
        public static ChatViewVM Instance => lazy.Value;

        public long lRoomPId { get; set; }
        public int iRoomId { get; set; }
        public int iRoomGameId { get; set; }

        public bool bRecvChat { get; set; } = true;
        public bool bEnterRoom { get; set; }
        public ObservableCollection<PublicMsg> vPublicMsg { get; } = new ObservableCollection<PublicMsg>();

        /// <summary>
        /// The DIY pets' resource packages (pet id to package md5) and where they are fetched.
        /// </summary>
        public Dictionary<long, string> dictPetResPackageMD5 { get; set; } = new Dictionary<long, string>();
        public string sDiyMountsBaseUrl { get; set; } = "";
        public string sDiyMountsUrlMd5 { get; set; } = "";

        /// <summary>
        /// The pre-roll ad's award, as the player hands it on (PreRollAwardUpdate).
        /// </summary>
        public AdAwardInfo AwardRsp { get; set; }

        /// <summary>
        /// The room's activity panel (ActivityView shows it).
        /// </summary>
        public Module.Activity.ActivityVM m_ActivityVM { get; }

        private ChatMsgBusImpl m_bus = new ChatMsgBusImpl();

        private ChatViewVM()
        {
            try
            {
                m_ActivityVM = new Module.Activity.ActivityVM() { ChatVM = this };
                m_bus.InvokeBusRecv = OnInvokeBusRecv;
                InitAdvertise();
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
                if (jce is BeginLiving beginLiving)
                {
                    SetBeginLiving(beginLiving);
                }
                else if (jce is EnterToLiveChat enterToLiveChat)
                {
                    m_ActivityVM.SetActivityBeginLiving(enterToLiveChat);
                    Module.UserInfo.UserInfoViewModel.Instance.SetUserInfoBeginLiving(enterToLiveChat);
                    SetEnterToLiveChat(enterToLiveChat);
                }
                else if (jce is SecDownloadRsp download)
                {
                    OnAdvDownloadRsp(download);
                }
                else if (jce is PetResPackage pet)
                {
                    dictPetResPackageMD5 = pet.dictPetIdMd5Map ?? new Dictionary<long, string>();
                    sDiyMountsBaseUrl = pet.sDiyPetBaseUrl;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The fans badge and the decoration centre follow the room entered. Their view models load
        /// WPF types: kept out of the bus handler, whose other messages need none.
        /// </summary>
        private void SetEnterToLiveChat(EnterToLiveChat enterToLiveChat)
        {
            Module.FansBadgeEx.ViewModel.FansBadgeVMEx.Instance.SetFansBadgeBeginLiving(enterToLiveChat);
            Module.ToolBar.DecoCenter.DecoCenterVM.Instance.SetDecoCenterBeginLiving(enterToLiveChat);
        }

        public void SetBeginLiving(BeginLiving beginLiving)
        {
            bool bNewRoom = beginLiving.lPid != lRoomPId || !beginLiving.bEnter;
            bEnterRoom = beginLiving.bEnter;
            // Outside a room the ids are zero, as the recharge and report calls read them.
            lRoomPId = beginLiving.bEnter ? beginLiving.lPid : 0L;
            iRoomId = beginLiving.bEnter ? beginLiving.iRoomId : 0;
            iRoomGameId = beginLiving.bEnter ? beginLiving.iGameId : 0;
            // A new room starts an empty chat.
            if (bNewRoom)
            {
                // The last room's banner is dropped (MediaTopBannerAdv.RefreshRoom).
                OnMeRefreshRoom?.Invoke();
                BelvaTra.UI.Helper.InvokeOnUI(() => vPublicMsg.Clear());
            }
        }

        /// <summary>
        /// What the room page and the player hand to the chat (PluginImpl.SetBusData).
        /// </summary>
        public void SetBusData(Dictionary<string, object> cfg)
        {
            if (cfg == null)
            {
                return;
            }
            if (cfg.TryGetValue(typeof(MessageNotice).ToString(), out object notice))
            {
                // The pages send their own copy of the struct: it is read again as this one.
                AddMessageNotice(WupHelper.JceToResp<MessageNotice>(notice as JceStruct));
            }
            if (cfg.TryGetValue("PreRollAwardUpdate", out object award))
            {
                // The player clears its award once claimed and hands on the null.
                AwardRsp = award == null ? null : WupHelper.JceToResp<AdAwardInfo>(award as JceStruct);
            }
        }

        private void OnCallMessageNotice(List<byte> data)
        {
            try
            {
                MessageNotice notice = WupHelper.ByteToResp<MessageNotice>(data.ToArray());
                // The push carries every room's notices the connection joined; only this room's are shown.
                if (notice != null && notice.lPid == lRoomPId)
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
                if (!FXService.Instance.bLogined)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }
                if (string.IsNullOrWhiteSpace(sText) || !bEnterRoom)
                {
                    return;
                }
                NetService.Instance.Req(MakeSendMessageReq(FXService.Instance.UserId(true), lRoomPId, sText, OnSendMessageFinish));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A refused line is told through the tool bar's tip above the input (UserForbidSpeakTips).
        /// </summary>
        public void OnSendMessageFinish(TafRsp obj)
        {
            try
            {
                SendMessageRsp rsp = WupHelper.PacketToResp<SendMessageRsp>(obj.rspPack);
                if (rsp == null)
                {
                    return;
                }
                if (rsp.iStatus == 905)
                {
                    Module.ToolBar.ToolBarVM.Instance.UserForbidTipText = "发言需要绑定手机哦~";
                }
                else if (!string.IsNullOrEmpty(rsp.sToast))
                {
                    Module.ToolBar.ToolBarVM.Instance.UserForbidTipText = rsp.sToast;
                }
                else if (rsp.tNotice != null)
                {
                    AddMessageNotice(rsp.tNotice);
                }
                LogHelper.LogInfo(string.Format("sendMessage status:{0}", rsp.iStatus));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The recharge page, opened by the room page (as its own recharge buttons post it).
        /// </summary>
        public void ShowRecharge(ShowRecharge msg)
        {
            m_bus.PostMsg(msg);
        }

        /// <summary>
        /// Goes to another anchor's room, through the main program's "live" action.
        /// </summary>
        public void SwitchRoom(long lPid, bool bSwitch)
        {
            if (!bSwitch || lPid <= 0)
            {
                return;
            }
            m_bus.PostMsg(new TelmeTo { sUrl = "zenterix://live?telmeto=live&liveuid=" + lPid, sSource = "Zenterix.ChatView" });
        }

        /// <summary>
        /// The keyword filter of the barrage, for the player's barrage.
        /// </summary>
        public void SendBulletFilterList(BulletFilterList filterList)
        {
            m_bus.PostMsg(filterList);
        }

        public void NotifyEmojiDict(Dictionary<string, string> dictEmoji)
        {
            m_bus.PostMsg(new EmojiTagDict { dictEmoji = dictEmoji });
        }

        public void NotifyMemeDict(MemeDictInfo info)
        {
            m_bus.PostMsg(info);
        }
    }
}
