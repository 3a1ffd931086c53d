/*
 * Sends authorization requests for an ext to the server and turns the replies into callbacks. Each
 * public method builds a request object carrying the current user id from CenterInfo, packs it for
 * the extAuthUI servant with MakeupPacket, attaches an ActOnCall handler and hands the request to
 * NetImpl.Req. Results therefore arrive later through the callback rather than as return values.
 * Authorize and UnAuthorize share one private method that differs only in the status it sends.
 * Empty or unreadable replies are reported as Unknown, false or an empty string instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Log;
using ZENTERIX;
using BelvaTra.Net;
using Zenterix.MsgBus;
using Wup;

namespace Zenterix.MiniProgram.Api.Authorize
{
    /// <summary>
    /// 和服务器进行交互，具体的授权操作
    /// </summary>
    internal class ExtAuthUi : IUserAuthorization
    {
        /// <summary>
        /// Servant name packed into every request of this class; the query uses ApiName as its
        /// function, while the other calls pass their function names inline.
        /// </summary>
        private const string ServantName = "extAuthUI";
        private const string ApiName = "getUserExtAuthorizeInfo";

        /// <summary>
        /// 查询是否授权
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        public void QueryUserAuthInfo(string extUuid, Action<AuthStatus, Exception> act)
        {
            var reqObj = new GetUserExtAuthorizeReq
            {
                tId = CenterInfo.Instance.UserId(),
                extUuids = new List<string> { extUuid }
            };

            var tafReq = new TafReq
            {
                Pack = reqObj.MakeupPacket(ServantName, ApiName)
            };
            // The reply handler gets the extUuid captured here, so only that one key is looked up
            // in the response map; reqid, ret and obj are ignored.
            tafReq.ActOnCall += (packet, reqid, ret, obj) => { OnHandleGetUserExtAuthorizeResponse(packet, extUuid, act); };
            NetImpl.Req(tafReq);
        }

        private static void OnHandleGetUserExtAuthorizeResponse(UniPacket packet, string extUuid, Action<AuthStatus, Exception> act)
        {
            try
            {
                if (packet == null)
                {
                    act?.Invoke(AuthStatus.Unknown, null);
                    return;
                }

                var resp = packet.PacketToResp<GetUserExtAuthorizeResp>();
                if (resp == null)
                {
                    act?.Invoke(AuthStatus.Unknown, null);
                    return;
                }

                // A missing key yields -1, which casts to AuthStatus.Unknown; for example a stored
                // value of 1 becomes Authorized and 2 becomes Unauthorized.
                int originalAuthStatus = resp.userExtAuthorizeMap.ContainsKey(extUuid) ? resp.userExtAuthorizeMap[extUuid] : -1;

                var authStatus = (AuthStatus)originalAuthStatus;
                act?.Invoke(authStatus, null);
            }
            catch (Exception exception)
            {
                // A failure while reading the reply reaches the caller as Unknown plus the
                // exception, instead of escaping from the network callback.
                act?.Invoke(AuthStatus.Unknown, exception);
            }
        }

        /// <summary>
        /// 用户授权，调用这个接口的时候，业务上需要我们弹出授权是通过还是不通过
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        public void Authorize(string extUuid, Action<bool> act)
        {
            Authorize(extUuid, AuthStatus.Authorized, act);
        }

        /// <summary>
        /// 取消授权
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        public void UnAuthorize(string extUuid, Action<bool> act)
        {
            Authorize(extUuid, AuthStatus.Unauthorized, act);
        }

        /// <summary>
        /// Sends the wanted status as an integer to the userExtAuthorize function, so Authorized
        /// goes out as 1 and Unauthorized as 2.
        /// </summary>
        private void Authorize(string extUuid, AuthStatus authorizeStatus, Action<bool> act)
        {
            var userExtAuthorizeReq = new UserExtAuthorizeReq
            {
                tId = CenterInfo.Instance.UserId(),
                extUuid = extUuid,
                isAuthorize = (int)authorizeStatus
            };
            var tafReq = new TafReq
            {
                Pack = userExtAuthorizeReq.MakeupPacket(ServantName, "userExtAuthorize"),
            };
            tafReq.ActOnCall += (packet, reqid, ret, obj) =>
            {
                // Warning：数据返回为NULL 的时候，也要调用act,否则显示授权界面的时候，左下角的“确认”按钮中的进度条在转呀转
                if (packet == null)
                {
                    act.Invoke(false);
                    return;
                }

                var resp = packet.PacketToResp<UserExtAuthorizeResp>();
                if (resp == null)
                {
                    act.Invoke(false);
                    return;
                }

                // Only a result code of zero counts as success; any other value reports false.
                act.Invoke(resp.response.res == 0);
            };
            NetImpl.Req(tafReq);
        }

        public void GetJwt(ExtMain extMain, Action<string> act)
        {
            try
            {
                var getJwtReq = new GetJWTReq
                {
                    appId = extMain.authorAppId,
                    extUuid = extMain.extUuid,
                    pid = CenterInfo.Instance.lRoomPid,
                    roomId = (int)CenterInfo.Instance.lRoomId,
                };

                // The user id is filled in only when the request object does not already carry
                // one.
                if (getJwtReq.tId == null)
                {
                    getJwtReq.tId = CenterInfo.Instance.UserId();
                }

                var tafReq = new TafReq
                {
                    Pack = getJwtReq.MakeupPacket(ServantName, "getJWT")
                };
                tafReq.ActOnCall += (packet, reqid, ret, obj) =>
                {
                    string jwt = "";
                    try
                    {
                        if (packet == null)
                        {
                            return;
                        }

                        var getJwtResp = packet.PacketToResp<GetJWTResp>();
                        if (!string.IsNullOrEmpty(getJwtResp.jwt))
                        {
                            jwt = getJwtResp.jwt;
                        }
                    }
                    finally
                    {
                        // The finally block calls act once per reply, with an empty string when
                        // the packet is null or the reply carries no token.
                        act?.Invoke(jwt);
                    }
                };
                NetImpl.Req(tafReq);
            }
            catch (Exception exception)
            {
                // This catch covers only building and sending the request; act is not called when
                // a failure is logged here, and errors in the later reply handler are not caught
                // here.
                Logging.Impl.Error($"Get JWT String Failed! extUuid=>{extMain.extUuid}, exception=>{exception}");
            }
        }
    }
}
