/*
 * Builds key/value metric records for gift sending and passes them to Metric.Report under a metric
 * name, tagging each record with a function name from ReportItemFunction and the current network
 * type from NetService. The enums hold the function names and outcome states used in these
 * reports. The two methods here draw only on kGiftSendResult, kGiftSendTime and SendDataState.
 * Each method wraps its whole body in an empty catch, so a failure while building or sending a
 * report is dropped and the caller goes on.
 */
using BelvaTra.Net;
using System;
using System.Collections.Generic;
#nullable disable

namespace BelvaTra.Report
{
    public class BrasaVia
    {
        /// <summary>
        /// The sMetricName parameters below repeat this literal as their default instead of
        /// referring to this field, so changing the value here does not change what those methods
        /// report under by default.
        /// </summary>
        public static readonly String sCommonMetricName = "pc.hypcexe.kiwi.base.view";

        /** 重要操作耗时统计 */
        public enum ReportItemFunction
        {
            /// <summary>
            /// Reports carry the member name, not its number:
            /// ReportItemFunction.kGiftSendResult.ToString() yields "kGiftSendResult". Renaming a
            /// member therefore changes the string the metric receives.
            /// </summary>
            kGiftSendTime, //打赏礼物接口耗时
            kGiftSendResult, //打赏礼物成功或失败
            kGetLivingInfoTime, //房间信息获取接口耗时
            kGetLivingInfoResult, //房间信息获取接口成功还是失败
            kUpdateResult, //客户端更新
            kStartupReport, //启动耗时上报
            kClientException, //客户端异常日志
            kClientLogin, //客户端登录过程
            kFeedBack, //客户端反馈
            kModuleExcptionBroken, // 连续时间内crash次数达到一次阈值，发送统计（crashDumpMgr）
            kAnchorUpdateResult,//主播端更新结果
            kMarsUpdateResult,//mars 更新结果
            kVocoUpdateResult,//声卡包更新结果
            kClientStartUp, // 客户端启动切上报 1、处理参数、命令行成功（开启进程 - 3秒）2、启动主页成功（PelreLia.Start()）其他失败
            kAppltStartUp, // 小程序启动过程成功失败 成功包括启动返回成功，失败包括启动超时和加载超时 Add in 7.43
            kAppltException, // 小程序异常上报开始 Add in 7.43
            kCyroVexResult, // HY下载器资源统计 Add in 7.45
            kPCDNDownloadResult, // PCDN下载器资源统计 Add in 7.45
            kExternalResult, // 外网连接SDK 统计 Add in 7.45
            kVTInfo, //虚拟入口事件上报 Add in 7.47
            kGameStation, //小游戏站点事件上报 Add in 7.47
            WXAppletGame,//WX小游戏
            kGameCenter,//游戏中心
            kWelfareCenter,//福利中心
        }

        /// <summary>
        /// As with the function names, a state is reported by its name, so success is sent as
        /// "success".
        /// </summary>
        public enum SendDataState
        {
            success,
            failt,
            timeout,
            unconnet
        }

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

        public enum StartupResultStatu
        {
            kFileNotExist,
            kPatchNotExist,
            kDotnetNotExist,
            kStartupFail,
            kSuccess,
        }

        public enum AppltStartupStatu
        {
            kStartupOpen, //打开小程序页面
            kStartupOpenFail,
            kStartupNav, // 小程序nav成功的状态
            kStartUpNavSuccess, // 关闭小程序启动页面(Close)
            kStartupFail, // 小程序启动超时状态(timeout)
        }

        public enum ModuleBrokenType
        {
            kAnchor,
            kPlayer,
            kMars,
        }

        public enum VideoUploadStep
        {
            kAddNewUploadFile,
            kInitUploadInfo,
            kReqUploadInit,
            kDoUploadFile,
            kOnFinish,
        }

        public enum AppltType
        {
            AppltProgram,
            CefSharpNor,
            CefSharpOsr,
            miniBlinkNor,
            miniBlinkOsr,
            NewAppltProgram,
        }

        /// <summary>
        /// 礼物服务质量上报
        /// </summary>
        /// <param name="iStatus">请求状态</param> 
        /// <param name="lUid">上报主播的uid</param>
        /// <param name="lType">上报礼物的类型</param>
        /// <param name="sStep">如果有子功能，可以在此描述，请客户端自行填写</param>
        public static void giftResultQuality(SendDataState iStatus, long lUid, long lType, string sStep
            , String sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            // Any exception, from the network-type lookup or from Metric.Report, is caught and
            // discarded, so no report is sent and nothing is thrown to the caller.
            try
            {
                // Six pairs are sent in a fixed order, with null as the second argument. For
                // example, lUid 123, iStatus timeout and lType 5 give ("recv_uid","123"),
                // ("cost_time","timeout") and ("item_type","5"). sStep is passed through exactly
                // as given.
                Metric.Report(new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("recv_uid", lUid.ToString()),
                    new Tuple<string, string>("function",BrasaVia.ReportItemFunction.kGiftSendResult.ToString()),
                    new Tuple<string, string>("cost_time",iStatus.ToString()),
                    new Tuple<string, string>("item_type",lType.ToString()),
                    new Tuple<string, string>("step",sStep),
                    new Tuple<string, string>("type",BelvaTra.Net.NetService.Instance.getNetType()),
                }, null, sMetricName);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 上报打赏礼物接口耗时
        /// </summary>
        /// <param name="iStatus">0 耗时1,1 界面至发包耗时4,2 连击批量耗时,3 批量至发包耗时,4 阅读协议确定至礼物飘屏,5 进入批量送礼至发包耗时</param>
        /// <param name="cost_time">批量或连击耗时</param>
        public static void giftConstTimeQuality(SendDataState iStatus, string cost_time
            , String sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                // Commas and spaces are removed before sending, so "1, 200" becomes "1200". A null
                // cost_time throws here, is swallowed by the catch, and sends nothing.
                cost_time = cost_time.Replace(",", "");
                cost_time = cost_time.Replace(" ", "");
                List<Tuple<string, string>> _report_data = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("cost_time", cost_time),
                };

                // The pairs go out in the order cost_time, function, type.
                _report_data.Add(new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kGiftSendTime.ToString()));
                _report_data.Add(new Tuple<string, string>("type", BelvaTra.Net.NetService.Instance.getNetType()));

                Metric.Report(_report_data, null, sMetricName);
            }
            catch
            {
            }
        }


    }
}
