/*
 * Answers calls that a hosted H5 page makes through H5SdkApi. Each handler reads the current
 * login, user and room state from CenterInfo.Instance. It completes the call with api.Finish and a
 * response object, or with api.Error. getScreenSize reports only what setSize stored, so setSize
 * must run first. openUrl goes through OpenTelmeTo, which turns telmeto links into recharge or
 * noble screens via DispatcherProxy and sends other http or https links to the system browser,
 * while sendGift hands the request to the RenraVelSendGift singleton.
 */
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using BelvaTra.WebViewCtrl.H5SDK;
using BelvaTra.WebViewCtrl.H5SDK.Parameters;
using BelvaTra.WebViewCtrl.H5SDK.Responses;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPBusiness;
using static Zenterix.MsgBus.UPWork.ShowRecharge;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Web;
using System.Windows;

namespace Zenterix.Recharge.Guard
{
    class RenraVelAPIFunction
    {
        /// <summary>
        /// Both stay 0 until setSize is called, and getScreenSize returns them as they are.
        /// </summary>
        private int _width = 0;
        private int _height = 0;

        public void setSize(int width,int height)
        {
            _width = width;
            _height = height;
        }
        public void getAppInfo(H5SdkApi api)
        {
            try
            {
                // systemVersion and appName are fixed text, privilegeUseIAP is always 0, and
                // appVersion is the entry assembly's version; if building the response throws, the
                // call gets neither Finish nor Error.
                api.Finish(new GetAppInfoResponse() {
                    systemVersion = "19.7.3.1",
                    appVersion = Assembly.GetEntryAssembly().GetName().Version.ToString(),
                    appName = "zenterix-pc",
                    zenterixUA = CenterInfo.Instance.UserId().sZenteRixUA,
                    privilegeUseIAP = 0
                });
            }
            catch
            {

            }
        }
        public void showLogin(H5SdkApi api)
        {
            // A logged-out user only starts the LoginService login and the call is not finished
            // here; a logged-in user gets an immediate Finish with no data.
            if (!CenterInfo.Instance.UserInfo.bLogined)
            {
                LoginService.Instance.Login();
            }
            else
            {
                api.Finish(null);
            }

        }
        public void getScreenSize(H5SdkApi api)
        {
            ScreenSizeResponse apiResult = new ScreenSizeResponse();
            apiResult.screenWidth = _width;
            apiResult.screenHeight = _height;
            api.Finish(apiResult);
        }
        public void getCurrentUserInfo(H5SdkApi api)
        {
            try
            {
                // The response mixes UserInfo fields with UserId() fields and the current room's
                // tid, sid, pid and presenter nick; logged-out callers get code -1 with the same
                // text as both message and detail.
                if (CenterInfo.Instance.UserInfo.bLogined)
                {
                    api.Finish(new UserInfoResponse()
                    {
                        uid = CenterInfo.Instance.UserInfo.lCurUid,
                        elriliaToken = CenterInfo.Instance.UserId().sToken,
                        ticketType = CenterInfo.Instance.UserId().iTokenType.ToString(),
                        name = CenterInfo.Instance.UserInfo.sNick,
                        nobleInfo = new NobleInfo()
                        {
                            isNoble = !(CenterInfo.Instance.UserInfo.iNobleState == 1),
                            uid = CenterInfo.Instance.UserId().lUid,
                            nobleLevel = CenterInfo.Instance.UserInfo.iNobleLevel,
                            channelInfo = new ChannelInfo()
                            {
                                tid = CenterInfo.Instance.lRoomTid,
                                sid = CenterInfo.Instance.lRoomSid,
                                pid = CenterInfo.Instance.lRoomPid,
                                presenterNick = CenterInfo.Instance.sRoomPresenterNick
                            }
                        },
                    });
                }
                else
                {
                    api.Error(-1, "User Not login yet", "User Not login yet");
                }
            }
            catch
            {
            }
        }
        public void currentChannelInfo(H5SdkApi api)
        {
            try
            {
                // subscribeState is always 1 and isLiving maps bRoomLiving to 1 or 0; topSid,
                // subSid and gameId go out as strings while presenterId and currentUid stay
                // numeric.
                api.Finish(new CurrentChannelResponse()
                {
                    topSid = CenterInfo.Instance.lRoomTid.ToString(),
                    subSid = CenterInfo.Instance.lRoomSid.ToString(),
                    presenterId = CenterInfo.Instance.lRoomPid,
                    presenterName = CenterInfo.Instance.sRoomPresenterNick,
                    currentNickName = CenterInfo.Instance.UserInfo.sNick,
                    currentUid = CenterInfo.Instance.UserInfo.lCurUid,
                    presenterLogoUrl = CenterInfo.Instance.sRoomPresenterAvatar,
                    gameId = CenterInfo.Instance.iRoomGameID.ToString(),
                    subscribeState = 1,
                    isLiving = CenterInfo.Instance.bRoomLiving?1:0
                });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Only liveuid drives behaviour in joinChannel; sid and subsid are only written to the
        /// log.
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
                Logging.Impl.Info($"H5SDKAPIFuction: joinChannel sid={param.sid}, subsid={param.subsid}, liveuid={param.liveuid}");
                // When the current user is the room's presenter, the page gets success without any
                // room switch.
                if (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserInfo.lCurUid)//解决首麦慢于进房间消息出现的情况
                {
                    api.Finish(null);
                    return;
                }

                // A liveuid of 0 also ends in success with no switch; otherwise the switch is
                // requested by presenter uid alone, with empty or zero values for the other
                // arguments.
                if (param.liveuid != 0)
                {
                    DispatcherProxy.SwitchRoom(true, param.liveuid, "", "", "", 0, "");
                }
                api.Finish(null);
            }
            catch
            {
            }
        }

        internal class sendGiftParams : InvokeParameter
        {
            public long giftId { get; set; }
            public long giftCount { get; set; }
        }

        public void sendGift(H5SdkApi api, sendGiftParams param)
        {
            try
            {
                Logging.Impl.Info($"H5SDKAPIFuction: sendGift giftId={param.giftId}, giftCount={param.giftCount}");
                // Both values are cast from long to int unchecked, so 4294967297 becomes 1 and
                // larger values can turn negative, which reqQuickSendGift then ignores.
                RenraVelSendGift.Instance().reqQuickSendGift((int)param.giftId, (int)param.giftCount);
                // Success is reported as soon as the request is handed over; the outcome and any
                // refusal are shown to the user in a message box by RenraVelSendGift, not returned
                // to the page.
                api.Finish(null);
            }
            catch
            {
            }
        }

        internal class openUrlParam : InvokeParameter
        {
            /// <summary>
            /// Defaults to empty, which OpenTelmeTo rejects with "url is null".
            /// </summary>
            public String url { get; set; } = "";
        }
        /// <summary>
        /// Success or failure follows OpenTelmeTo. The failure text it returns is passed to the
        /// page as the error detail.
        /// </summary>
        public void openUrl(H5SdkApi api, openUrlParam param)
        {
            string output = "";
            // A telmeto action that needs login returns false with output still set to "finish",
            // so a logged-out user's page receives that word as the error detail while login
            // starts.
            bool bRes = OpenTelmeTo(param.url, out output);
            if (bRes)
            {
                Logging.Impl.Info($"MB H5SDKAPIFuction: openUrl url:{param.url}");
                api.Finish(null);
            }
            else
            {
                Logging.Impl.Info($"MB H5SDKAPIFuction: openUrl Fail url:{param.url}, failInfo{output}");
                api.Error(-1, "openUrl错误", output);
            }
        }
        /// <summary>
        /// Links carrying an telmeto query value open client screens. Any other absolute http or
        /// https link opens in the system browser. Returns false with a reason in output for
        /// everything else, including any exception.
        /// </summary>
        public bool OpenTelmeTo(string url, out string output)
        {
            try
            {
                if (String.IsNullOrEmpty(url))
                {
                    output = "url is null";
                    return false;
                }
                output = "finish";
                string realUrl = url;
                // This is a plain substring test, so "xtelmeto=" also matches. The parsed query
                // below must still contain an "telmeto" key, or the call fails with "telmeto is
                // null".
                if (realUrl.Contains("telmeto="))
                {
                    // new Uri throws on a relative address, and the catch below then returns the
                    // exception text as output.
                    Uri uri = new Uri(realUrl);
                    // ParseQueryString accepts the leading question mark in uri.Query and decodes
                    // the values; for ?telmeto=recharge&product_type=3 it yields action recharge
                    // and product type 3.
                    var baseRet = HttpUtility.ParseQueryString(uri.Query);
                    if (baseRet == null || baseRet.Count <= 0 || baseRet["telmeto"] == null)
                    {
                        output = "telmeto is null";
                        return false;
                    }
                    string action = baseRet["telmeto"];
                    // Matching is exact and case-sensitive, so a value such as Recharge goes to
                    // default.
                    switch (action)
                    {
                        case "recharge":
                            {
                                if (!CenterInfo.Instance.UserInfo.bLogined)
                                {
                                    BelvaTra.Log.Logging.Impl.Info($"User is UnLogin: {CenterInfo.Instance.UserInfo.bLogined}");
                                    LoginService.Instance.Login();
                                    return false;
                                }
                                long anchorUid = 0;
                                int productType = 0;
                                if (baseRet["anchor_uid"] != null)
                                {
                                    long.TryParse(baseRet["anchor_uid"], out anchorUid);
                                    if (anchorUid > 0 && anchorUid == CenterInfo.Instance.lRoomPid)
                                    {
                                        int lGameId = CenterInfo.Instance.iRoomGameID;
                                    }
                                }
                                if (baseRet["product_type"] != null)
                                {
                                    // A missing or unparsable product_type leaves productType at
                                    // 0.
                                    int.TryParse(baseRet["product_type"], out productType);
                                }
                                // Only 2 and 3 pick a specific channel; 0, 1 and every other value
                                // keep RechargeType.All, so product_type=3 opens the Gold screen
                                // on GuardKing.
                                RechargeType channel = RechargeType.All;
                                if (productType == 2)
                                {
                                    channel = RechargeType.Guard;
                                }
                                else if (productType == 3)
                                {
                                    channel = RechargeType.GuardKing;
                                }
                                DispatcherProxy.ShowToRecharge(ShowType.Gold, channel);
                            }
                            return true;
                        // Both action values open the Noble screen with RechargeType.All, after
                        // the same login check that recharge uses.
                        case "opennoble":
                        case "nobility":

                            if (!CenterInfo.Instance.UserInfo.bLogined)
                            {
                                BelvaTra.Log.Logging.Impl.Info($"User is UnLogin: {CenterInfo.Instance.UserInfo.bLogined}");
                                LoginService.Instance.Login();
                                return false;
                            }
                            else
                            {
                                long anchorUid = 0;
                                if (baseRet["anchor_uid"] != null)
                                {
                                    long.TryParse(baseRet["anchor_uid"], out anchorUid);
                                    if (anchorUid > 0 && anchorUid == CenterInfo.Instance.lRoomPid)
                                    {
                                        int lGameId = CenterInfo.Instance.iRoomGameID;
                                    }
                                }
                                DispatcherProxy.ShowToRecharge(ShowType.Noble, RechargeType.All);


                            }
                            return true;

                        // An unknown telmeto value falls through to the browser check below, so a
                        // web link with an unknown action still opens in the browser.
                        default:
                            break;
                    }
                }
                string strUrl = realUrl;
                // Only absolute http or https addresses reach the browser, where the shell opens
                // the normalized AbsoluteUri with the default handler; a relative path or another
                // scheme such as ftp ends with "url is not support".
                if (strUrl.Length > 0
                    && Uri.TryCreate(strUrl, UriKind.Absolute, out Uri webUri)
                    && (webUri.Scheme == Uri.UriSchemeHttp || webUri.Scheme == Uri.UriSchemeHttps))
                {
                    //指向浏览器打开.
                    Process.Start(new ProcessStartInfo(webUri.AbsoluteUri) { UseShellExecute = true });
                    return true;
                }
                output = "url is not support";
                return false;
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, becomes the error detail that
                // openUrl hands back to the page.
                output = e.ToString();
                return false;
            }
        }

    }
}
