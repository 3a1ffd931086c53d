using System;
using System.Threading.Tasks;
using BelvaTra.Log;
using PeldaVo.MainFrame.Module.Lobby.Models;

namespace PeldaVo.MainFrame.Module.Lobby
{
    partial class LobbyLayoutVM
    {
        /// <summary>
        /// The lobby is shown again: its lists reload as on a RefreshLobby request.
        /// </summary>
        internal void LobbyLoaded()
        {
            OnBuscRecvMsg(new Base.Protocal.Business.RefreshLobby(), msgBusImpl_);
            EnterStartupRoom();
        }

        /// <summary>
        /// The room of the start argument (ModInterface.sStartupRoomId) is entered once, the way its
        /// button in the lists would enter it.
        /// </summary>
        internal async Task EnterStartupRoom()
        {
            try
            {
                var sRoomId = ModInterface.sStartupRoomId;
                if (string.IsNullOrEmpty(sRoomId))
                    return;
                ModInterface.sStartupRoomId = "";

                var rsp = await DataInfo.ReqApis.GetRoomInfo(new ZENTERIX.GetHYAudioChatRoomInfoReq
                {
                    tId = Base.User.UserService.Instance.UserId(),
                    sRoomId = sRoomId
                });
                var info = rsp?.tRoomInfo;
                if (info == null)
                {
                    LogUtils.Error("MainFrame", "LobbyLayoutVM: EnterStartupRoom failed, tRoomInfo == null, sRoomId=" + sRoomId);
                    return;
                }
                var item = new RoomEntryItem()
                {
                    sRoomId = sRoomId,
                    iRoomType = info.iRoomType,
                    sGameName = info.sGameName,
                    iSecretType = info.iSecretType,
                    iMaxMember = info.iMaxMember,
                    sRoomTitle = info.sName,
                    sNotice = info.sNotice
                };
                // The owner's stream (user type 1, as the kaihei pane reads it) names the owner.
                foreach (var stream in info.vUserStreamInfo ?? new System.Collections.Generic.List<ZENTERIX.HYAudioChatRoomUserStreamInfo>())
                {
                    if (stream.iUserType == 1)
                        item.lOwnerUid = stream.lUid;
                }
                EnterRoomCmd.Execute(item);
            }
            catch (Exception) { }
        }
    }
}
