using BelvaTra.Log;
using BelvaTra.Net;
using System.Threading.Tasks;
using Wup;
using Wup.Jce;

namespace NORVETOR.KaiheiComponent
{
    /// <summary>
    /// The room's requests, sent as the lobby's are: one retry on a transport failure, null on any failure.
    /// </summary>
    internal class ReqApis
    {
        public static Task<ZENTERIX.GetCreateHYAudioChatRoomInfoRsp> GetKaiHeiRoomGameList(ZENTERIX.GetCreateHYAudioChatRoomInfoReq req)
        {
            return Send<ZENTERIX.GetCreateHYAudioChatRoomInfoReq, ZENTERIX.GetCreateHYAudioChatRoomInfoRsp>(req, "maui", "getCreateHYAudioChatRoomInfo", false);
        }

        /// <summary>
        /// The answer is read even when the server refuses the edit, so the caller can show its sMessage.
        /// </summary>
        public static Task<CYLANIA.EditChatRoomRsp> EditRoom(CYLANIA.EditChatRoomReq req)
        {
            return Send<CYLANIA.EditChatRoomReq, CYLANIA.EditChatRoomRsp>(req, "wupui", "editChatRoom", true);
        }

        public static Task<ZENTERIX.GetHYAudioChatRoomInfoRsp> GetRoomInfo(ZENTERIX.GetHYAudioChatRoomInfoReq req)
        {
            return Send<ZENTERIX.GetHYAudioChatRoomInfoReq, ZENTERIX.GetHYAudioChatRoomInfoRsp>(req, "maui", "getHYAudioChatRoomInfo", false);
        }

        public static Task<HYAudioChatRoomSendPublicMsgRsp> SendContent(SendHYAudioChatRoomPublicMessageReq req)
        {
            return Send<SendHYAudioChatRoomPublicMessageReq, HYAudioChatRoomSendPublicMsgRsp>(req, "maui", "sendHYAudioChatRoomPublicMessage", false);
        }

        private static async Task<TRsp> Send<TReq, TRsp>(TReq req, string servant, string func, bool readOnFailure)
            where TReq : JceStruct
            where TRsp : JceStruct, new()
        {
            TRsp rsp = null;
            try
            {
                TafReq reqCmd = new TafReq();
                reqCmd.reqPack = WupHelper.MakeupPacket(req, servant, func);
                TafRsp o = await NetService.Instance.ReqAsync(reqCmd);
                if (o == null || o.iSuccess != 0)
                {
                    reqCmd.reqPack = WupHelper.MakeupPacket(req, servant, func);
                    o = await NetService.Instance.ReqAsync(reqCmd);
                }
                if (o == null)
                {
                    LogUtils.Error("KaiheiCom", $"ReqApis:{func} failed, tafRsp == null", 2);
                    return null;
                }
                if (o.iSuccess != 0 || o.retCode != 0)
                {
                    LogUtils.Error("KaiheiCom", $"ReqApis:{func} failed, retCode={o.retCode}", 2);
                    if (!readOnFailure)
                    {
                        return null;
                    }
                }
                rsp = WupHelper.PacketToResp<TRsp>(o.rspPack);
            }
            catch
            {
            }
            return rsp;
        }
    }
}
