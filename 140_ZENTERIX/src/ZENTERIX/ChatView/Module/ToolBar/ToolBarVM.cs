using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using System;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;
using ZENTERIX;
using Zenterix.ChatView.Model;

namespace Zenterix.ChatView.Module.ToolBar
{
    /// <summary>
    /// The chat's tool bar: the room it acts in, the viewer's own role there (liveui.getAuditorRole),
    /// and the room manager's requests (mute, report) that the user card and the manager windows send.
    /// </summary>
    public partial class ToolBarVM : BelvaTra.UI.ViewModelBase
    {
        private static readonly Lazy<ToolBarVM> lazy = new Lazy<ToolBarVM>(() => new ToolBarVM());
        public static ToolBarVM Instance => lazy.Value;

        public long _lRoomPid;
        public bool _bAnchor;

        /// <summary>
        /// The viewer's guild; 0 until known, and then the card asks no guild VIP state.
        /// </summary>
        public long GuildId;

        public UserRoomRoleInfo UserRoomRole { get; } = new UserRoomRoleInfo();

        private string _userForbidTipText = "";
        /// <summary>
        /// The notice that the viewer may not speak (UserForbidSpeakTips shows it; empty hides it).
        /// </summary>
        public string UserForbidTipText
        {
            get => _userForbidTipText;
            set => Set(nameof(UserForbidTipText), ref _userForbidTipText, value);
        }

        /// <summary>
        /// Raised once a mute request succeeded (the black-list window closes on it).
        /// </summary>
        public event Action MuteUserEvent;

        private ChatMsgBusImpl m_bus = new ChatMsgBusImpl();

        private ToolBarVM()
        {
            // Made with the chat panel (ChatEntry): a room entered before it comes from the chat.
            SetRoom(ViewModel.ChatViewVM.Instance.lRoomPId);
            m_bus.InvokeBusRecv = OnInvokeBusRecv;
            m_bus.RegiserMsg();
        }

        private void OnInvokeBusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                if (jce is BeginLiving beginLiving)
                {
                    SetBeginLiving(beginLiving);
                }
                else if (jce is BelvaTra.Login.LoginStateChangeNotcie)
                {
                    // A login after the room was entered asks the viewer's role again; a logout drops it.
                    SetRoom(_lRoomPid);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void SetBeginLiving(BeginLiving beginLiving)
        {
            SetRoom(beginLiving.bEnter ? beginLiving.lPid : 0L);
        }

        private void SetRoom(long lPid)
        {
            _lRoomPid = lPid;
            _bAnchor = _lRoomPid != 0 && FXService.Instance.bLogined && FXService.Instance.UserId().lUid == _lRoomPid;
            UserRoomRole.RoomMgrState.bIsRoomManager = _bAnchor;
            UserForbidTipText = "";
            // The other managers and the banned are known from the role the room gives the viewer.
            if (_lRoomPid != 0 && FXService.Instance.bLogined)
            {
                NetService.Instance.Req(MakeGetAuditorRoleReq(FXService.Instance.UserId(), _lRoomPid, OnGetAuditorRoleFinish));
            }
        }

        public static TafReq MakeGetAuditorRoleReq(UserId tId, long lPresenterUid, Action<TafRsp> onRsp)
        {
            var req = new GetAuditorRoleReq { tId = tId, lPresenterUid = lPresenterUid };
            return new TafReq { reqPack = WupHelper.MakeupPacket(req, "liveui", "getAuditorRole"), OnCallRsp = onRsp };
        }

        /// <summary>
        /// The answer to getAuditorRole comes in the shape of AuditorEnterLiveNotice.
        /// </summary>
        public void OnGetAuditorRoleFinish(TafRsp obj)
        {
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError("getAuditorRole failed");
                    return;
                }
                var rsp = WupHelper.PacketToResp<AuditorEnterLiveNotice>(obj.rspPack);
                if (rsp == null)
                {
                    return;
                }
                LogHelper.LogInfo($"getAuditorRole uid={rsp.lUid}, UserType={rsp.iUserType}");
                var eType = (EAuditorUserType)rsp.iUserType;
                UserRoomRole.RoomMgrState.bIsRoomManager = _bAnchor || eType == EAuditorUserType.EAU_Auditor || eType == EAuditorUserType.EAU_Super;
                if (eType == EAuditorUserType.EAU_Ban || eType == EAuditorUserType.EAU_NoSpeak)
                {
                    UserForbidTipText = rsp.bSendMessagePopUp ? rsp.sSendMessageTips : "你已被禁止发言！";
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public static TafReq MakeMuteRoomUserReq(UserId tId, long lPresenterUid, long ForbidUid, string Speak, int ForbidTime, EMutedAction action, int ReasonType, string Reason)
        {
            var req = new MuteRoomUserReq
            {
                tId = tId,
                lUid = ForbidUid,
                sText = Speak,
                lPresenterUid = lPresenterUid,
                iMutedTime = ForbidTime,
                iMutedAction = (int)action,
                iReasonType = ReasonType,
                sReason = Reason
            };
            return new TafReq { reqPack = WupHelper.MakeupPacket(req, "liveui", "muteRoomUser") };
        }

        /// <summary>
        /// Mutes (or black-lists, or bans the IP of) a user of this room for ForbidTime seconds.
        /// </summary>
        public void ReqMuteRoomUserAsync(long ForbidUid, string Speak, int ForbidTime, EMutedAction action, int ReasonType, string Reason)
        {
            try
            {
                var treq = MakeMuteRoomUserReq(FXService.Instance.UserId(), _lRoomPid, ForbidUid, Speak, ForbidTime, action, ReasonType, Reason);
                treq.OnCallRsp = obj =>
                {
                    try
                    {
                        if (obj.iSuccess != 0 || obj.rspPack == null)
                        {
                            LogHelper.LogError($"ReqMuteRoomUserAsync failed, uid={ForbidUid}");
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<MuteRoomUserRsp>(obj.rspPack);
                        LogHelper.LogInfo($"ReqMuteRoomUserAsync iRetCode={rsp?.iRetCode}, uid={ForbidUid}, msg={rsp?.sMsg}");
                        if (rsp != null && rsp.iRetCode == 0)
                        {
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() => MuteUserEvent?.Invoke());
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
                NetService.Instance.Req(treq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Reports a user's chat line to the room's managers.
        /// </summary>
        public void ReqAgainst(long lUid, string sNick, string sContent)
        {
            try
            {
                if (lUid <= 0)
                {
                    return;
                }
                var req = new ReportMessageReq
                {
                    tId = FXService.Instance.UserId(),
                    tScene = new RMessageScene { lPid = _lRoomPid },
                    tMessage = new RMessageBase { lSenderUid = lUid, sSenderNick = sNick, sContent = sContent }
                };
                var treq = new TafReq { reqPack = WupHelper.MakeupPacket(req, "mobileui", "reportMessage") };
                treq.OnCallRsp = obj =>
                {
                    try
                    {
                        var rsp = obj.iSuccess == 0 && obj.rspPack != null ? WupHelper.PacketToResp<ReportMessageRsp>(obj.rspPack) : null;
                        LogHelper.LogInfo($"ReqAgainst result={rsp?.iResult}, uid={lUid}");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
                NetService.Instance.Req(treq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
