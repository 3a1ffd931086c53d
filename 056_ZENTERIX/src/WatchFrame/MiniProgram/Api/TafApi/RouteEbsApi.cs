/*
 * Forwards a mini program's Jce request to the remote extRouteUI service in two variants, V2 and
 * the original. The variants differ only in request type, response type and method name.
 * TafBaseApi.OnExecute finds each public method by name. The method then runs the
 * user-authorization flow and asks for a JWT for the mini program. It stamps the request with the
 * mini program's identity, the current user and room, and the JWT, and sends it. The network
 * reply, or a failure along the way, reaches the page through OnExecuteFinish or OnExecuteError
 * with the matching response type.
 */
using System;
using Wup;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Authorize;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api.TafApi
{
    /// <summary>
    /// 转发请求Ebs服务
    /// </summary>
    internal class RouteEbsApi : TafBaseApi
    {
        /// <summary>
        /// 通过Taf发送请求Ebs扩展服务
        /// </summary>
        /// <param name="apiProperty">taf消息属性</param>
        /// <param name="jceReq">jceRequest</param>
        public void routeEbsRequestV2(ApiProperty apiProperty, RouteEBSV2Req jceReq)
        {
            // The body runs only after the authorization flow calls it back. Refusal or an
            // exception becomes an error reply of type RouteEBSV2Resp in the base class.
            OnGrantedUserAuthorization<RouteEBSV2Resp>(apiProperty, () =>
            {
                // ReSharper disable once PossibleNullReferenceException
                UserAuthorization?.GetJwt(apiProperty.ExtMain, (jwtString) =>
                {
                    // A null or empty JWT ends the call with an InternalFailure reply, and nothing
                    // is sent.
                    if (string.IsNullOrEmpty(jwtString))
                    {
                        OnExecuteError<RouteEBSV2Resp>(apiProperty, ApiErrorCode.InternalFailure, "获取JWT失败");
                        return;
                    }

                    DoReqEbsRequestV2(apiProperty, jceReq, jwtString);
                });
            });
        }

        private void DoReqEbsRequestV2(ApiProperty apiProperty, RouteEBSV2Req req, string jwtString)
        {
            // The fields below overwrite whatever the page put in them, so app, version, user,
            // room and JWT always come from this side.
            try
            {
                var extMain = apiProperty.ExtMain;
                req.appId = extMain.authorAppId;
                req.extUuid = extMain.extUuid;
                req.extVersion = extMain.extVersion;
                // UserId(false) and lRoomPid come from the process-wide CenterInfo singleton, read
                // at the moment the request is built.
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.uid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                req.jwt = jwtString;

                // Pack is the Wup packet addressed to extRouteUI.routeEbsRequestV2. act is the
                // handler that receives the reply packet.
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "extRouteUI", "routeEbsRequestV2"),
                    act = packet =>
                    {
                        try
                        {
                            // Decoding sits in its own try, so a malformed reply packet still
                            // produces an InternalFailure reply to the page.
                            OnExecuteFinish(apiProperty, WupHelper.PacketToResp<RouteEBSV2Resp>(packet));
                        }
                        catch (Exception exception)
                        {
                            OnExecuteError<RouteEBSV2Resp>(apiProperty, ApiErrorCode.InternalFailure, $"Taf发生异常! exception=>{exception}");
                        }
                    }
                };

                // The reply is handled in act, not here.
                Impl.NetRequest(tafReq);
            }
            catch (Exception exception)
            {
                // Failures while building or sending, such as a null ExtMain, are logged and also
                // reported to the page.
                CommImpl.PostMessage(new TafLog($"Handle Route Ebs Request V2 Failed! exception=>{exception}"));
                OnExecuteError<RouteEBSV2Resp>(apiProperty, ApiErrorCode.InternalFailure, $"发生异常！exception=>{exception}");
            }
        }

        /// <summary>
        /// 通过Taf发送请求Ebs扩展服务
        /// </summary>
        /// <param name="apiProperty">taf消息属性</param>
        /// <param name="jceReq">jceRequest</param>
        public void routeEbsRequest(ApiProperty apiProperty, RouteEBSReq jceReq)
        {
            // Same flow as routeEbsRequestV2, using the original request and response types.
            // Errors are reported as RouteEBSResp.
            OnGrantedUserAuthorization<RouteEBSResp>(apiProperty, () =>
            {
                // ReSharper disable once PossibleNullReferenceException
                UserAuthorization?.GetJwt(apiProperty.ExtMain, (jwtString) =>
                {
                    if (string.IsNullOrEmpty(jwtString))
                    {
                        OnExecuteError<RouteEBSResp>(apiProperty, ApiErrorCode.InternalFailure, "获取JWT失败");
                        return;
                    }

                    DoReqEbsRequest(apiProperty, jceReq, jwtString);
                });
            });
        }

        /// <summary>
        /// Stamping and sending match DoReqEbsRequestV2. Only the target method name and the types
        /// differ.
        /// </summary>
        private void DoReqEbsRequest(ApiProperty apiProperty, RouteEBSReq tReq, string jwtString)
        {
            try
            {
                var extMain = apiProperty.ExtMain;
                tReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                tReq.appId = extMain.authorAppId;
                tReq.extUuid = extMain.extUuid;
                tReq.extVersion = extMain.extVersion;
                tReq.uid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                tReq.jwt = jwtString;
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(tReq, "extRouteUI", "routeEbsRequest"),
                    act = packet =>
                    {
                        try
                        {
                            OnExecuteFinish(apiProperty, WupHelper.PacketToResp<RouteEBSResp>(packet));
                        }
                        catch (Exception exception)
                        {
                            OnExecuteError<RouteEBSResp>(apiProperty, ApiErrorCode.InternalFailure, $"解析Response数据失败! exception=>{exception}");
                        }
                    }
                };

                Impl.NetRequest(tafReq);
            }
            catch (Exception exception)
            {
                CommImpl.PostMessage(new TafLog($"Handle Route Ebs Request Failed! exception=>{exception}"));
                OnExecuteError<RouteEBSResp>(apiProperty, ApiErrorCode.InternalFailure, $"请求Ebs发生异常! exception=>{exception}");
            }
        }
    }
}
