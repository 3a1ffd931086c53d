/*
 * Sends chat-room and audio-hall requests to the server and decodes the replies. Each method packs
 * its request with WupHelper.MakeupPacket under a servant name and a function name and sends it
 * through NetService.Instance. It resends once when the reply is null or iSuccess is nonzero. The
 * "wupui" calls decode first, then log a failure on nonzero iSuccess or retCode or a non-empty
 * sMessage, and still return the decoded reply. The "maui" calls check first and decode only on
 * success, otherwise returning null. Exceptions are caught and dropped, and the method returns
 * whatever rsp holds, null if nothing was decoded.
 */
using ZENTERIX;
using BelvaTra.Log;
using BelvaTra.Net;
using CYLANIA;
using System;
using System.Threading.Tasks;
using Wup;

namespace PeldaVo.MainFrame.Module.DataInfo
{
    /// <summary>
    /// Holds only static request methods and keeps no state of its own between calls.
    /// </summary>
    class ReqApis
    {
        #region Method

        /// <summary>
        /// A logged failure still returns the decoded rsp, so a non-null result does not by itself
        /// mean success; null comes back only when nothing was decoded or an exception was caught.
        /// </summary>
        public static async Task<CreateChatRoomRsp> CreateRoom(CreateChatRoomReq req)
        {
            CreateChatRoomRsp rsp = null;
            try
            {

                var tafReq = new TafReq();
                // The retry below rebuilds the packet with this same servant and function pair.
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "createChatRoom");
                var tafRsp = await NetService.Instance.ReqAsync(tafReq);

                // Single retry: reqPack is rebuilt the same way and the same TafReq object is sent
                // again; if that also fails, control goes on to the checks below with no further
                // attempt.
                if (tafRsp == null || tafRsp.iSuccess != 0)
                {
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "createChatRoom");
                    tafRsp = await NetService.Instance.ReqAsync(tafReq);
                }

                // Logging does not stop the flow: with a null reply, reading rspPack on the next
                // line throws, and the catch makes the method return null.
                if (tafRsp == null)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:CreateRoom failed, tafRsp == null");
                }

                rsp = WupHelper.PacketToResp<CreateChatRoomRsp>(tafRsp.rspPack);
                var errMsg = "";
                if (rsp != null)
                {
                    errMsg = rsp.sMessage;
                }

                // A non-empty sMessage counts as failure even when iSuccess and retCode are both
                // 0. If rsp decoded as null, reading rsp.sMessage throws, and the method returns
                // null through the catch.
                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0 || rsp.sMessage != "")
                {
                    LogUtils.Error("MainFrame", $"ReqApis:CreateRoom failed, retCode={tafRsp.retCode}, errMsg={errMsg}");
                    return rsp;
                }

            }
            catch (Exception e)
            {

            }
            // Reached after all checks pass, returning the decoded reply, or after a caught
            // exception.
            return rsp;
        }

        /// <summary>
        /// Same flow as CreateRoom with function "joinChatRoom", except that some retCode values
        /// overwrite sMessage with fixed texts before the failure check.
        /// </summary>
        public static async Task<JoinChatRoomRsp> EnterRoom(JoinChatRoomReq req)
        {
            JoinChatRoomRsp rsp = null;
            try
            {

                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "joinChatRoom");
                var tafRsp = await NetService.Instance.ReqAsync(tafReq);

                if (tafRsp == null || tafRsp.iSuccess != 0)
                {
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "joinChatRoom");
                    tafRsp = await NetService.Instance.ReqAsync(tafReq);
                }

                if (tafRsp == null)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:EnterRoom failed, tafRsp == null");
                }

                rsp = WupHelper.PacketToResp<JoinChatRoomRsp>(tafRsp.rspPack);
                var errMsg = "";
                if (rsp != null)
                {
                    // retCode 1, 2 and every negative code get a fixed message; any other nonzero
                    // code keeps the server's sMessage. Example: retCode 2 sets the second text,
                    // errMsg picks it up, and the check below logs it and returns this rsp.
                    if (tafRsp.retCode == 1)
                    {
                        rsp.sMessage = "房间不存在";
                    }
                    else if (tafRsp.retCode == 2)
                    {
                        rsp.sMessage = "已经在房间内";
                    }
                    else if(tafRsp.retCode < 0)
                    {
                        rsp.sMessage = "系统异常";
                    }
                    errMsg = rsp.sMessage;
                }

                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0 || rsp.sMessage != "")
                {
                    LogUtils.Error("MainFrame", $"ReqApis:EnterRoom failed, retCode={tafRsp.retCode}, errMsg={errMsg}");
                    return rsp;
                }

            }
            catch (Exception e)
            {

            }
            return rsp;
        }

        /// <summary>
        /// Same flow as CreateRoom with function "chatRoomHeartbeat", plus a log line with the
        /// current user id, nick and room id.
        /// </summary>
        public static async Task<ChatRoomHeartbeatRsp> InRoomHeartBeat(ChatRoomHeartbeatReq req)
        {
            ChatRoomHeartbeatRsp rsp = null;
            // This runs outside the try, so an exception while reading UserService or RoomService
            // reaches the caller instead of being swallowed.
            LogUtils.Log("TimerTest", $"InRoomHeartBeat uid={Base.User.UserService.Instance.UserId().lUid} nick={Base.User.UserService.Instance.sNick} rid={Base.Room.RoomService.Instance.sRoomId}");
            try
            {

                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "chatRoomHeartbeat");
                var tafRsp = await NetService.Instance.ReqAsync(tafReq);

                if (tafRsp == null || tafRsp.iSuccess != 0)
                {
                    // Marks the single resend in the same log tag as the heartbeat line above.
                    LogUtils.Log("TimerTest", $"Retry");
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "chatRoomHeartbeat");
                    tafRsp = await NetService.Instance.ReqAsync(tafReq);
                }

                if (tafRsp == null)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:InRoomHeartBeat failed, tafRsp == null");
                }

                rsp = WupHelper.PacketToResp<ChatRoomHeartbeatRsp>(tafRsp.rspPack);
                var errMsg = "";
                if (rsp != null)
                {
                    errMsg = rsp.sMessage;
                }

                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0 || rsp.sMessage != "")
                {
                    LogUtils.Error("MainFrame", $"ReqApis:InRoomHeartBeat failed, retCode={tafRsp.retCode}, errMsg={errMsg}");
                    return rsp;
                }

            }
            catch (Exception e)
            {

            }
            return rsp;
        }


        /// <summary>
        /// Uses the "maui" servant and checks before decoding. Any failure returns null, and a
        /// decoded reply is returned only when iSuccess and retCode are both 0; sMessage is not
        /// checked.
        /// </summary>
        public static async Task<GetCreateHYAudioChatRoomInfoRsp> GetKaiHeiRoomGameList(GetCreateHYAudioChatRoomInfoReq req)
        {
            GetCreateHYAudioChatRoomInfoRsp rsp = null;
            try
            {
                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "maui", function: "getCreateHYAudioChatRoomInfo");
                var tafRsp = await NetService.Instance.ReqAsync(tafReq);

                if (tafRsp == null || tafRsp.iSuccess != 0)
                {
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "maui", function: "getCreateHYAudioChatRoomInfo");
                    tafRsp = await NetService.Instance.ReqAsync(tafReq);
                }
                

                if (tafRsp == null)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:GetKaiHeiRoomGameList failed, tafRsp == null");
                }

                // A null reply throws here when iSuccess is read, and the catch makes the method
                // return null. A failing reply is never unpacked.
                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:GetKaiHeiRoomGameList failed, retCode={tafRsp.retCode}");
                    return rsp;
                }

                // The decode result is returned as is, with no further check.
                rsp = WupHelper.PacketToResp<GetCreateHYAudioChatRoomInfoRsp>(tafRsp.rspPack);
                
            }
            catch (Exception e)
            {

            }
            return rsp;
        }

        /// <summary>
        /// Same check-then-decode flow as GetKaiHeiRoomGameList, with function
        /// "getHYAudioHallInfo".
        /// </summary>
        public static async Task<GetHYAudioHallInfoRsp> GetLobbyRoomList(GetHYAudioHallInfoReq req)
        {
            GetHYAudioHallInfoRsp rsp = null;
            try
            {
                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "maui", function: "getHYAudioHallInfo");
                var tafRsp = await NetService.Instance.ReqAsync(tafReq);

                if (tafRsp == null || tafRsp.iSuccess != 0)
                {
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "maui", function: "getHYAudioHallInfo");
                    tafRsp = await NetService.Instance.ReqAsync(tafReq);
                }


                if (tafRsp == null)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:GetLobbyRoomList failed, tafRsp == null");
                }

                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:GetLobbyRoomList failed, retCode={tafRsp.retCode}");
                    return rsp;
                }

                rsp = WupHelper.PacketToResp<GetHYAudioHallInfoRsp>(tafRsp.rspPack);

            }
            catch (Exception e)
            {

            }

            return rsp;
        }

        /// <summary>
        /// Same check-then-decode flow as GetKaiHeiRoomGameList, with function
        /// "getHYAudioChatRoomList".
        /// </summary>
        public static async Task<GetHYAudioChatRoomListRsp> GetTypeRoomList(GetHYAudioChatRoomListReq req)
        {
            GetHYAudioChatRoomListRsp rsp = null;
            try
            {
                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "maui", function: "getHYAudioChatRoomList");
                var tafRsp = await NetService.Instance.ReqAsync(tafReq);

                if (tafRsp == null || tafRsp.iSuccess != 0)
                {
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "maui", function: "getHYAudioChatRoomList");
                    tafRsp = await NetService.Instance.ReqAsync(tafReq);
                }


                if (tafRsp == null)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:GetTypeRoomList failed, tafRsp == null");
                }

                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:GetTypeRoomList failed, retCode={tafRsp.retCode}");
                    return rsp;
                }

                rsp = WupHelper.PacketToResp<GetHYAudioChatRoomListRsp>(tafRsp.rspPack);

            }
            catch (Exception e)
            {

            }
            return rsp;
        }

        /// <summary>
        /// Does not wait for or return the reply. The outcome appears only in the log written by
        /// the callback, and the decoded rsp stays inside the closure.
        /// </summary>
        public static void ExitRoom(LeaveChatRoomReq req)
        {
            try
            {
                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "leaveChatRoom");

                LeaveChatRoomRsp rsp = null;
                // Captured by the callback, this flag limits resends to one, so the reply to the
                // resend cannot trigger another.
                var retried = false;
                // The callback stays attached for the retry. The first failed reply sends the
                // request again once.
                tafReq.OnCallRsp = (tafRsp) =>
                {
                    // After resending, the callback still goes on to process this failing reply.
                    // Example: the first reply has iSuccess 1, so the request is resent and this
                    // reply is decoded and logged as a failure. When the second reply arrives,
                    // retried is already true, and it is logged as success or failure on its own.
                    if (!retried && (tafRsp == null || tafRsp.iSuccess != 0))
                    {
                        retried = true;
                        tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "leaveChatRoom");
                        NetService.Instance.Req(tafReq);
                    }

                    if (tafRsp == null)
                    {
                        LogUtils.Error("MainFrame", $"ReqApis:ExitRoom failed, tafRsp == null");
                        return;
                    }

                    // Exceptions here, such as a null rsp, are thrown inside the callback and
                    // are not caught by the surrounding try.
                    rsp = WupHelper.PacketToResp<LeaveChatRoomRsp>(tafRsp.rspPack);
                    var errMsg = "";
                    if (rsp != null)
                    {
                        errMsg = rsp.sMessage;
                    }

                    if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0 || rsp.sMessage != "")
                    {
                        LogUtils.Error("MainFrame", $"ReqApis:ExitRoom failed, retCode={tafRsp.retCode}, errMsg={errMsg}");
                        return;
                    }
                    LogUtils.Log("MainFrame", $"Req exit room OK");
                };
                // Sends the first attempt; its reply comes back later through OnCallRsp.
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Same flow as CreateRoom with function "editChatRoom": a failure is logged but the
        /// decoded rsp is still returned.
        /// </summary>
        public static async Task<EditChatRoomRsp> EditRoom(EditChatRoomReq req)
        {
            EditChatRoomRsp rsp = null;
            try
            {

                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "editChatRoom");
                var tafRsp = await NetService.Instance.ReqAsync(tafReq);

                if (tafRsp == null || tafRsp.iSuccess != 0)
                {
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "editChatRoom");
                    tafRsp = await NetService.Instance.ReqAsync(tafReq);
                }

                if (tafRsp == null)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:EditRoom failed, tafRsp == null");
                }

                rsp = WupHelper.PacketToResp<EditChatRoomRsp>(tafRsp.rspPack);
                var errMsg = "";
                if (rsp != null)
                {
                    errMsg = rsp.sMessage;
                }

                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0 || rsp.sMessage != "")
                {
                    LogUtils.Error("MainFrame", $"ReqApis:EditRoom failed, retCode={tafRsp.retCode}, errMsg={errMsg}");
                    return rsp;
                }

            }
            catch (Exception e)
            {

            }
            return rsp;
        }

        /// <summary>
        /// Same check-then-decode flow as GetKaiHeiRoomGameList, with function
        /// "getHYAudioChatRoomInfo"; a nonzero iSuccess or retCode gives null.
        /// </summary>
        public static async Task<GetHYAudioChatRoomInfoRsp> GetRoomInfo(GetHYAudioChatRoomInfoReq req)
        {
            GetHYAudioChatRoomInfoRsp rsp = null;
            try
            {
                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "maui", function: "getHYAudioChatRoomInfo");
                var tafRsp = await NetService.Instance.ReqAsync(tafReq);

                if (tafRsp == null || tafRsp.iSuccess != 0)
                {
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "maui", function: "getHYAudioChatRoomInfo");
                    tafRsp = await NetService.Instance.ReqAsync(tafReq);
                }


                if (tafRsp == null)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:GetRoomInfo failed, tafRsp == null");
                }

                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:GetRoomInfo failed, retCode={tafRsp.retCode}");
                    return rsp;
                }

                rsp = WupHelper.PacketToResp<GetHYAudioChatRoomInfoRsp>(tafRsp.rspPack);

            }
            catch (Exception e)
            {

            }
            return rsp;
        }

        /// <summary>
        /// Same flow as CreateRoom with function "kickRoomMember". Callers should check the
        /// returned rsp's sMessage as well as null, since a failure also returns the decoded reply.
        /// </summary>
        public static async Task<KickRoomMemberRsp> KickOutRoomMember(KickRoomMemberReq req)
        {
            KickRoomMemberRsp rsp = null;
            try
            {

                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "kickRoomMember");
                var tafRsp = await NetService.Instance.ReqAsync(tafReq);

                if (tafRsp == null || tafRsp.iSuccess != 0)
                {
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", function: "kickRoomMember");
                    tafRsp = await NetService.Instance.ReqAsync(tafReq);
                }

                if (tafRsp == null)
                {
                    LogUtils.Error("MainFrame", $"ReqApis:KickOutRoomMember failed, tafRsp == null");
                }

                rsp = WupHelper.PacketToResp<KickRoomMemberRsp>(tafRsp.rspPack);
                var errMsg = "";
                if (rsp != null)
                {
                    errMsg = rsp.sMessage;
                }

                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0 || rsp.sMessage != "")
                {
                    LogUtils.Error("MainFrame", $"ReqApis:KickOutRoomMember failed, retCode={tafRsp.retCode}, errMsg={errMsg}");
                    return rsp;
                }

            }
            catch (Exception e)
            {

            }
            // Reached on success or after a caught exception; rsp then holds the decoded reply or
            // null.
            return rsp;
        }

        #endregion
    }
}
