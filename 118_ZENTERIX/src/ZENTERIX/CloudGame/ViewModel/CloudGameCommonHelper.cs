extern alias teamplay;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Net;
using PeldaVo.Base;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using Wup;
using Zenterix.CloudGame.CustomTaf;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Utility;

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>
    /// Sends a cloud-game message to the room's members through the chat-room server. The
    /// payload is wrapped as the room's pushes arrive (088's PushService, GamePlayerProxy
    /// BusinessPush): a request of iUri 1020 holding an ObroNiaClientCommNotice of iType 2
    /// (AUDIO_ROOM_OP_CLOUD_GAME) holding an AudioRoomBaseNotice whose iUri is the message.
    /// </summary>
    internal static class CloudGameCommonHelper
    {
        internal static void Broadcast(ECloudGameBaseProtocol type, List<byte> data)
        {
            var req = new teamplay::CYLANIA.BrocastToChatRoomReq
            {
                iUri = 1020,
                sAppId = AppService.Instance.sAppId,
                tId = UserService.Instance.BizUserId(),
                vData = _wrap(type, data),
                sRoomId = RoomService.Instance.sRoomId
            };
            _send(WupHelper.MakeupPacket(req, "wupui", "brocastToChatRoom"), $"broadcast {type}");
        }

        internal static void Unicast(long uid, ECloudGameBaseProtocol type, List<byte> data)
        {
            var req = new teamplay::CYLANIA.UnicastToChatRoomMemberReq
            {
                iUri = 1020,
                sAppId = AppService.Instance.sAppId,
                tId = UserService.Instance.BizUserId(),
                vData = _wrap(type, data),
                lUid = uid,
                sRoomId = RoomService.Instance.sRoomId
            };
            _send(WupHelper.MakeupPacket(req, "wupui", "unicastToChatRoomMember"), $"unicast {type} to {uid}");
        }

        internal static List<byte> _wrap(ECloudGameBaseProtocol type, List<byte> data)
        {
            return new ZENTERIX.ObroNiaClientCommNotice
            {
                iType = (int)AudioRoomOpType.AUDIO_ROOM_OP_CLOUD_GAME,
                vData = new AudioRoomBaseNotice
                {
                    iUri = (int)type,
                    vData = data
                }.RespToBytes().ToList()
            }.RespToBytes().ToList();
        }

        private static void _send(UniPacket packet, string what)
        {
            NetService.Instance.Req(new TafReq
            {
                reqPack = packet,
                OnCallRsp = rsp => LogHelper.LogInfo($"{what} => {rsp.iSuccess}, {rsp.retCode}")
            });
        }
    }
}
