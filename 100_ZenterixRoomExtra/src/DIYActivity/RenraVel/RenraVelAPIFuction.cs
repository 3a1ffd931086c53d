/*
 * Answers calls from an H5 page hosted in a WebView. Each public method takes the H5SdkApi
 * request, reads login, user and room state from the shared CenterInfo.Instance, and replies
 * through api.Finish or api.Error. The screen size is the only state kept here, so setSize must
 * run before getScreenSize or the page gets 0 by 0. joinChannel and sendGift hand off to
 * DispatcherProxy.SwitchRoom and RenraVelSendGift, and they reply as soon as the hand-off is made,
 * not after it completes.
 */
using Zenterix.MsgBus;
using BelvaTra.WebViewCtrl.H5SDK;
using BelvaTra.WebViewCtrl.H5SDK.Parameters;
using BelvaTra.WebViewCtrl.H5SDK.Responses;
using System;
using System.Reflection;

namespace Zenterix.RoomExtra.DIYActivity.RenraVel
{
    class RenraVelAPIFuction
    {
        /// <summary>
        /// setSize stores these and getScreenSize reports them unchanged; both stay 0 until setSize
        /// is called.
        /// </summary>
        int _width = 0;
        int _height = 0;
        public void setSize(int width, int height)
        {
            _width = width;
            _height = height;
        }

        public void getAppInfo(H5SdkApi api)
        {
            // The empty catch swallows any failure while reading state, so the page then gets
            // neither Finish nor Error; the other handlers here follow the same pattern.
            try
            {
                string sSysVer = "19.7.3.1";
                string appVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
                string appName = "zenterix-pc";
                int privilegeUseIAP = 0;//0 不具备
                string zenterixUA = Zenterix.MsgBus.CenterInfo.Instance.UserId().sZenteRixUA;   //新登录UA

                api.Finish(new GetAppInfoResponse() { systemVersion = sSysVer, appVersion = appVersion, appName = appName, zenterixUA = zenterixUA, privilegeUseIAP = privilegeUseIAP });
            }
            catch { }
        }

        public void showLogin(H5SdkApi api)
        {
            // A logged-out user is sent to login and this method returns without Finish, so the
            // page is not answered from here; only an already logged-in user gets an immediate
            // Finish.
            if (!CenterInfo.Instance.UserInfo.bLogined)
            {
                BelvaTra.Login.LoginService.Instance.Login(null);
            }
            else
            {
                api.Finish();
            }
        }

        public void getScreenSize(H5SdkApi api)
        {
            ScreenSizeResponse response = new ScreenSizeResponse();
            response.screenWidth = _width;
            response.screenHeight = _height;
            api.Finish(response);
        }

        public void getCurrentUserInfo(H5SdkApi api)
        {
            try
            {
                // Logged-out callers get error code -1 and the method returns before any user
                // field is read.
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    api.Error(-1, "User Not login yet", "User Not login yet");
                    return;
                }

                UserInfoResponse response = new UserInfoResponse();
                response.uid = CenterInfo.Instance.UserInfo.lCurUid;
                response.elriliaToken = CenterInfo.Instance.UserId().sToken;
                response.ticketType = CenterInfo.Instance.UserId().iTokenType.ToString();
                response.name = CenterInfo.Instance.UserInfo.sNick;

                NobleInfo nobleInfo = new NobleInfo();
                // isNoble is false only when iNobleState is exactly 1; every other value,
                // including 0, reports true.
                nobleInfo.isNoble = CenterInfo.Instance.UserInfo.iNobleState == 1 ? false : true;
                nobleInfo.uid = CenterInfo.Instance.UserId().lUid;
                nobleInfo.nobleLevel = CenterInfo.Instance.UserInfo.iNobleLevel;

                ChannelInfo channelInfo = new ChannelInfo();
                channelInfo.tid = CenterInfo.Instance.lRoomTid;
                channelInfo.sid = CenterInfo.Instance.lRoomSid;
                channelInfo.pid = CenterInfo.Instance.lRoomPid;
                channelInfo.presenterNick = CenterInfo.Instance.sRoomPresenterNick;

                nobleInfo.channelInfo = channelInfo;
                response.nobleInfo = nobleInfo;

                api.Finish(response);
            }
            catch { }
        }

        public void currentChannelInfo(H5SdkApi api)
        {
            try
            {
                CurrentChannelResponse response = new CurrentChannelResponse();
                response.topSid = CenterInfo.Instance.lRoomTid.ToString();
                response.subSid = CenterInfo.Instance.lRoomSid.ToString();
                response.presenterId = CenterInfo.Instance.lRoomPid;
                response.presenterName = CenterInfo.Instance.sRoomPresenterNick;
                response.currentNickName = CenterInfo.Instance.UserInfo.sNick;
                response.currentUid = CenterInfo.Instance.UserInfo.lCurUid;
                response.presenterLogoUrl = CenterInfo.Instance.sRoomPresenterAvatar;
                response.gameId = CenterInfo.Instance.iRoomGameID.ToString();
                // subscribeState is always 1 whatever the user is; isLiving maps bRoomLiving to 1
                // or 0.
                response.subscribeState = 1;
                response.isLiving = CenterInfo.Instance.bRoomLiving ? 1 : 0;
                api.Finish(response);
            }
            catch { }
        }

        //跳转房间参数
        internal class joinChannelParams : InvokeParameter
        {
            /// <summary>
            /// All three default to 0, and joinChannel treats a liveuid of 0 as having no target.
            /// </summary>
            public long sid { get; set; } = 0;
            public long subsid { get; set; } = 0;
            public long liveuid { get; set; } = 0;
        }
        public void joinChannel(H5SdkApi api, joinChannelParams param)
        {
            try
            {
                BelvaTra.Log.Logging.Impl.Info($"H5SDKAPIFuction: joinChannel sid={param.sid}, subsid={param.subsid}, liveuid={param.liveuid}");

                //自己是主播
                if (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserInfo.lCurUid)
                {
                    // When the current user is the room's presenter, the request is acknowledged
                    // without switching rooms.
                    api.Finish();
                    return;
                }

                // Only liveuid selects the target; sid and subsid are logged but not passed on.
                // Example: sid=10, subsid=20, liveuid=0 logs the ids and only calls Finish.
                if (param.liveuid != 0)
                {
                    //当前房间切换通知
                    DispatcherProxy.SwitchRoom(true, param.liveuid, "", "", "", 0, "");
                }
                api.Finish();
            }
            catch { }
        }


        internal class sendGiftParams : InvokeParameter
        {
            public long giftId { get; set; } = 0;
            public long giftCount { get; set; } = 0;
        }

        //送礼物
        public void sendGift(H5SdkApi api, sendGiftParams param)
        {
            try
            {
                BelvaTra.Log.Logging.Impl.Info($"H5SDKAPIFuction: sendGift giftId={param.giftId}, giftCount={param.giftCount}");
                // Ids and counts are narrowed to int, and reqQuickSendGift silently drops
                // non-positive values. Finish below is sent right after the request is made, not
                // after the payment result arrives.
                RenraVelSendGift.Instance().reqQuickSendGift((int)param.giftId, (int)param.giftCount);
                api.Finish();
            }
            catch { }
        }
    }
}
