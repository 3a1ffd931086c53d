/*
 * Turns advertisement landing addresses into actions. Most helpers check the address and post a
 * typed message on the message bus, for a game-station page, live-room entry or URI protocol.
 * OpenUrlByExternal instead hands a web address to the operating system shell. Only that
 * external-browser path rewrites the address first, swapping in a web-token URI when the user is
 * logged in and the query asks for it. Empty or whitespace addresses are logged under the
 * "Advertise" tag and dropped.
 */
using BelvaTra.Log;
using System;
using System.Diagnostics;
using System.Web;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using VelreNex.SolvoVo;

namespace Zenterix.Advertise.Helper
{
    public class AdvertiseHelper
    {
        /// <summary>
        /// 转换URL执行webtoken
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        private static string UrlWebTokenHandle(string sUrl)
        {
            // Starts as the input, so every early exit or caught exception yields the unchanged
            // address.
            string result = sUrl;
            try
            {
                // Logged-out users get the address untouched, because there is no login to attach
                // a token to.
                if (!FXService.Instance!.bLogined)
                {
                    return result;
                }
                var uri = new Uri(sUrl);
                // Only the query string decides the rewrite: a query with checkLogin=1 goes
                // through GetWebTokenUri, while checkLogin=0 or a missing key leaves the address
                // as it is.
                var urlParams = HttpUtility.ParseQueryString(uri.Query);
                if (urlParams.Count > 0 && urlParams["checkLogin"] != null)
                {
                    string? isCheckLogin = urlParams["checkLogin"];
                    if (isCheckLogin == "1")
                    {
                        result = LoginService.Instance!.GetWebTokenUri(sUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                // A relative or malformed address makes the Uri constructor throw; it is logged
                // here and the original string is returned.
                LogUtils.Error("Advertise", ex.Message, 2);
            }
            return result;
        }

        /// <summary>
        /// 跳转游戏站地址消息
        /// </summary>
        /// <param name="sUrl"></param>
        public static void JumpGameStation(string? sUrl)
        {
            if(string.IsNullOrWhiteSpace(sUrl))
            {
                LogUtils.Error("Advertise", "JumpGameStation error, url is null.", 2);
                return;
            }

            var msg = new VelreNex.GameStation.GsAdShow { sUrls = sUrl! };
            MsgService.PostMsg(msg);
        }

        /// <summary>
        /// 进入直播间
        /// </summary>
        public static void EnterWatchRoom(long pid, string sBusinessName)
        {
            EnterWatch enter = new EnterWatch();
            enter.bEnter = true;
            enter.lPid = pid;
            enter.sNick = "advertise";
            enter.BusinessName = sBusinessName;
            // sContext is taken from the room-quality helper at its ResetEntryDo step for this
            // pid.
            enter.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.ResetEntryDo, enter.lPid, "", "advertise to live room");
            MsgService.PostMsg(enter);
        }

        /// <summary>
        /// 通过外部浏览器打开URL
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        public static void OpenUrlByExternal(string? sUrl)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    LogUtils.Error("Advertise", "OpenUrlByExternal error, url is null.", 2);
                    return;
                }
                
                // The token rewrite happens before the scheme check, so the check below judges the
                // address that will actually be launched.
                string url = UrlWebTokenHandle(sUrl!);

                // With UseShellExecute the shell opens whatever it is given, so anything other
                // than an absolute http or https address, such as a file path or another scheme,
                // is refused here.
                if (!IsWebUrl(url))
                {
                    LogUtils.Error("Advertise", "OpenUrlByExternal error, url is not http or https.", 2);
                    return;
                }
                
                var processInfo = new ProcessStartInfo()
                {
                    FileName = url,
                    UseShellExecute = true
                };
                Process.Start(processInfo);
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message, 2);
            }
        }
        
        private static bool IsWebUrl(string url)
        {
            // TryCreate fails for relative strings, so only absolute addresses with an http or
            // https scheme pass.
            return Uri.TryCreate(url, UriKind.Absolute, out Uri? uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// 保持HUYA URI协议
        /// </summary>
        /// <param name="sUrl"></param>
        public static void PostZalneLin(string? sUrl)
        {
            if(string.IsNullOrWhiteSpace(sUrl))
            {
                LogUtils.Error("Advertise", "PostZalneLin error, url is null.", 2);
                return;
            }
                
            var action = new VelreNex.SolvoVo.TelmeTo() { sUrl = sUrl!, sSource = "Zenterix.Advertise"}; 
            MsgService.PostMsg(action);
        }
    }
}
