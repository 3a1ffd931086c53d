/*
 * Talks to a remote servant over the message-bus network layer to read, set and clear a user's
 * authorization for one extension, and to fetch a JWT for it. Each public method builds a request
 * struct stamped with the current user id from the shared center-info singleton, packs it for the
 * servant under an API name, attaches a completion callback and sends it. Results reach the caller
 * only through that callback. Query and grant handle replies the same way: a null packet or an
 * undecodable response becomes a failure value rather than an exception.
 */
using System;
using System.Collections.Generic;

using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;

namespace Zenterix.WatchFrame.MiniProgram.Api.Authorize
{
    /// <summary>
    /// 使用的是现有的授权系统
    /// 因为正式的授权系统是没有HTTPS方式的，所以使用现有的授权系统
    /// </summary>
    class ExtAuthUi : IUserAuthorization
    {
        private const string ServantName = "extAuthUI";
        private const string ApiName = "getUserExtAuthorizeInfo";

        /// <summary>
        /// 查询用户授权状态
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        /// <returns></returns>
        public void QueryUserAuthInfo(string extUuid, Action<AuthStatus, Exception> act)
        {
            // Only one extension id goes into the list, so the handler looks up the reply map by
            // that same id.
            var getUserExtAuthorizeReq = new ZENTERIX.GetUserExtAuthorizeReq()
                {
                    tId = global::MsgBus.CenterInfo.Instance().UserId(false),
                    extUuids = new List<string>() { extUuid }
                };
            var request = new TafReq
                {
                    Pack = Wup.WupHelper.MakeupPacket(getUserExtAuthorizeReq, ServantName, ApiName),
                };

            // The closure captures extUuid and act so the static handler can pick this extension's
            // entry out of the reply.
            request.act += (packet) =>
                {
                    OnHandleGetUserExtAuthorizeResponse(packet, extUuid, act);
                };
            NetImpl.Impl.NetRequest(request);
        }

        private static void OnHandleGetUserExtAuthorizeResponse(Wup.UniPacket packet, string extUuid,
                                                                Action<AuthStatus, Exception> act)
        {
            try
            {
                // A null packet is reported as Unknown with no exception, which the authorization
                // procedure maps to a cancelled login.
                if (packet == null)
                {
                    if (act != null) act(AuthStatus.Unknown, null);
                    return;
                }

                var resp = Wup.WupHelper.PacketToResp<ZENTERIX.GetUserExtAuthorizeResp>(packet);
                if (resp == null)
                {
                    if (act != null) act(AuthStatus.Unknown, null);
                    return;
                }

                // An id missing from the reply map is cast from -1, so the caller gets whatever
                // AuthStatus has that value, or an unnamed one. A null map throws here and ends in
                // the catch as Unknown plus the exception.
                var authStatus = (AuthStatus) (resp.userExtAuthorizeMap.ContainsKey(extUuid)
                                                 ? resp.userExtAuthorizeMap[extUuid]
                                                 : -1);
                if (act != null) act(authStatus, null);
            }
            catch (Exception ex)
            {
                // Decoding and lookup errors reach the caller as Unknown with the exception
                // attached instead of escaping into the network callback.
                if (act != null) act(AuthStatus.Unknown, ex);
            }
        }

        /// <summary>
        /// Granting and revoking differ only in the status value sent, and both go through the
        /// private overload below.
        /// </summary>
        public void Authorize(string extUuid, Action<bool> act)
        {
            Authorize(extUuid, AuthStatus.Authorized, act);
        }

        public void UnAuthorize(string extUuid, Action<bool> act)
        {
            Authorize(extUuid, AuthStatus.Unauthorized, act);
        }

        /// <summary>
        /// Sends the status as its integer value in isAuthorize. It reports true only when the
        /// reply decodes and its response result code is 0; a null packet or undecodable reply
        /// reports false.
        /// </summary>
        private void Authorize(string extUuid, AuthStatus authorizeStatus, Action<bool> act)
        {
            var userExtAuthorizeReq = new ZENTERIX.UserExtAuthorizeReq()
                {
                    tId = global::MsgBus.CenterInfo.Instance().UserId(false),
                    extUuid = extUuid,
                    isAuthorize = (int) authorizeStatus
                };
            var request = new TafReq
                {
                    Pack = Wup.WupHelper.MakeupPacket(userExtAuthorizeReq, ServantName, "userExtAuthorize"),
                };

            request.act += (packet) =>
                {
                    if (packet == null)
                    {
                        act(false);
                        return;
                    }

                    var resp = Wup.WupHelper.PacketToResp<ZENTERIX.UserExtAuthorizeResp>(packet);
                    if (resp == null)
                    {
                        act(false);
                        return;
                    }
                    act(resp.response.res == 0);
                };
            NetImpl.Impl.NetRequest(request);
        }

        /// <summary>
        /// Builds the JWT request from the extension's app id and id plus the current room's pid
        /// and room id, the room id narrowed to int.
        /// </summary>
        public void GetJwt(ZENTERIX.ExtMain extMain, Action<string> act)
        {
            try
            {
                var getJwtReq = new ZENTERIX.GetJWTReq()
                    {
                        appId = extMain.authorAppId,
                        extUuid = extMain.extUuid,
                        pid = global::MsgBus.CenterInfo.Instance().lRoomPid,
                        roomId = (int) global::MsgBus.CenterInfo.Instance().lRoomID,
                    };
                // tId is filled here only when the initializer left it null.
                if (getJwtReq.tId == null) getJwtReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);

                var request = new TafReq
                    {
                        Pack = Wup.WupHelper.MakeupPacket(getJwtReq, ServantName, "getJWT"),
                    };

                // The finally block makes the callback run on every completion path, with an empty
                // string unless a non-empty jwt was decoded.
                request.act += packet =>
                    {
                        string jwt = "";
                        try
                        {
                            if (packet == null)
                            {
                                return;
                            }

                            var resp = Wup.WupHelper.PacketToResp<ZENTERIX.GetJWTResp>(packet);
                            if (resp != null && !string.IsNullOrEmpty(resp.jwt))
                            {
                                jwt = resp.jwt;
                            }
                        }
                        finally
                        {
                            if (act != null) act(jwt);
                        }
                    };
                NetImpl.Impl.NetRequest(request);
            }
            catch (Exception ex)
            {
                // Failures while building or sending the request are only logged. act is not
                // called in that case, so a caller waiting for a JWT gets nothing.
                CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(String.Format("Get JWT String Failed! extUuid=>{0}, exception=>{1}",
                                                                      extMain.extUuid, ex), true));
            }
        }
    }
}
