/*
 * Handlers that answer requests through an H5SdkApi object. Each one reads state from
 * CenterInfo.Instance() and replies with api.Finish, or reports failure with api.Error. Requests
 * that carry arguments receive them as the nested InvokeParameter subclasses. Every handler
 * catches all exceptions, so one thrown before Finish or Error ends the handler with no reply
 * sent.
 */
using System;
using Zenterix.MessageBus;
using System.Reflection;
using Zenterix.UiComponent.H5SDK;
using Zenterix.UiComponent.H5SDK.Parameters;
using Zenterix.UiComponent.H5SDK.Responses;
using Zenterix.MessageBus.CmdLog;
using MsgBus;

namespace Zenterix.WatchFrame.RankingView.FloatCtrl
{
    class H5SDKAPIFuction
    {
         /// <summary>
         /// appVersion is read from the entry assembly's version, so it follows the built
         /// executable. zenterixUA comes from CenterInfo, and the remaining fields are fixed
         /// values.
         /// </summary>
         public void getAppInfo(H5SdkApi api)
         {
             try
             {
                 Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
                 var response = new GetAppInfoResponse
                 {
                     systemVersion = "19.7.3.1",
                     appVersion = assembly.GetName().Version.ToString(),
                     appName = "zenterix-pc",
                     zenterixUA = CenterInfo.Instance().UserId().sZenteRixUA,
                     privilegeUseIAP = 0
                 };
                 api.Finish(response);
             }
             catch
             {

             }
         }

         public void getCurrentUserInfo(H5SdkApi api)
         {
             try
             {
                 // A user who is not logged in gets error code -1 and no user data.
                 if (!CenterInfo.Instance().bLogined)
                 {
                     api.Error(-1, "User Not login yet", "User Not login yet");
                     return;
                 }
                 // isNoble is true for any iNobleState other than 1. channelInfo copies the
                 // current room's tid, sid, pid and presenter nick.
                 var response = new UserInfoResponse
                 {
                     uid = CenterInfo.Instance().UserId().lUid,
                     elriliaToken = CenterInfo.Instance().UserId().sToken,
                     ticketType = CenterInfo.Instance().UserId().iTokenType.ToString(),
                     name = CenterInfo.Instance().sLoginUserNick,
                     nobleInfo = new NobleInfo
                     {
                         isNoble = (CenterInfo.Instance().iNobleState != 1),
                         uid = CenterInfo.Instance().UserId().lUid,
                         nobleLevel = CenterInfo.Instance().iNobleLevel,
                         channelInfo = new ChannelInfo
                         {
                             tid  = CenterInfo.Instance().lRoomTid,
                             sid = CenterInfo.Instance().lRoomSid,
                             pid  = CenterInfo.Instance().lRoomPid,
                             presenterNick = CenterInfo.Instance().sRoomPresenterNick,
                         }
                     }
                 };
                 api.Finish(response);
             }
             catch
             {

             }
         }

         /// <summary>
         /// Answers regardless of login state. The room ids and game id are sent as strings while
         /// presenterId stays numeric, subscribeState is always 1, and bRoomLiving maps to 1 or 0.
         /// </summary>
         public void currentChannelInfo(H5SdkApi api)
         {
            try
            {
                var response = new CurrentChannelResponse
                {
                    topSid = CenterInfo.Instance().lRoomTid.ToString(),
                    subSid = CenterInfo.Instance().lRoomSid.ToString(),
                    presenterId = CenterInfo.Instance().lRoomPid,
                    presenterName = CenterInfo.Instance().sRoomPresenterNick,
                    currentNickName = CenterInfo.Instance().sLoginUserNick,
                    currentUid = CenterInfo.Instance().lCurrentUid,
                    presenterLogoUrl = CenterInfo.Instance().sRoomPresenterAvatar,
                    gameId = CenterInfo.Instance().iRoomGameID.ToString(),
                    subscribeState = 1,
                    isLiving = CenterInfo.Instance().bRoomLiving ? 1 : 0,
                };

                api.Finish(response);
            }
            catch
            {

            }
        }

         /// <summary>
         /// Arguments for joinChannel: sid and subsid are passed on to SwitchRoom, and liveuid
         /// decides whether a switch happens.
         /// </summary>
         internal class joinChannelParams : InvokeParameter
         {
             public long sid { get; set; }
             public long subsid { get; set; }
             public long liveuid { get; set; }
         }
         public void joinChannel(H5SdkApi api, joinChannelParams param)
         {
             try
             {
                 // The request is logged through CommImpl before any decision, so ignored requests
                 // are recorded as well.
                 TafLog log = new TafLog(string.Format("H5SDKAPIFuction: joinChannel sid={0}, subsid={1}, liveuid={2}", param.sid, param.subsid, param.liveuid), false);
                 CommImpl.Impl.PostMessage(log);

                 // When tafRegister exists and bAnchor is set, the request is acknowledged without
                 // switching rooms.
                 if (NetImpl.Impl.tafRegister != null && NetImpl.Impl.tafRegister.bAnchor)
                 {
                     api.Finish(null);
                     return;
                 }

                 // Switches only when liveuid is positive and differs from the current lRoomPid.
                 // Example: with lRoomPid 500, liveuid 0 or 500 is only acknowledged, while 600
                 // triggers SwitchRoom.
                 if (param.liveuid > 0 && param.liveuid != CenterInfo.Instance().lRoomPid)
                 {
                     CenterInfo.Instance().SwitchRoom(param.liveuid, param.sid, param.subsid, "");
                 }
                 api.Finish(null);
             }
             catch
             {

             }
         }

         /// <summary>
         /// Arguments for sendGift. Both are declared as long but are narrowed to int when passed
         /// on.
         /// </summary>
         internal class sendGiftParams : InvokeParameter
         {
             public long giftId { get; set; }
             public long giftCount { get; set; }
         }
         public void sendGift(H5SdkApi api, sendGiftParams param)
         {
             try
             {
                 TafLog log = new TafLog(string.Format("H5SDKAPIFuction: sendGift giftId={0}, giftCount={1}", param.giftId, param.giftCount), false);
                 CommImpl.Impl.PostMessage(log);

                 // Finish is called before reqQuickSendGift, so the reply does not depend on how
                 // the send turns out.
                 api.Finish(null);
                 // In the default unchecked context these casts keep only the low 32 bits, so
                 // values above int.MaxValue arrive changed.
                 H5SDKSendGift.Instance().reqQuickSendGift((int)param.giftId, (int)param.giftCount);
             }
             catch
             {

             }
         }

    }
}
