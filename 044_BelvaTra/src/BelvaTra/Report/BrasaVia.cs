/*
 * Defines the codes used in client quality reports and two helpers that turn a gift-send result or
 * timing into a list of name/value dimensions, then pass that list to Metric.Report under a metric
 * name. Each helper reads the current network type from NetService.Instance and adds it as the
 * "type" dimension, and each passes null as the second Report argument. Enum values are reported
 * through ToString, so a dimension holds the member name rather than its number. Any exception
 * while building or sending is swallowed, so a failed report never reaches the caller.
 */
using System;
using System.Collections.Generic;

namespace BelvaTra.Report
{
    public class BrasaVia {
        /// <summary>
        /// The names of these members, not their numbers, become the "function" dimension, so
        /// renaming a member changes the reported value.
        /// </summary>
        public enum ReportItemFunction
        {
            kGiftSendTime = 0,
            kGiftSendResult = 1,// 送礼结果
            kGetLivingInfoTime = 2, //进入直播间
            kGetLivingInfoResult = 3,// 进入直播间结果
            kUpdateResult = 4,
            kStartupReport = 5,       //启动耗时
            kClientException = 6,     //ClientException异常
            kClientLogin = 7,         //登录
            kFeedBack = 8,
            kModuleExcptionBroken = 9,// 模块异常退出
            kAnchorUpdateResult = 10, // 主播端更新结果
            kMarsUpdateResult = 11,   // 独播端更新结果
            kVocoUpdateResult = 12,   // 视频优化客户端更新结果
            kClientStartUp = 13,      // 客户端启动耗时
            kAppltStartUp = 14,       // applt 加载耗时
            kAppltException = 15,     // applt 异常退出
            kCyroVexResult = 16, // 下载器下载结果
            kPCDNDownloadResult = 17, // pcdn下载结果
            kExternalResult = 18,     // external.dll 导致退出
            kVTInfo = 19,             // 视频测试
            kGameStation = 20,        // 游戏大厅
            WXAppletGame = 21,        // 打开微信小程序游戏数统计
            kGameCenter = 22,         // 游戏中心
        };
        public enum SendDataState {
            success = 0,
            failt = 1,
            timeout = 2,      
            unconnet = 3,    
        };
        public enum AppltStartupStatu
        {
            kStartupOpen = 0,
            kStartupOpenFail = 1,
            kStartupNav = 2,
            kStartUpNavSuccess = 3,
            kStartupFail = 4
        };
        public enum AppltType {
            AppltProgram = 0,
            CefSharpNor = 1,
            CefSharpOsr = 2,
            miniBlinkNor = 3,
            miniBlinkOsr = 4,
            /// <summary>
            /// With no explicit value this member takes the number after miniBlinkOsr, so it equals
            /// 5.
            /// </summary>
            NewAppltProgram,
        };

        public enum StartupResultStatu {
            kFileNotExist = 0,
            kPatchNotExist = 1,
            kDotnetNotExist = 2,
            kStartupFail = 3,
            kSuccess = 4
        };
        public enum UpdateResultStatu { 
            kGetInfoFail = 0,
            kDownloadFail = 1,
            kUnMatch = 2,
            kUnZipFail = 3,
            kSuccess = 4,
            kShowNotNeedUpdate = 5,
            kNoDiskSpace = 6,//磁盘空间不足导致升级失败
        };

        public enum VideoUploadStep {
            kAddNewUploadFile = 0,
            kInitUploadInfo = 1,
            kReqUploadInit = 2,
            kDoUploadFile = 3,
            kOnFinish = 4
        };

        public enum ModuleBrokenType
        {
            kAnchor = 0,
            kPlayer = 1,
            kMars = 2
        };


        /// <summary>
        /// Optional-parameter defaults must be compile-time constants, so the helpers below repeat
        /// this literal instead of using the field; changing the field does not change their
        /// default metric name.
        /// </summary>
        public static readonly string sCommonMetricName = "pc.hypcexe.kiwi.base.view";

        /// <summary>
        /// Builds exactly six dimensions. For SendDataState.timeout, both cost_time and item_type
        /// read "timeout", and the step string is passed on unchanged.
        /// </summary>
        public static void giftResultQuality(SendDataState iStatus, long lUid, long lType,string sStep, string sMetricName = "pc.hypcexe.kiwi.base.view") {
            try {
                Tuple<string,string>[] dim_map = new Tuple<string, string>[6] { new Tuple<string, string>("recv_uid", lUid.ToString()),
                    new Tuple<string, string>("function",ReportItemFunction.kGiftSendResult.ToString()),new Tuple<string, string>("cost_time",iStatus.ToString()),
                    new Tuple<string, string>("item_type",iStatus.ToString()),//废弃，我们用6个字段，这只是为了和老版本兼容
                    new Tuple<string, string>("step",sStep),new Tuple<string, string>("type", BelvaTra.Net.NetService.Instance.getNetType()) };

                BelvaTra.Report.Metric.Report(new List<Tuple<string, string>>(dim_map), null, sMetricName);
            }
            catch {
                //ignore exception
            }
        }

        public static void giftConstTimeQuality(SendDataState iStatus, string cost_time, string sMetricName = "pc.hypcexe.kiwi.base.view") {
            try {
                // Commas and spaces are removed, so "1, 250" becomes "1250"; a null cost_time
                // throws here and the catch drops the report.
                cost_time = cost_time.Replace(",", "");
                cost_time = cost_time.Replace(" ", "");
                var dim_map = new List<Tuple<string, string>> { new Tuple<string, string>("cost_time", cost_time) };

                dim_map.Add(new Tuple<string, string>("function", ReportItemFunction.kGiftSendTime.ToString()));
                dim_map.Add(new Tuple<string, string>("type",  BelvaTra.Net.NetService.Instance.getNetType()));
                BelvaTra.Report.Metric.Report(dim_map, null, sMetricName);
            }
            catch {
                //ignore exception
            }
        }

    }
    
}
