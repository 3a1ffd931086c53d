/*
 * Sends quality-monitoring reports for gift sending. Each static method builds a list of key/value
 * string pairs, adds a function tag from ReportItemFunction and the current network type from
 * NetService, and passes the list to Metric.Report. The metric name defaults to the shared view
 * ID. The enums name the result states, report items and step codes that callers pass in or that
 * show up in reported values. Any exception during reporting is caught and dropped, so a failed
 * report never reaches the caller.
 */
using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.Log;

namespace BelvaTra.Report
{
    /// <summary>
    /// 质量监控数据上报
    /// </summary>
    public class BrasaVia
    {
        /// <summary>
        /// Shared view ID. The two report methods repeat the same literal as their sMetricName
        /// default instead of reading this field, so editing this field does not change their
        /// default.
        /// </summary>
        public static readonly string sCommonMetricName = "pc.hypcexe.kiwi.base.view";        //软件统一视图ID

        /// <summary>
        /// Outcome of a send. giftResultQuality reports the member name produced by ToString, not
        /// its number, so renaming a member changes the reported text.
        /// </summary>
        public enum SendDataState
        {
            success = 0,
            failt,
            timeout,
            unconnet
        }

        /// <summary>
        /// 心跳包上报功能项id
        /// </summary>
        public enum ReportItemFunction
        {
            /// <summary>
            /// These members are numbered implicitly from 0 to 15, and the reports send the member
            /// name rather than the number.
            /// </summary>
            kGiftSendTime = 0, //送礼耗时
            kGiftSendResult,    //送礼结果
            kGetLivingInfoTime, //获取直播信息耗时
            kGetLivingInfoResult, //直播信息拉取结果      
            kUpdateResult,      //更新处理结果
            kStartupReport,     //静默启动结果
            kClientException,      //客户端执行异常
            kClientLogin,       //登录上报
            kFeedBack	,           //反馈上报
            kModuleExcptionBroken,	//模块执行异常
            kAnchorUpdateResult,    //主播端更新处理结果结果
            kMarsUpdateResult,  //网络load更新处理结果结果
            kVocoUpdateResult,  //播放器更新处理结果结果
	        kClientStartUp,            //client启动结果,start/success：启动成功 start/fail：启动失败
            kAppltStartUp,              //小程序启动结果,start/open：执行成功 start/open_fail 执行失败 start/nav 页面打开成功 start/nav_success 页面完全成功加载  start/fail 启动失败
            kAppltException,            //小程序运行异常

            /// <summary>
            /// Explicit numbering resumes at 16, directly after kAppltException at 15. Inserting a
            /// member above this line would give two members the value 16.
            /// </summary>
            kCyroVexResult = 16,	        //游戏下载用，hygetfile资源使用不执行运行
            kPCDNDownloadResult = 17,	        //游戏下载用，radar，PCDN使用
            kExternalResult = 18,	            //V社外部下载
            kVTInfo = 19,                           // 测试虚拟触屏功能
            kGameStation = 20,                      // 上报游戏资源拉取结果
            WXAppletGame = 21,                      //微信小程序游戏在client运行结果上报
            kGameCenter = 22,                       //游戏中心埋点
            kWelfareCenter = 23,                    //福利中心埋点
        }

        public enum ModuleBrokenType
        {
            kAnchor = 0,
            kPlayer,
            kMars
        }
        public enum StartupResultStatu
        {
            kFileNotExist = 0,
            kPatchNotExist,
            kDotnetNotExist,
            kStartupFail,
            kSuccess
        }
        public enum UpdateResultStatu
        {
            kGetInfoFail = 0,
            kDownloadFail,
            kUnMatch,
            kUnZipFail,
            kSuccess,
            kShowNotNeedUpdate,
            kNoDiskSpace
        }

        public enum AppltType
        {
            AppltProgram = 0,
            CefSharpNor,
            CefSharpOsr,
            miniBlinkNor,
            miniBlinkOsr,
            NewAppltProgram

        }

        public enum AppltStartupStatu
        {
            kStartupOpen = 0,
            kStartupOpenFail,
            kStartupNav,
            kStartUpNavSuccess,
            kStartupFail
        }

        public enum VideoUploadStep
        {
            kAddNewUploadFile = 0,
            kInitUploadInfo,
            kReqUploadInit,
            kDoUploadFile,
            kOnFinish
        }

        /// <summary>
        /// Reports one gift-send result as pairs in this order: receiver id, the kGiftSendResult
        /// tag, the state name in both cost_time and item_type, the step text, and the network
        /// type.
        /// </summary>
        public static void giftResultQuality(SendDataState iStatus, long lUid, long lType, string sStep, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            // The try block also covers the NetService lookup, so a failure there silently
            // discards the report as well.
            try
            {
                //数据上报
                Metric.Report(new List<Tuple<string, string>>() {
                    new Tuple<string, string>("recv_uid",lUid.ToString()),
                    new Tuple<string, string>("function",ReportItemFunction.kGiftSendResult.ToString()),
                    new Tuple<string, string>("cost_time",iStatus.ToString()),
                    new Tuple<string, string>("item_type", iStatus.ToString()),//正常送礼此值忽略
                    new Tuple<string, string>("step",sStep),
                    new Tuple<string, string>("type",BelvaTra.Net.NetService.Instance.getNetType())
                } , null, sMetricName);
            }
            catch
            {

            }
        }


        /// <summary>
        /// 购票送礼耗时上报
        /// </summary>
        /// <param name="iStatus"></param>
        /// <param name="cost_time"></param>
        /// <param name="sMetricName"></param>
        public static void giftConstTimeQuality(SendDataState iStatus, string cost_time, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                // Strips commas and spaces, so a formatted value such as "1, 250" is sent as
                // "1250". A null cost_time throws here, and the catch skips the report.
                cost_time = cost_time.Replace(",", "");
                cost_time = cost_time.Replace(" ", "");

                //数据上报
                List<Tuple<string, string>> list = new List<Tuple<string, string>>() {
                    new Tuple<string, string>("cost_time",cost_time)
                };


                // The function tag and network type are appended after cost_time, so the pairs go
                // out as cost_time, function, type.
                list.Add(new Tuple<string, string>("function", ReportItemFunction.kGiftSendTime.ToString()));
                list.Add(new Tuple<string, string>("type", Net.NetService.Instance.getNetType()));

                Metric.Report(list,
                    null,
                    sMetricName);

            }
            catch
            {

            }
        }

    }
}
