/*
 * Claims the reward for one ad task launched from a scan, and first waits for the user to log in
 * when needed. The constructor reads the award JSON stored under the ADTaskAwardInfo extra key.
 * From it, it decides whether the coin type is awarded and keeps the award parameters. GetReward
 * either sends the awardADTask request immediately, or opens a login guide window and sets a flag.
 * With that flag set, the next logged-in notice passed to OnLoginChanged sends the request and
 * closes the window. The response handler shows a toast of the granted awards and reports an event
 * whose reward_id comes from sRewardReportId.
 */
using Zenterix.Advertise.WeChatGame.Model;
using Zenterix.Advertise.WeChatGame.View;
using ZENTERIX;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

namespace Zenterix.Advertise.WeChatGame
{
    partial class WXLoginRewardHelper
    {
        /// <summary>
        /// The ad being rewarded. Its sAdvId and sRewardAuth go into the request, and the object
        /// itself is attached as the request context.
        /// </summary>
        private WXAppletAdInfo loginAppInfo;

        /// <summary>
        /// Decided once in the constructor from the award JSON. It sets the initial sRewardReportId
        /// and is included in the request log.
        /// </summary>
        private bool bAwardZenterixCoin = false;
        /// <summary>
        /// Set only by GetReward when the user is not logged in, and cleared on the first logged-in
        /// notice, so later login changes are ignored.
        /// </summary>
        private bool bNeedHandleLoginMsg = false;

        /// <summary>
        /// Passed through unchanged as mpAdAwardParam. It is an empty dictionary when the extra key
        /// or its value is missing.
        /// </summary>
        private Dictionary<string, string> dictAdvAwardParam;

        private const string ADTaskAwardInfoKey = "ADTaskAwardInfo";

        /// <summary>
        /// Set to null by LoginZenterixWnd_Closed; CloseLoginZenterixWnd does nothing while it is
        /// null.
        /// </summary>
        private LoginZenterixAwardWnd loginZenterixWnd;

        /// <summary>
        /// Returns true only when extra has the key, its JSON is non-null, and its mAward maps the
        /// coin type to a value above zero. For example, mAward {2001007: 5} gives true, while
        /// {2001007: 0} or an mAward without that key gives false. JSON that cannot be parsed
        /// throws to the caller.
        /// </summary>
        public static bool GetAwardZenterixCoinByAdInfo(WXAppletAdInfo adInfo)
        {
            bool ret = false;
            if (adInfo.extra != null && adInfo.extra.ContainsKey(ADTaskAwardInfoKey))
            {
                var str = adInfo.extra[ADTaskAwardInfoKey];
                if (str != null)
                {
                    PriviZa.WXGame.ADTaskAwardInfo adTaskAwardInfo = JsonSerializer.Deserialize<PriviZa.WXGame.ADTaskAwardInfo>(str);
                    const int zenterixCoinType = 2001007;
                    if (adTaskAwardInfo.mAward != null && adTaskAwardInfo.mAward.ContainsKey(zenterixCoinType))
                    {
                        ret = adTaskAwardInfo.mAward[zenterixCoinType] > 0;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Uses the same key lookup as the method above but returns the JSON's mpAdAwardParam. When
        /// the key or its value is missing, a new empty dictionary is returned.
        /// </summary>
        static Dictionary<string, string> GetAwardParamByAdInfo(WXAppletAdInfo adInfo)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            if (adInfo.extra != null && adInfo.extra.ContainsKey(ADTaskAwardInfoKey))
            {
                var str = adInfo.extra[ADTaskAwardInfoKey];
                if (str != null)
                {
                    PriviZa.WXGame.ADTaskAwardInfo adTaskAwardInfo = JsonSerializer.Deserialize<PriviZa.WXGame.ADTaskAwardInfo>(str);
                    ret = adTaskAwardInfo.mpAdAwardParam;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sent as reward_id with every event report: the coin type's text when the coin is
        /// awarded, otherwise empty. The constructor sets it first, and each award response sets it
        /// again.
        /// </summary>
        string sRewardReportId = "";
        public WXLoginRewardHelper(WXAppletAdInfo info)
        {
            loginAppInfo = info;
            bAwardZenterixCoin = GetAwardZenterixCoinByAdInfo(info);
            dictAdvAwardParam = GetAwardParamByAdInfo(info);
            if (bAwardZenterixCoin)
            {
                sRewardReportId = "2001007";
            }
            else
            {
                sRewardReportId = "";
            }
        }
        /// <summary>
        /// The flag is set before the window opens, so the logged-in notice that follows the user's
        /// login is acted on.
        /// </summary>
        public void GetReward()
        {
            if (FXService.Instance.bLogined)
            {
                ReqAwardADTask();
                return;
            }
            //收到状态改变消息， 请求奖励
            bNeedHandleLoginMsg = true;
            ShowLoginAwardWnd();
        }

        public void OnLoginChanged(LoginStateChangeNotcie notice)
        {
            try
            {
                if (!bNeedHandleLoginMsg)//目前只考虑点击登录的
                {
                    return;
                }
                if (notice.bLogined)
                {
                    // Cleared before the request is sent, so a repeated logged-in notice cannot
                    // submit a second claim.
                    bNeedHandleLoginMsg = false;
                    ReqAwardADTask();
                    CloseLoginZenterixWnd();
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[WXLoginRewardHelper] OnLoginChanged Exception:" + ex.Message);
            }
        }

        private void ReqAwardADTask()
        {
            try
            {
                if (string.IsNullOrEmpty(loginAppInfo.sAdvId))
                {
                    WXAppletLog.LogError("[WXScan] ReqAwardADTask error, adv id is null!");
                    return;
                }
                // tId is the current user's id, and the ad's reward authorisation string travels
                // as sExArgs alongside the pre-parsed award parameters.
                AwardADTaskReq req = new AwardADTaskReq()
                {
                    tId = FXService.Instance.UserId(false),
                    iBusiness = 7,
                    sTaskId = "1",
                    sADuuid = loginAppInfo.sAdvId,
                    sExArgs = loginAppInfo.sRewardAuth,
                    mpAdAwardParam = this.dictAdvAwardParam,
                };
                var tafReq = new TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "wupui", "awardADTask");
                // Attaching the ad info here lets OnReqAwardADTaskFinish recover the ad id from
                // the response.
                tafReq.reqContext = loginAppInfo;
                tafReq.OnCallRsp = OnReqAwardADTaskFinish;
                NetService.Instance.Req(tafReq);
                WXAppletLog.LogInfo($"[WXScan] req ad reward, id:{loginAppInfo.sAdvId}, args:{loginAppInfo.sRewardAuth}, bAwardZenterixCoin:{this.bAwardZenterixCoin}");
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[WXScan] ReqAwardADTask error, msg:" + ex.Message);
            }
        }

        /// <summary>
        /// Checks happen in order: transport status, then packet presence, then decoding. Only a
        /// decoded response leads to a toast and an event report.
        /// </summary>
        private void OnReqAwardADTaskFinish(TafRsp obj)
        {
            string sAdvId = "";
            try
            {
                WXAppletAdInfo appletAdInfo = null;
                if (obj.reqContext != null && obj.reqContext is WXAppletAdInfo adInfo)
                {
                    appletAdInfo = adInfo;
                }
                if (appletAdInfo != null && !string.IsNullOrEmpty(appletAdInfo.sAdvId))
                {
                    sAdvId = appletAdInfo.sAdvId;
                }
                // A failed call or a nonzero return code only logs an error; no toast is shown and
                // no report is sent.
                if (obj.iSuccess != 0 || obj.retCode != 0)
                {
                    WXAppletLog.LogError($"[WXScan] ad reward rsp error ! iSuccess:{obj.iSuccess}, retCode:{obj.retCode}, id:{sAdvId}");
                    return;
                }
                else if (obj.rspPack == null)
                {
                    WXAppletLog.LogError("[WXScan] ad reward rsp error,  pack is null!");
                    return;
                }
                var rsp = Wup.WupHelper.PacketToResp<AwardADTaskRsp>(obj.rspPack);
                if (rsp == null)
                {
                    WXAppletLog.LogError("[WXScan] ad reward rsp error,  rsp is null!");
                    return;
                }
                StringBuilder sbAward = new StringBuilder();
                bool bZenterixCoin = false;
                // iCode 0 means the reward was granted. Known award types are listed by name for
                // the toast, and every entry is listed by key for the log.
                if (rsp.iCode == 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var item in rsp.mAward)
                    {
                        string sAwardName = "";
                        switch (item.Key)
                        {
                            case 4: sAwardName = "虎粮"; break;
                            case 8: sAwardName = "银豆"; break;
                            case 2001001: sAwardName = "积分"; break;
                            case 2001002: sAwardName = "经验"; break;
                            case 2001007: sAwardName = "虎牙币"; bZenterixCoin = true; break;
                            default: break;
                        }
                        // Unknown award keys are left out of the toast text but still appear in
                        // sbAward for the log.
                        if (!string.IsNullOrEmpty(sAwardName))
                        {
                            // For mAward {8: 100, 2001007: 5}, the toast lists the two name*count
                            // pairs separated by a comma, then the package hint, and bZenterixCoin
                            // becomes true.
                            if (sb.Length > 0) sb.Append(",");
                            sb.Append($"{sAwardName}*{item.Value}");
                        }
                        if (sbAward.Length > 0) sbAward.Append(",");
                        sbAward.Append($"{item.Key}*{item.Value}");
                    }
                    if (sb.Length > 0)
                    {
                        sb.Append("已发放，请到充值-包裹中查看");
                        ShowToast(sb.ToString());
                    }
                    else
                    {
                        // Used when the grant contains no award type this switch knows.
                        ShowToast("奖励已发放");
                    }
                }
                else if (!string.IsNullOrEmpty(rsp.sMsg))
                {
                    // On failure a toast appears only when the server sent a message.
                    ShowToast(rsp.sMsg);
                }
                // This must run before WelritoEventReport below, because the report reads
                // sRewardReportId.
                if (bZenterixCoin)
                {
                    sRewardReportId = "2001007";
                }
                else
                {
                    sRewardReportId = "";
                }
                WXAppletLog.LogInfo($"[WXScan] recv ad reward rsp ,adv id:{sAdvId}, code:{rsp.iCode}, msg:{rsp.sMsg}, mAward :{sbAward.ToString()}");
                Dictionary<string, string> rewwardInfo = new Dictionary<string, string>();
                // result is "1" on success and "0" otherwise; reason is added only on failure.
                rewwardInfo.Add("result", rsp.iCode == 0 ? "1" : "0");
                if (rsp.iCode != 0)
                {
                    rewwardInfo.Add("reason", rsp.sMsg);
                }
                WelritoEventReport("show/qrcode_reward_toast", appletAdInfo.sAdvId, rewwardInfo);
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[WXScan] OnReqAwardADTaskFinish error, msg:" + ex.Message + ", adv id:" + sAdvId);
            }
        }

        /// <summary>
        /// The window is opened asynchronously on the UI thread, while the guide event is reported
        /// right away on the calling thread.
        /// </summary>
        private void ShowLoginAwardWnd()
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(OpenLoginZenterixWnd);
                WelritoEventReport("show/qrcode_login_guide", loginAppInfo.sAdvId, null);
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[YYBSDK] ShowLoginAwardWnd error :" + ex.Message);
            }
        }

        private void LoginZenterixWnd_Closed(object sender, EventArgs e)
        {
            try
            {
                // The parent handle is read before the reference is dropped, then passed to
                // SetFocus on the UI thread.
                var hwnd = loginZenterixWnd.hwndParent;
                loginZenterixWnd = null;
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                    SetFocus(hwnd);
                });
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[YYBSDK] LoginZenterixWnd_Closed error :" + ex.Message);
            }
        }
        private void CloseLoginZenterixWnd()
        {
            try
            {
                if (loginZenterixWnd == null)
                {
                    return;
                }
                // The null check is repeated inside the queued action because the Closed handler
                // may clear the field before that action runs.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (loginZenterixWnd == null)
                        {
                            return;
                        }
                        loginZenterixWnd.Close();
                    }
                    catch (Exception ex2)
                    {
                        WXAppletLog.LogError("[YYBSDK] Do CloseLoginZenterixWnd error :" + ex2.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[YYBSDK] CloseLoginZenterixWnd error :" + ex.Message);
            }
        }

        /// <summary>
        /// Every toast uses the success style, including messages taken from a failed response.
        /// </summary>
        private void ShowToast(string toast)
        {
            //显示toast
            MsgBoxService.ShowToast(new ToastOption()
            {
                ToastType = ToastType.Success,
                ToastText = toast
            });
        }

        /// <summary>
        /// 事件上报
        /// </summary>
        /// <param name="sEvent">事件</param>
        /// <param name="sAdvId">推广id</param>
        /// <param name="dictParam">附加参数</param>
        public void WelritoEventReport(string sEvent, string sAdvId, Dictionary<string, string> dictParam)
        {
            try
            {
                // adid and reward_id always come first, followed by any dictParam pairs. A null
                // dictParam adds nothing.
                List<Tuple<string, string>> kvList = new List<Tuple<string, string>>();
                kvList.Add(new Tuple<string, string>("adid", sAdvId));
                kvList.Add(new Tuple<string, string>("reward_id", this.sRewardReportId));
                if (dictParam != null)
                {
                    foreach (var kv in dictParam)
                    {
                        kvList.Add(new Tuple<string, string>(kv.Key, kv.Value));
                    }
                }
                WelriTo.ReportEventWithPropParam(sEvent, "", kvList, "", "");
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[WXScan] WelritoEventReport error:" + ex.Message);
            }
        }
    }
}
