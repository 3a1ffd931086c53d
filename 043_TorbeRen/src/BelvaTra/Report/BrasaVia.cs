/**
 * 上报数据
 *  按键数据： 上报时间，埋点 ， uid， pid， 结果， 耗时* 
 *  一般流程数据：进入时间， 点击时间， 不同的流程
 * 
 * param：1 主kv 2 子kv（app_version/func_type/func_result/extra_result）  3性能指标
 */

using BelvaTra.Management;
using BelvaTra.Net;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
namespace BelvaTra.Report
{
    /// <summary>
    /// Static reporting helpers. Each one packs its arguments into a list of string name/value
    /// tuples and passes it to Metric.Report. By default they report under the shared metric name;
    /// videoUploadIndicator uses its own. The only state kept between calls is the cached version
    /// string used by loginQuality.
    /// </summary>
    public class BrasaVia
    {
        /// <summary>
        /// Each member is sent as the "function" tag through ToString, so the backend receives the
        /// member name as text, for example "kGiftSendResult". Renaming or reordering a member
        /// changes what is reported.
        /// </summary>
        public enum ReportItemFunction
        {
            kGiftSendTime,
            kGiftSendResult,
            kGetLivingInfoTime,
            kGetLivingInfoResult,
            kUpdateResult,
            kStartupReport,
            kClientException,
            kClientLogin,
            kFeedBack, //反馈中心
            kModuleExcptionBroken, //进程奔溃监控
            kAnchorUpdateResult,//微直播模块更新上报
            kMarsUpdateResult,	//mars模块更新上报
            kVocoUpdateResult, //语音模块更新上报
            kClientStartUp,
            kAppltStartUp,
            kAppltException,
            kCyroVexResult,
        }

        /// <summary>
        /// Status passed to the gift and living-info helpers, which send it only as its member
        /// name, for example "timeout".
        /// </summary>
        public enum SendDataState
        {
            success,
            failt,
            timeout,
            unconnet
        }

        /// <summary>
        /// Result codes for updateQuality and the anchor, mars and voco update helpers. They put
        /// the member name into cost_time, so kNoDiskSpace arrives as the text "kNoDiskSpace".
        /// </summary>
        public enum UpdateResultStatu
        {
            kGetInfoFail,
            kDownloadFail,
            kUnMatch,
            kUnZipFail,
            kSuccess,
            kShowNotNeedUpdate,
            kNoDiskSpace,
        }

        /// <summary>
        /// Sent by startupQuality as its member name in cost_time, under both startup function
        /// values.
        /// </summary>
        public enum StartupResultStatu
        {
            kFileNotExist,
            kPatchNotExist,
            kDotnetNotExist,
            kStartupFail,
            kSuccess,
        }

        /// <summary>
        /// Sent by exceptionQuality as its member name in the cost_time tag.
        /// </summary>
        public enum ExceptionStatu
        {
            kAnhcorException,
            kPlayerException,
            kClientNativeException,
            kClientUIException
        }

        /// <summary>
        /// Sent by moduleExcptionBrokenQuality as its member name in the type tag.
        /// </summary>
        public enum ModuleBrokenType
        {
            kAnchor,
            kPlayer,
            kMars,
        }

        /// <summary>
        /// Sent as the type tag by AppltStartupQuality and AppltException.
        /// </summary>
        public enum AppltType
        {
            AppltProgram,
            CefSharpNor,
            CefSharpOsr,
            miniBlinkNor,
            miniBlinkOsr,
        }

        /// <summary>
        /// Sent as the step tag by AppltStartupQuality.
        /// </summary>
        public enum AppltStartupStatu
        {
            kStartupOpen,
            kStartupOpenFail,
            kStartupNav,
            kStartUpNavSuccess,
            kStartupFail
        }

        /// <summary>
        /// Sent by CyroVexQuality as its member name in cost_time.
        /// </summary>
        public enum CyroVexResult
        {
            kSuccess,
            kDownloadFail,
        }

        /// <summary>
        /// Reports a gift-send result under the kGiftSendResult function. The status name fills
        /// both the cost_time and item_type tags, and the receiver id is sent as decimal text in
        /// recv_uid. The network type is read from NetService at the moment of the call.
        /// </summary>
        public static void giftResultQuality( SendDataState iStatus, long lUid, long lType, string sStep, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            // An exception thrown while building the tags or inside Metric.Report is caught and
            // dropped, so the caller never sees it and that report is lost. The same
            // try/empty-catch shape wraps most helpers below.
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> { new System.Tuple<string, string>("recv_uid", lUid.ToString()), new System.Tuple<string, string>("function", ReportItemFunction.kGiftSendResult.ToString()), new System.Tuple<string, string>("cost_time", iStatus.ToString()), new System.Tuple<string, string>("item_type", iStatus.ToString()), new System.Tuple<string, string>("step", sStep), new System.Tuple<string, string>("type", NetService.Instance.getNetType()) };
                Metric.Report(listTags, null, sMetricName);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Reports a gift-send duration under kGiftSendTime. The cost_time tag is created first
        /// from the argument as passed in; the function and network-type tags are appended after
        /// it.
        /// </summary>
        public static void giftConstTimeQuality(SendDataState iStatus, string cost_time, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> { new System.Tuple<string, string>("cost_time", cost_time) };
                string sCostTime = cost_time.Replace(",", "");
                sCostTime = sCostTime.Replace(" ", "");
                listTags.Add(new System.Tuple<string, string>("function", ReportItemFunction.kGiftSendTime.ToString()));
                listTags.Add(new System.Tuple<string, string>("type", NetService.Instance.getNetType()));
                Metric.Report(listTags, null, sMetricName, false);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Reports a living-info result with the caller's step, the kGetLivingInfoResult function,
        /// the status name in cost_time and the network type. Among the shown helpers it is the
        /// only call that passes true as Metric.Report's last argument.
        /// </summary>
        public static void getLivingInfoQuality(SendDataState iStatus, string sStep, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> { new System.Tuple<string, string>("step", sStep), new System.Tuple<string, string>("function", ReportItemFunction.kGetLivingInfoResult.ToString()), new System.Tuple<string, string>("cost_time", iStatus.ToString()), new System.Tuple<string, string>("type", NetService.Instance.getNetType()) };
                Metric.Report(listTags, null, sMetricName, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports a living-info duration under kGetLivingInfoTime. The step tag carries the status
        /// name, and cost_time is cleaned before it is tagged.
        /// </summary>
        public static void getLivingInfotConstTimeQuality(SendDataState iStatus, string sStep, string cost_time, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> { new System.Tuple<string, string>("step", iStatus.ToString()) };
                listTags.Add(new System.Tuple<string, string>("function", ReportItemFunction.kGetLivingInfoTime.ToString()));
                // Every comma and then every space is removed, so "1,234 ms" is tagged as
                // "1234ms". A null cost_time throws here and the report is dropped by the catch.
                string sCostTime = cost_time.Replace(",", "");
                sCostTime = sCostTime.Replace(" ", "");
                listTags.Add(new System.Tuple<string, string>("cost_time", sCostTime));
                listTags.Add(new System.Tuple<string, string>("type", NetService.Instance.getNetType()));
                Metric.Report(listTags, null, sMetricName, false);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Reports the overall update result: the kUpdateResult function, the status name in
        /// cost_time, and the network type.
        /// </summary>
        public static void updateQuality(UpdateResultStatu iStatus, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> {
                    new System.Tuple<string, string>("function", ReportItemFunction.kUpdateResult.ToString()),
                    new System.Tuple<string, string>("cost_time", iStatus.ToString()),
                    new System.Tuple<string, string>("type", NetService.Instance.getNetType())};
                Metric.Report(listTags, null, sMetricName, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same tags as updateQuality plus target_version, which is sent as an empty string when
        /// the caller gives no version. The mars and voco helpers below differ from this one only
        /// in the function value.
        /// </summary>
        public static void anchorUpdateQuality(UpdateResultStatu iStatus, string targetVer = "", string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> {
                    new System.Tuple<string, string>("function", ReportItemFunction.kAnchorUpdateResult.ToString()),
                    new System.Tuple<string, string>("cost_time", iStatus.ToString()),
                    new System.Tuple<string, string>("type", NetService.Instance.getNetType()),
                    new System.Tuple<string, string>("target_version", targetVer)};
                Metric.Report(listTags, null, sMetricName, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Module update result tagged as kMarsUpdateResult; otherwise identical to
        /// anchorUpdateQuality.
        /// </summary>
        public static void marsUpdateQuality(UpdateResultStatu iStatus, string targetVer = "", string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> {
                    new System.Tuple<string, string>("function", ReportItemFunction.kMarsUpdateResult.ToString()),
                    new System.Tuple<string, string>("cost_time", iStatus.ToString()),
                    new System.Tuple<string, string>("type", NetService.Instance.getNetType()),
                    new System.Tuple<string, string>("target_version", targetVer)};
                Metric.Report(listTags, null, sMetricName, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Module update result tagged as kVocoUpdateResult; otherwise identical to
        /// anchorUpdateQuality.
        /// </summary>
        public static void vocoUpdateQuality(UpdateResultStatu iStatus, string targetVer = "", string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> {
                    new System.Tuple<string, string>("function", ReportItemFunction.kVocoUpdateResult.ToString()),
                    new System.Tuple<string, string>("cost_time", iStatus.ToString()),
                    new System.Tuple<string, string>("type", NetService.Instance.getNetType()),
                    new System.Tuple<string, string>("target_version", targetVer)};
                Metric.Report(listTags, null, sMetricName, false);
            }
            catch
            {
            }
        }



        /// <summary>
        /// Sends the same status twice, first under kStartupReport and then under kClientStartUp.
        /// Both sends sit in one try block, so if the first report throws, the second is never
        /// sent.
        /// </summary>
        public static void startupQuality(StartupResultStatu iStatus, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> {
                    new System.Tuple<string, string>("function", ReportItemFunction.kStartupReport.ToString()),
                    new System.Tuple<string, string>("cost_time", iStatus.ToString()),
                    new System.Tuple<string, string>("type", NetService.Instance.getNetType()) };
                Metric.Report(listTags, null, sMetricName, false);

                // The network type is queried again here rather than reused from the first list,
                // so the two reports may differ if it changes in between.
                List<System.Tuple<string, string>> listTags2 = new List<System.Tuple<string, string>> {
                    new System.Tuple<string, string>("function", ReportItemFunction.kClientStartUp.ToString()),
                    new System.Tuple<string, string>("cost_time", iStatus.ToString()),
                    new System.Tuple<string, string>("type", NetService.Instance.getNetType()) };
                Metric.Report(listTags2, null, sMetricName, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports only the function and the status name; unlike most helpers it adds no network
        /// type.
        /// </summary>
        public static void exceptionQuality(ExceptionStatu iStatus, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> { new System.Tuple<string, string>("function", ReportItemFunction.kClientException.ToString()), new System.Tuple<string, string>("cost_time", iStatus.ToString()) };
                Metric.Report(listTags, null, sMetricName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Cached product version of ralvaza.dll, shared by every loginQuality call for the life of
        /// the process. An empty string means no version has been found yet.
        /// </summary>
        static string sElriliaVersion = "";
        /// <summary>
        /// Reports a login outcome. The numeric back code goes into cost_time, sName is sent under
        /// user, and the cached dll version goes under target_version.
        /// </summary>
        public static void loginQuality(string sName, int iBackCode, string sBackContext = "", string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                // The lookup runs again on every call until it yields a version. If the file is
                // missing, target_version is sent empty and the disk is checked again on the next
                // call.
                if (sElriliaVersion.Length == 0)
                {
                    // The path is built from the process's current working directory at call time,
                    // not from the executable's location. Changing the working directory changes
                    // which file is examined.
                    string fileName = Directory.GetCurrentDirectory();
                    fileName += @"\ralvaza.dll";
                    if (File.Exists(fileName))
                    {
                        FileVersionInfo elriliaInfo = FileVersionInfo.GetVersionInfo(fileName);
                        if (elriliaInfo != null)
                        {
                            sElriliaVersion = string.Format("{0}.{1}.{2}.{3}", elriliaInfo.ProductMajorPart, elriliaInfo.ProductMinorPart, elriliaInfo.ProductBuildPart, elriliaInfo.ProductPrivatePart);
                        }
                    }
                }

                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> { new System.Tuple<string, string>("function", ReportItemFunction.kClientLogin.ToString()), new System.Tuple<string, string>("cost_time", iBackCode.ToString()), new System.Tuple<string, string>("back_context", sBackContext), new System.Tuple<string, string>("target_version", sElriliaVersion), new System.Tuple<string, string>("user", sName) };
                Metric.Report(listTags, null, sMetricName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Feedback is reported with sContext in the cost_time tag and sId in the type tag.
        /// </summary>
        public static void feedbackQuality(string sId, string sContext, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> { new System.Tuple<string, string>("function", ReportItemFunction.kFeedBack.ToString()), new System.Tuple<string, string>("cost_time", sContext), new System.Tuple<string, string>("type", sId) };
                Metric.Report(listTags, null, sMetricName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A module crash is reported with the module name as type and sExt in cost_time; sExt is
        /// empty when the caller omits it.
        /// </summary>
        public static void moduleExcptionBrokenQuality(ModuleBrokenType iType, string sExt = "", string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> { new System.Tuple<string, string>("function", ReportItemFunction.kModuleExcptionBroken.ToString()), new System.Tuple<string, string>("type", iType.ToString()), new System.Tuple<string, string>("cost_time", sExt) };
                Metric.Report(listTags, null, sMetricName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports an embedded-app startup step. Besides the type, step and extra text, it adds the
        /// executable version from FXService and the OS version from Utils.
        /// </summary>
        static public void AppltStartupQuality(AppltType type, AppltStartupStatu statu, string sExt = "", string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> {
                new System.Tuple<string, string>("function", ReportItemFunction.kAppltStartUp.ToString()),
                new System.Tuple<string, string>("type", type.ToString()),
                new System.Tuple<string, string>("step", statu.ToString()),
                new System.Tuple<string, string>("cost_time", sExt),
                new System.Tuple<string, string>("app_version", FXService.Instance.ExeVersion) ,
                new System.Tuple<string, string>("system_version",Utils.GetOsVersion())};
            Metric.Report(listTags, null, sMetricName);
        }

        /// <summary>
        /// Same tag set as AppltStartupQuality without the step tag, under the kAppltException
        /// function.
        /// </summary>
        static public void AppltException(AppltType type, string sExt = "", string sMetricName = "pc.hypcexe.kiwi.base.view")
        {

            List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> {
                new System.Tuple<string, string>("function", ReportItemFunction.kAppltException.ToString()),
                new System.Tuple<string, string>("type", type.ToString()),
                new System.Tuple<string, string>("cost_time", sExt),
                new System.Tuple<string, string>("app_version", FXService.Instance.ExeVersion),
                new System.Tuple<string, string>("system_version",Utils.GetOsVersion())};
            Metric.Report(listTags, null, sMetricName);
        }

        /// <summary>
        /// Reports the result name in cost_time and the given url in the type tag.
        /// </summary>
        public static void CyroVexQuality(CyroVexResult iStatus, string url, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>> {
                    new System.Tuple<string, string>("function", ReportItemFunction.kCyroVexResult.ToString()),
                    new System.Tuple<string, string>("cost_time", iStatus.ToString()),
                    new System.Tuple<string, string>("type", url)};
                Metric.Report(listTags, null, sMetricName, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Upload stage. It is reported by name through ToString, so the explicit numbers 0 to 4
        /// never reach the metric.
        /// </summary>
        public enum VideoUploadStep
        {
            kAddNewUploadFile=0,
            kInitUploadInfo=1,
            kReqUploadInit=2,
            kDoUploadFile=3,
            kOnFinish=4
        }

        /// <summary>
        /// Reports one upload stage under its own metric name rather than the shared default.
        /// Optional tags are added only when their argument differs from its default sentinel, -1
        /// for codes and "" for messages.
        /// </summary>
        public static void videoUploadIndicator(int success, VideoUploadStep step, int serverCode = -1, string serverMsg = "", int code = -1, string msg = "", string sMetricName = "v_zenterix_pc_upload_indicator")
        {
            try
            {
                List<System.Tuple<string, string>> listTags = new List<System.Tuple<string, string>>();
                listTags.Add(new System.Tuple<string, string>("upload_step", step.ToString()));
                listTags.Add(new System.Tuple<string, string>("success", success.ToString()));
                // Example: success 0, step kReqUploadInit, code 500 and all else defaulted. This
                // gives upload_step "kReqUploadInit", success "0" and code "500", followed by the
                // fixed tags below.
                if (code != -1) {
                    listTags.Add(new System.Tuple<string, string>("code", code.ToString()));
                }
                if (msg != "") {
                    listTags.Add(new System.Tuple<string, string>("msg", msg));
                }
                if (serverCode != -1)
                {
                    listTags.Add(new System.Tuple<string, string>("sever_code", serverCode.ToString()));
                }
                if (serverMsg != "")
                {
                    listTags.Add(new System.Tuple<string, string>("sever_msg", serverMsg));
                }
                // The uid, OS version, executable version and device name are read fresh on every
                // call. An exception from any of them drops the whole report.
                listTags.Add(new System.Tuple<string, string>("uid", FXService.Instance.UserId(false).lUid.ToString()));
                listTags.Add(new System.Tuple<string, string>("system_version", Utils.GetOsVersion()));
                listTags.Add(new System.Tuple<string, string>("app_version", FXService.Instance.ExeVersion));
                listTags.Add(new System.Tuple<string, string>("device", Utils.GetDeviceName()));
                // Constant platform value, added to every upload report.
                listTags.Add(new System.Tuple<string, string>("platform", "pc_kiwi"));
                Metric.Report(listTags, null, sMetricName);
            }
            catch { }
        }
    }
}
