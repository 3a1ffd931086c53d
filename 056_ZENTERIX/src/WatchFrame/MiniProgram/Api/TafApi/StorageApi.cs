/*
 * Remote storage APIs for mini programs, dispatched by name through TafBaseApi.OnExecute.
 * getStorageKey stamps the request with the mini program's app and uuid plus the current user and
 * room. It sends the request to extCapabilityUI.getStorageKey and replies with the decoded
 * response. Unlike routing, it skips the user-authorization and JWT steps. setStorage sends
 * nothing and always replies with a PresenterOnly error.
 */
using System;
using Wup;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api.TafApi
{
    /// <summary>
    /// 远程存储服务
    /// </summary>
    internal class StorageApi : TafBaseApi
    {
        public void getStorageKey(ApiProperty apiProperty, GetStorageKeyReq jceReq)
        {
            try
            {
                var extMain = apiProperty.ExtMain;
                jceReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                jceReq.appId = extMain.authorAppId;
                jceReq.extUuid = extMain.extUuid;
                jceReq.pid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(jceReq, "extCapabilityUI", "getStorageKey")
                };
                // The handler is attached to a fresh TafReq, so it is the only one; a decode
                // failure becomes an InternalFailure reply.
                tafReq.act += packet =>
                {
                    try
                    {
                        var result = WupHelper.PacketToResp<GetStorageKeyResp>(packet);
                        OnExecuteFinish(apiProperty, result);
                    }
                    catch (Exception exception)
                    {
                        OnExecuteError<GetStorageKeyResp>(apiProperty, ApiErrorCode.InternalFailure, $"获取StorageKey失败！ exception=>{exception}");
                    }
                };

                Impl.NetRequest(tafReq);
            }
            catch (Exception exception)
            {
                CommImpl.PostMessage(new TafLog($"Get Storage Key Failed! jce=>{jceReq}, exception=>{exception}"));
                OnExecuteError<GetStorageKeyResp>(apiProperty, ApiErrorCode.InternalFailure, $"获取StorageKey失败! exception=>{exception}");
            }
        }

        /// <summary>
        /// 设置远程存储数据服务
        /// </summary>
        /// <param name="apiProperty"></param>
        /// <param name="jceReq"></param>
        public void setStorage(ApiProperty apiProperty, SetStorageReq jceReq)
        {
            // OnExecute decodes the Jce payload, but it is ignored here. The reply is an empty
            // SetStorageResp carrying PresenterOnly, in its common response field if it has one.
            OnExecuteError<SetStorageResp>(apiProperty, ApiErrorCode.PresenterOnly, "这个接口仅提供给主播端使用");
        }
    }
}
