/*
 * Handles a click on a WeChat mini-game advert and reports it. OnOpenAppletGameMsg builds an
 * OpenWXAppletGame message, then either opens the game or shows a login guide window, depending on
 * HasLoginWeChat. It then sends WelriTo, AMS and metric events. AMS payloads are JSON built by
 * GetAmsReportEventJson or its V2 form from the advert's extra-info JSON, and are handed to the
 * callback given to the constructor, which does the posting. Static helpers tell the WeChat 4 main
 * window from its login window by window style, RunWeChatExe starts the client found through the
 * registry, and guide windows are tracked in dictGuidWnd by advert id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http.Headers;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using Microsoft.Win32;
using BelvaTra.UI;
using AMSSdk = Zenterix.Advertise.AMSPcSdk;
using static BelvaTra.UI.Helper;
using Zenterix.Advertise.WeChatGame.View;
using static System.Threading.Thread;

namespace Zenterix.Advertise.WeChatGame.Model
{
    public partial class JSSDKWrapper
    {
        // 上报ads/click API信息字符串给AMSSDK并上报AMS
        private Action<string, string, string, long, int> actAMSPostReport = null;
        /// <summary>
        /// jssdk
        /// </summary>
        /// <param name="actAmsReport"></param>
        public JSSDKWrapper(Action<string, string, string,long,int> actAmsReport)
        {
            // Used only by DoPCAmsExtraReportAsync; a null callback is allowed and means the AMS
            // JSON is still built but never sent.
            actAMSPostReport = actAmsReport;
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            try
            {
                //1，批量设定 非同源或静态连接 最大连接数 (50)
                if (ServicePointManager.DefaultConnectionLimit < 50)
                {
                    // This only raises the process-wide static limit; a value already above 50 is
                    // left unchanged.
                    ServicePointManager.DefaultConnectionLimit = 50;
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[JSSDK] init error:" + ex.Message);
            }
        }


        /// <summary>
        /// 打开小程序游戏消息
        /// </summary>
        /// <param name="gameInfo"></param>
        /// <param name="iAdFrom"></param>
        public void OnOpenAppletGameMsg(OpenMiniGame gameInfo, int iAdFrom, string wxType, VelreNex.WeChatGame.WXAppletStartReprotInfo reportInfo)
        {
            try
            {
                // adv id为空，无法判断
                if (string.IsNullOrEmpty(gameInfo.AdvId))
                {
                    WXAppletLog.LogError("[JSSDK] sAdvId is null!");
                    // Returning here skips every report below, so a click without an advert id
                    // leaves no AMS, WelriTo or metric trace apart from this log line.
                    return;
                }

                VelreNex.WeChatGame.OpenWXAppletGame msg = new VelreNex.WeChatGame.OpenWXAppletGame();
                msg.sAdvId = gameInfo.AdvId;
                msg.sAdvConfig = gameInfo.AdvConfig;
                msg.sJumpUrl = gameInfo.JumpUrl;
                msg.sExtraInfo = gameInfo.WxAdAppJson;
                msg.iAdFrom = iAdFrom;
                // The message carries its own AMS JSON for event 4000000, built whatever iAdFrom
                // is; the separately posted reports below are gated on iAdFrom by
                // DoPCAmsExtraReportAsync.
                msg.sAmsEventConfig = GetAmsReportEventJson(4000000, gameInfo.WxAdAppJson, wxType);
                msg.adenvReqUniqId = gameInfo.AdEnvReqUniqId;
                msg.ShowType = gameInfo.AdType;
                // Each Extra value becomes its UTF-8 bytes, so "abc" becomes 3 bytes and a null
                // value becomes an empty array; a null Extra leaves msg.extra null.
                msg.extra = gameInfo.Extra?.ToDictionary(kv => kv.Key, kv => System.Text.Encoding.UTF8.GetBytes(kv.Value ?? ""));
                msg.report = reportInfo;

                // The login state is read once and reused, so the open-or-guide branch and the
                // 4006006/4006007 branch below always agree, even if the login state changes in
                // between.
                bool bIsLogin = HasLoginWeChat();
                // 这分支执行时已经登录了微信, 走的这个
                if (bIsLogin)
                {
                    // 执行点击动作
                    DoOpenAppletGame(msg, gameInfo.Process);


                    // 后续补充hiisees上报
                    List<Tuple<string, string>> oStructValToken = GetWelriToCommonParam(msg.sAdvId, msg.iAdFrom);
                    // This event is reported with adid and adsource only; the guide branch sends a
                    // different event name with an added status pair.
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/wechat_open_game", "", oStructValToken);
                }
                else
                {
                    ShowLoginWeChatGuideWnd(msg, gameInfo.Process, wxType);


                    // 后续mai pm
                    List<Tuple<string, string>> oStructValToken = GetWelriToCommonParam(msg.sAdvId, msg.iAdFrom);
                    // The null-conditional is a guard only; GetWelriToCommonParam always returns a
                    // new list.
                    oStructValToken?.Add(new Tuple<string, string>("status", "0"));
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/wechat_login_popup", "", oStructValToken);
                }
                
                // These AMS reports run for both branches, but only after the open or guide call
                // has returned, so an exception there skips all of them through the catch. Only
                // iAdFrom 0 reaches the callback.
                DoPCAmsExtraReportAsync(msg.iAdFrom, 4000000, 0, msg.sExtraInfo, gameInfo.AdvId, wxType);
                // 点击上报
                DoPCAmsExtraReportAsync(msg.iAdFrom, 4006001, 0, msg.sExtraInfo, gameInfo.AdvId, wxType);
                // 上报打开后请求，区分点击之后是否已登录微信
                if (bIsLogin)
                {
                    DoPCAmsExtraReportAsync(msg.iAdFrom, 4006006, 0, msg.sExtraInfo, gameInfo.AdvId, wxType);
                    QualityReport(WXGameReportState.kClickAdLogin, iAdFrom, gameInfo.AdvId);
                }
                else
                {
                    // Act code 2 routes this event through GetAmsReportEventJsonV2, so its JSON
                    // carries act_code; the other three calls use act code 0 and the V1 payload,
                    // which has no act_code.
                    DoPCAmsExtraReportAsync(msg.iAdFrom, 4006007, 2, msg.sExtraInfo, gameInfo.AdvId, wxType);
                    QualityReport(WXGameReportState.kClickAdNoLogin, iAdFrom, gameInfo.AdvId);
                }
                WXAppletLog.LogInfo(string.Format("[JSSDK] click WXGame id:{0}, is login:{1}", gameInfo.AdvId, bIsLogin));
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[JSSDK] OnOpenAppletGameMsg error:" + ex.Message + ",id:" + gameInfo.AdvId);
            }
        }
        
        /// <summary>
        /// 执行打开微信小程序动作
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="iProcess"></param>
        public void DoOpenAppletGame(VelreNex.WeChatGame.OpenWXAppletGame msg, int iProcess)
        {
            InvokeOnUIAsync(() =>
            {
            });
        }

       
        /// <summary>
        /// Win32 index for the window style value; both finders below read it.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const uint WS_MINIMIZEBOX = 0x20000; //最小化按钮
        private const uint WS_MAXIMIZEBOX = 0x10000; //最大化按钮

        /// <summary>
        /// 获取微信 4.0 业务窗口
        /// </summary>
        /// <returns></returns>
        public static IntPtr FindWeChat4MainWnd()
        {
            // Looks up a top-level window by this class name, trying the Chinese title first and
            // then the English one. FindWindow returns one match, so only that window's style is
            // examined.
            IntPtr hwnd = FindWindow("Qt51514QWindowIcon", "微信");
            if (hwnd == IntPtr.Zero)
            {
                hwnd = FindWindow("Qt51514QWindowIcon", "Weixin");
            }

            if (hwnd == IntPtr.Zero)
            {
                return IntPtr.Zero;
            }

            // The style bits fit in the low 32 bits, so the pointer-sized value is narrowed to
            // uint before masking.
            uint style = (uint)GetWindowLongPtr(hwnd, GWL_STYLE).ToInt64();
            bool bIsMaximize = (uint)(style & WS_MAXIMIZEBOX) != 0;
            bool bIsMinimize = (uint)(style & WS_MINIMIZEBOX) != 0;
            // The main window is the one with both boxes. Example: style 0x30000 has 0x20000 and
            // 0x10000 set and is returned; style 0x20000 alone is rejected here and by
            // FindWeChat4LoginWnd.
            if (bIsMaximize && bIsMinimize)
            {
                return hwnd;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// 获取微信 4.0 登录窗口
        /// </summary>
        /// <returns></returns>
        public static IntPtr FindWeChat4LoginWnd()
        {
            IntPtr hwnd = FindWindow("Qt51514QWindowIcon", "微信");
            if (hwnd == IntPtr.Zero)
            {
                hwnd = FindWindow("Qt51514QWindowIcon", "Weixin");
            }

            if (hwnd == IntPtr.Zero)
            {
                return IntPtr.Zero;
            }

            uint style = (uint)GetWindowLongPtr(hwnd, GWL_STYLE).ToInt64();
            bool bIsMaximize = (uint)(style & WS_MAXIMIZEBOX) != 0;
            bool bIsMinimize = (uint)(style & WS_MINIMIZEBOX) != 0;
            // Uses the same lookup as FindWeChat4MainWnd, so for a given window at most one of the
            // two returns a handle; a style with neither box, such as 0, qualifies here.
            if (!bIsMaximize && !bIsMinimize)
            {
                return hwnd;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// 根据注册表查找WeChat.exe的路径，并启动WeChat.exe进程，避免依赖ProgIDAndAppPath那个对象
        /// 兼容微信3 && 微信4
        /// </summary>
        public void RunWeChatExe()
        {
            try
            {
                // The view follows the bitness of the OS rather than the process, so a 32-bit
                // process on 64-bit Windows still opens the 64-bit view.
                RegistryView nView = Environment.Is64BitOperatingSystem
                    ? RegistryView.Registry64
                    : RegistryView.Registry32;
                using (RegistryKey localkey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, nView))
                {
                    string? sExePath = null;
                    // The 4.x key and Weixin.exe are tried first. The 3.x key and WeChat.exe below
                    // are tried only when this block produced no path, which includes a key whose
                    // InstallPath is empty or not a string.
                    using (RegistryKey reg = localkey.OpenSubKey(@"SOFTWARE\Tencent\Weixin"))
                    {
                        if (reg != null)
                        {
                            object obj = reg.GetValue("InstallPath");
                            string sInstallPath = obj as string;
                            if (!string.IsNullOrEmpty(sInstallPath))
                            {
                                sExePath = Path.Combine(sInstallPath, "Weixin.exe");
                            }
                            else
                            {
                                WXAppletLog.LogError("[JSSDK] RunWeChatExe WeChat 4.0 InstallPath is null or empty");
                            }
                        }
                        else
                        {
                            WXAppletLog.LogError("[JSSDK] RunWeChatExe NotFound 4.0 WeChat InstallPath");
                        }
                        
                    }

                    // 尝试从微信3.x里找
                    if (sExePath == null)
                    {
                        using (RegistryKey reg = localkey.OpenSubKey(@"SOFTWARE\Tencent\WeChat"))
                        {
                            if (reg != null)
                            {
                                object obj = reg.GetValue("InstallPath");
                                string sInstallPath = obj as string;
                                if (!string.IsNullOrEmpty(sInstallPath))
                                {
                                    sExePath = Path.Combine(sInstallPath, "WeChat.exe");
                                }
                                else
                                {
                                    WXAppletLog.LogError("[JSSDK] RunWeChatExe WeChat 3.0 InstallPath is null or empty");
                                }
                            }
                            else
                            {
                                WXAppletLog.LogError("[JSSDK] RunWeChatExe NotFound 3.0 WeChat InstallPath");
                            }
                        }

                    }

                    // Neither key gave a path; both failures were already logged above, so this
                    // returns without another message.
                    if (sExePath == null)
                    {
                        return;
                    }

                    // The registry value is not otherwise checked against the disk, so an
                    // InstallPath pointing at a removed client ends here.
                    if (!File.Exists(sExePath))
                    {
                        WXAppletLog.LogError("[JSSDK] RunWeChatExe WeChat exe not found at " + sExePath);
                        return;
                    }

                    ProcessStartInfo oStartInfo = new();
                    oStartInfo.FileName = sExePath;
                    // Shell execute starts the exe as a separate process; the returned Process
                    // object is not kept or waited on.
                    oStartInfo.UseShellExecute = true;

                    Process.Start(oStartInfo);
                    WXAppletLog.LogInfo("[JSSDK] RunWeChatExe success, path:" + sExePath);
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the registry or from the launch, is logged and swallowed, so
                // callers get no failure signal.
                WXAppletLog.LogError("[JSSDK] RunWeChatExe error! msg:" + ex.Message);
            }
        }

        /// <summary>
        /// 显示登录微信引导窗口
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="iProcess"></param>
        /// <param name="wxType">微信版本, "0"或"2"</param>
        private void ShowLoginWeChatGuideWnd(VelreNex.WeChatGame.OpenWXAppletGame? msg, int iProcess, string wxType)
        {
            try
            {
                // A guide window needs an advert id, which is also the key into dictGuidWnd;
                // without one, nothing is shown.
                if (msg == null || string.IsNullOrEmpty(msg.sAdvId))
                {
                    WXAppletLog.LogError("[JSSDK] open guide wnd error, param is null!");
                    return;
                }

                InvokeOnUIAsync(() =>
                {
                });
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// 微信登录引导窗口被关闭，如果微信登录成功，执行打开小游戏动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoginWeChatGuideWndClosed(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) return;

                // Only a LoginWeChatGuideWnd sender is handled; any other sender, or a window
                // without an open-game message, is ignored.
                LoginWeChatGuideWnd oGuideWnd = sender as LoginWeChatGuideWnd;
                if (oGuideWnd == null) return;

                VelreNex.WeChatGame.OpenWXAppletGame oNormalMsg = oGuideWnd.GetOpenGameMsg();
                if (oNormalMsg == null) return;

                // Drops the tracking entry for this advert id; an id that is not present is
                // skipped.
                if (dictGuidWnd.ContainsKey(oNormalMsg.sAdvId))
                {
                    dictGuidWnd.Remove(oNormalMsg.sAdvId);
                }

                IntPtr hwnd = oGuideWnd.hwndParent;
                oGuideWnd = null;
                InvokeOnUIAsync(() =>
                {
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// 生成ams上报配置文件字符串
        /// </summary>
        /// <param name="lEventId"></param>
        /// <param name="sExtraInfo"></param>
        /// <param name="wxType"></param>
        /// <returns></returns>
        private string GetAmsReportEventJson(long lEventId, string sExtraInfo, string wxType)
        {
            string sRetJson = "";
            try
            {
                // Both version fields come from outside this class: av is the running exe's
                // version and wmpf_sdk_ver is the WeChat version reported by the AMS SDK.
                var oSdkInfo = AMSSdk.SharpWrapper.GetSdkInfo();
                WXAmsEventInfo oAmsInfo = new WXAmsEventInfo();
                oAmsInfo.av = BelvaTra.FXService.Instance.ExeVersion;
                oAmsInfo.wmpf_sdk_ver = oSdkInfo.WeChatVersion;

                EventInfo oEvent = GenerateEventInfo(lEventId, sExtraInfo, wxType);
                // If GenerateEventInfo returned null, events stays null and the serializer writes
                // it as null, so the payload still goes out without any event.
                if (oEvent != null)
                {
                    oAmsInfo.events = new List<EventInfo>();
                    oAmsInfo.events.Add(oEvent);
                }

                // Property names are written exactly as declared (ts, ei, wmpf_sdk_ver) because no
                // naming policy is passed.
                sRetJson = JsonSerializer.Serialize(oAmsInfo);
            }
            catch
            {
            }

            // On any exception the result is an empty string, which DoPCAmsExtraReportAsync still
            // forwards to the callback.
            return sRetJson;
        }

        /// <summary>
        /// 生成ams上报配置文件字符串
        /// </summary>
        /// <param name="lEventId"></param>
        /// <param name="sExtraInfo"></param>
        /// <param name="wxType"></param>
        /// <returns></returns>
        private string GetAmsReportEventJsonV2(long lEventId, int iActCode, string sExtraInfo, string wxType)
        {
            string sRetJson = "";
            try
            {
                var oSdkInfo = AMSSdk.SharpWrapper.GetSdkInfo();
                WXAmsEventInfoV2 oAmsInfo = new WXAmsEventInfoV2();
                oAmsInfo.av = BelvaTra.FXService.Instance.ExeVersion;
                oAmsInfo.wmpf_sdk_ver = oSdkInfo.WeChatVersion;

                // Works like GetAmsReportEventJson, except that the event comes from
                // GenerateEventInfoV2, so its biz object also carries act_code.
                EventInfoV2 oEvent = GenerateEventInfoV2(lEventId, iActCode, sExtraInfo, wxType);
                if (oEvent != null)
                {
                    oAmsInfo.events = new List<EventInfoV2>();
                    oAmsInfo.events.Add(oEvent);
                }

                sRetJson = JsonSerializer.Serialize(oAmsInfo);
            }
            catch
            {
            }

            return sRetJson;
        }
        
        /// <summary>
        /// One AMS event: ts is a millisecond timestamp, ei is the event id passed in (for example
        /// 4006001), and biz holds the advert fields.
        /// </summary>
        public class EventInfo
        {
            public long ts { get; set; }
            public long ei { get; set; }
            public BizInfo biz { get; set; }
        }

        /// <summary>
        /// Identical to EventInfo apart from biz, which adds act_code.
        /// </summary>
        public class EventInfoV2
        {
            public long ts { get; set; }
            public long ei { get; set; }
            public BizInfoWithActCode biz { get; set; }
        }
        
        // 生成eventinfo
        private EventInfo GenerateEventInfo(long lEventId, string sExtraInfo, string wxType)
        {
            try
            {
                EventInfo oInfo = new EventInfo();
                // The epoch is shifted into local time so that it can be subtracted from the local
                // DateTime.Now. Example: for a fixed UTC+8 zone, oStart is 1970-01-01 08:00 local,
                // and the difference equals milliseconds since the Unix epoch.
                System.DateTime oStart = TimeZoneInfo.ConvertTime(new System.DateTime(1970, 1, 1), TimeZoneInfo.Utc, TimeZoneInfo.Local);
                oInfo.ts = (long)(System.DateTime.Now - oStart).TotalMilliseconds;
                oInfo.ei = lEventId;
                oInfo.biz = new BizInfo();

                // With empty extra info the event still goes out, and biz keeps its defaults:
                // empty ids and wx_type 2.
                if (!string.IsNullOrEmpty(sExtraInfo))
                {
                    // Deserialization is case-sensitive by default, so the JSON keys must match
                    // the ADExtraInfo property names exactly. Malformed JSON throws, the catch
                    // returns null, and the payload is sent with no events.
                    var oExtraInfo = JsonSerializer.Deserialize<ADExtraInfo>(sExtraInfo);
                    if (oExtraInfo != null)
                    {
                        oInfo.biz.aid = oExtraInfo.wxAppAdId;
                        oInfo.biz.traceid = oExtraInfo.wxAppTraceId;
                        oInfo.biz.pid = oExtraInfo.wxAppPosId;
                        oInfo.biz.net_log_id = oExtraInfo.wxAppNetLogId;
                        int iWxType = 2;
                        // TryParse changes wx_type only on success: "0" gives 0, while "" or "abc"
                        // leave the default 2, even though the failed parse resets iWxType itself
                        // to 0.
                        if (int.TryParse(wxType, out iWxType))
                        {
                            oInfo.biz.wx_type = iWxType;
                        }
                    }
                }

                return oInfo;
            }
            catch
            {
            }

            // Reached only after an exception; the callers treat null as no event.
            return null;
        }

        // 生成eventinfo
        private EventInfoV2 GenerateEventInfoV2(long lEventId, int iActCode, string sExtraInfo, string wxType)
        {
            try
            {
                EventInfoV2 oInfo = new EventInfoV2();
                System.DateTime oStart = TimeZoneInfo.ConvertTime(new System.DateTime(1970, 1, 1), TimeZoneInfo.Utc, TimeZoneInfo.Local);
                oInfo.ts = (long)(System.DateTime.Now - oStart).TotalMilliseconds;
                oInfo.ei = lEventId;
                oInfo.biz = new BizInfoWithActCode();

                if (!string.IsNullOrEmpty(sExtraInfo))
                {
                    var oExtraInfo = JsonSerializer.Deserialize<ADExtraInfo>(sExtraInfo);
                    if (oExtraInfo != null)
                    {
                        oInfo.biz.aid = oExtraInfo.wxAppAdId;
                        oInfo.biz.traceid = oExtraInfo.wxAppTraceId;
                        oInfo.biz.pid = oExtraInfo.wxAppPosId;
                        oInfo.biz.net_log_id = oExtraInfo.wxAppNetLogId;
                        // act_code is set only inside the extra-info branch, so empty extra info,
                        // or extra info that deserializes to null, sends act_code 0 even when
                        // iActCode is 2.
                        oInfo.biz.act_code = iActCode;
                        int iWxType = 2;
                        if (int.TryParse(wxType, out iWxType))
                        {
                            oInfo.biz.wx_type = iWxType;
                        }
                    }
                }

                return oInfo;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Advert fields for one V1 event. wx_sdk_type is not assigned anywhere shown and stays 2;
        /// wx_type stays 2 unless wxType parses as an integer.
        /// </summary>
        public class BizInfo
        {
            public string aid { get; set; } = "";
            public string traceid { get; set; } = "";
            public string pid { get; set; } = "";
            public int wx_type { get; set; } = 2;
            public int wx_sdk_type { get; set; } = 2;
            public string net_log_id { get; set; } = "";
        }

        /// <summary>
        /// Same fields as BizInfo plus act_code, which defaults to 0.
        /// </summary>
        public class BizInfoWithActCode
        {
            public int act_code { get; set; }
            public string aid { get; set; } = "";
            public string traceid { get; set; } = "";
            public string pid { get; set; } = "";
            public int wx_type { get; set; } = 2;
            public int wx_sdk_type { get; set; } = 2;
            public string net_log_id { get; set; } = "";
        }

        // 广告参数
        public class ADExtraInfo
        {
            // 广告id，用于AMS的ID11参数
            public string wxAppAdId { get; set; } = "";
            // 打点TraceId
            public string wxAppTraceId { get; set; } = "";
            /// <summary>
            /// Copied into biz.pid, and the next property into biz.net_log_id; like the two above,
            /// these JSON keys must be spelled exactly as the properties are.
            /// </summary>
            public string wxAppPosId { get; set; } = "";
            public string wxAppNetLogId { get; set; } = "";
        }


        /// <summary>
        /// Top-level AMS payload for V1 events. This class fills in only av, wmpf_sdk_ver and
        /// events; the other properties keep the defaults shown.
        /// </summary>
        public class WXAmsEventInfo
        {
            public int ct { get; set; } = 1; // 应用程序类型，native为1, h5为0(非必改)
            public int os { get; set; } = 2; // 操作系统类型，iOS为0, android 为1, winform为2(非必改)
            public string av { get; set; } = ""; // 应用程序版本
            public int sdk_st { get; set; } = 2; // sdkType(1 小游戏，2 小程序)
            public string wmpf_sdk_ver { get; set; } = ""; // 小游戏wmpf_sdk_ver版本
            public string pkg { get; set; } = "custom_define.zenterix.pc";
            public List<EventInfo> events { get; set; }
        }

        /// <summary>
        /// Same as WXAmsEventInfo, but its events list holds EventInfoV2.
        /// </summary>
        public class WXAmsEventInfoV2
        {
            public int ct { get; set; } = 1; // 应用程序类型，native为1, h5为0(非必改)
            public int os { get; set; } = 2; // 操作系统类型，iOS为0, android 为1, winform为2(非必改)
            public string av { get; set; } = ""; // 应用程序版本
            public int sdk_st { get; set; } = 2; // sdkType(1 小游戏，2 小程序)
            public string wmpf_sdk_ver { get; set; } = ""; // 小游戏wmpf_sdk_ver版本
            public string pkg { get; set; } = "custom_define.zenterix.pc";
            public List<EventInfoV2> events { get; set; }
        }

        /// <summary>
        /// 执行PC广告ams上报动作
        /// </summary>
        /// <param name="iFromAMS"></param>
        /// <param name="lEid"></param>
        /// <param name="sExtraInfo"></param>
        /// <param name="sAdId"></param>
        /// <param name="wxType"></param>
        public void DoPCAmsExtraReportAsync(int iFromAMS, long lEid, int iActCode, string sExtraInfo, string sAdId, string wxType)
        {
            try
            {
                // 非运营位不上报
                if (iFromAMS != 0)
                {
                    return;
                }

                string sEvents = "";
                // Act code 0 selects the V1 payload without act_code; any other value, such as the
                // 2 used for a click while not logged in, selects V2.
                if (iActCode == 0)
                {
                    sEvents = GetAmsReportEventJson(lEid, sExtraInfo, wxType);
                }
                else
                {
                    sEvents = GetAmsReportEventJsonV2(lEid, iActCode, sExtraInfo, wxType);
                }
                
                // Nothing here awaits: the callback runs on the caller's thread with the JSON, the
                // source tag "JSSDK", the advert id, the event id and the act code. A null
                // callback skips sending.
                actAMSPostReport?.Invoke(sEvents, "JSSDK", sAdId, lEid, iActCode);
            }
            catch (Exception e)
            {
                WXAppletLog.LogError("[JSSDK] DoPCAmsExtraClickReportAsync error! id:" + sAdId 
                                                                                      + ", msg:" 
                                                                                      + e.Message);
            }
        }

        /// <summary>
        /// QualityReport sends the member names as text through ToString, so renaming a member
        /// changes the reported step value.
        /// </summary>
        public enum WXGameReportState
        {
            kClickAdLogin,
            kClickAdNoLogin,
            kGuideWndOpenApplet,
            kH5Ready,
            kJumpGameSuccess,
            kJumpGameFail,
        }

        public void QualityReport(WXGameReportState eState, int iAdFrom, string sAdvId)
        {
            // Sends one metric carrying the step name, the advert id as back_context, the exe
            // version, and iAdFrom as extra; any failure is swallowed.
            try
            {
                // 按需求修改
                BelvaTra.Report.Metric.Report(
                    new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("function", "WXAppletGame"),
                        new Tuple<string, string>("step", eState.ToString()),
                        new Tuple<string, string>("back_context", sAdvId),
                        new Tuple<string, string>("target_version", BelvaTra.FXService.Instance.ExeVersion),
                        new Tuple<string, string>("extra", iAdFrom.ToString())
                    },
                    null,
                    "pc.hypcexe.kiwi.base.view");
            }
            catch
            {
            }
        }

        public List<Tuple<string, string>> GetWelriToCommonParam(string sAdvId, int iAdFrom)
        {
            // Returns a new list on each call, so callers may append their own pairs, as the
            // not-logged-in branch does with status.
            return new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("adid", sAdvId),
                new Tuple<string, string>("adsource", iAdFrom.ToString())
            };
        }

        /// <summary>
        /// The Unicode entry point passes the class name and title as UTF-16, which the Chinese
        /// title needs.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindowW", CharSet = CharSet.Unicode)]
        static extern IntPtr FindWindow([MarshalAs(UnmanagedType.LPWStr)] string className, [MarshalAs(UnmanagedType.LPWStr)] string windowName);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr", SetLastError = true)]
        public static extern IntPtr GetWindowLongPtr64(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        public static extern IntPtr GetWindowLong32(IntPtr hWnd, int nIndex);


        public static IntPtr GetWindowLongPtr(IntPtr hWnd, int nIndex)
        {
            // A 64-bit process calls GetWindowLongPtr, which user32 exports only in 64-bit builds;
            // a 32-bit process uses GetWindowLong, whose 32-bit result fits in the IntPtr.
            if (IntPtr.Size == 8)
                return GetWindowLongPtr64(hWnd, nIndex);
            else
                return GetWindowLong32(hWnd, nIndex);
        }

        /// <summary>
        /// Guide windows keyed by advert id; OnLoginWeChatGuideWndClosed removes an entry when its
        /// window closes.
        /// </summary>
        private Dictionary<string, LoginWeChatGuideWnd> dictGuidWnd = new Dictionary<string, LoginWeChatGuideWnd>();
    }
}
