using BelvaTra.Report;
using System;
using System.Collections.Generic;

namespace BelvaTra.Report
{
    /// <summary>
    /// 质量统计上报基类
    /// </summary>
    public class BrasaVia
    {
        //---------基础用--------start
        //每条质量统计对应各自function
        public enum ReportItemFunction
        {
            /// <summary>
            /// 道具送出时间
            /// </summary>
            kGiftSendTime = 0,
            /// <summary>
            /// 道具送出结果
            /// </summary>
            kGiftSendResult = 1,
            /// <summary>
            /// 获取直播状态时间
            /// </summary>
            kGetLivingInfoTime = 2,
            /// <summary>
            /// 获取直播状态结果
            /// </summary>
            kGetLivingInfoResult = 3,
            /// <summary>
            /// 升级结果
            /// </summary>
            kUpdateResult = 4,
            /// <summary>
            /// 启动统计
            /// </summary>
            kStartupReport = 5,

            /// <summary>
            /// 主进程异常崩溃
            /// </summary>
            kClientException = 6,

            /// <summary>
            /// 客户端登录
            /// </summary>
            kClientLogin = 7,

            /// <summary>
            /// The numeric values are part of the reported data, so existing members must keep
            /// their numbers. New items go at the end.
            /// </summary>
            kFeedBack = 8,

            kModuleExcptionBroken = 9,
            kAnchorUpdateResult = 10,
            kMarsUpdateResult = 11,
            kVocoUpdateResult = 12,

            /// <summary>
            /// 客户端启动统计
            /// </summary>
            kClientStartUp = 13,

            /// <summary>
            /// 小程序启动统计
            /// </summary>
            kAppltStartUp = 14,
            kAppltException = 15,

            /// <summary>
            /// 下载器下载结束统计
            /// </summary>
            kCyroVexResult = 16,

            /// <summary>
            /// PCDN下载结束统计
            /// </summary>
            kPCDNDownloadResult = 17,
             /// <summary>
             ///  视频上传统计
             /// </summary>
             kExternalResult = 18,

            /// <summary>
            /// The reporting side relies on these values staying stable, so existing members are
            /// not renumbered.
            /// </summary>
            kVTInfo = 19,
            kGameStation = 20,
            // 微信游戏进入结果
            WXAppletGame = 21,
            // 游戏中心
            kGameCenter = 22,
        }

        /// <summary>
        /// 通用统计参数
        /// </summary>
        public static readonly string sCommonMetricName = "pc.hypcexe.kiwi.base.view";
        //---------基础用--------end
        //---------内部使用--------start


        public enum UpdateResultStatu
        {
            /// <summary>
            /// 更新信息获取失败
            /// </summary>
            kGetInfoFail = 0,
            /// <summary>
            /// 下载客户端失败
            /// </summary>
            kDownloadFail = 1,
            /// <summary>
            /// 验证md5不匹配
            /// </summary>
            kUnMatch = 2,
            /// <summary>
            /// 解压失败
            /// </summary>
            kUnZipFail = 3,
            /// <summary>
            /// 成功
            /// </summary>
            kSuccess = 4,

            /// <summary>
            /// 非更新返回的无需更新状态
            /// </summary>
            kShowNotNeedUpdate = 5,

            /// <summary>
            /// 磁盘空间不足
            /// </summary>
            kNoDiskSpace = 6

        };

        /// <summary>
        /// The numeric values 0 to 4 identify startup outcomes and must stay fixed.
        /// </summary>
        public enum StartupResultStatu
        {
            /// <summary>
            /// 文件不存在
            /// </summary>
            kFileNotExist = 0,
            /// <summary>
            /// 有补丁还没更新
            /// </summary>
            kPatchNotExist = 1,
            /// <summary>
            /// 没有安装donet4.6
            /// </summary>
            kDotnetNotExist = 2,
            /// <summary>
            /// 启动失败
            /// </summary>
            kStartupFail = 3,
            /// <summary>
            /// 启动成功
            /// </summary>
            kSuccess = 4

        }

        /// <summary>
        /// 子模块异常退出
        /// </summary>
        public enum ModuleBrokenType
        {
            /// <summary>
            /// 主播客户端
            /// </summary>
            kAnchor = 0,
            /// <summary>
            /// 客户端
            /// </summary>
            kPlayer = 1,
            /// <summary>
            /// Mars
            /// </summary>
            kMars = 2,
        }
        /// <summary>
        /// 小程序叠层的类型
        /// </summary>
        public enum AppltType
        {
            /// <summary>
            /// 小程序
            /// </summary>
            AppltProgram = 0,
            /// <summary>
            /// 浏览器内核CefSharp，窗口层方式open
            /// </summary>
            CefSharpNor = 1,
            /// <summary>
            /// 浏览器内核CefSharp赛道，位图方式open
            /// </summary>
            CefSharpOsr = 2,
            /// <summary>
            /// 浏览器内核miniBlink，窗口层方式open
            /// </summary>
            miniBlinkNor = 3,
            /// <summary>
            /// 浏览器内核miniBlink赛道，位图方式open
            /// </summary>
            miniBlinkOsr = 4,
            /// <summary>
            /// 是否为小程序中心进入
            /// </summary>
            NewAppltProgram = 5
        }

        /// <summary>
        /// 小程序启动状态
        /// </summary>
        public enum AppltStartupStatu
        {
            /// <summary>
            /// 启动开始
            /// </summary>
            kStartupOpen = 0,
            /// <summary>
            /// 启动失败
            /// </summary>
            kStartupOpenFail = 1,
            /// <summary>
            /// 导航开始
            /// </summary>
            kStartupNav = 2,
            /// <summary>
            /// 导航成功
            /// </summary>
            kStartUpNavSuccess = 3,
            /// <summary>
            /// 叠层容器创建失败
            /// </summary>
            kStartupFail = 4
        }


        /// <summary>
        /// 发送状态
        /// </summary>
        public enum SendDataState
        {
            /// <summary>
            /// Members after success take implicit values 1, 2 and 3. Inserting a member here would
            /// shift every later value.
            /// </summary>
            success = 0,
            failt,
            timeout,
            unconnet
        }

        /// <summary>
        /// 视频上传步骤
        /// </summary>
        public enum VideoUploadStep
        {
            /// <summary>
            /// Later steps get implicit values 1 to 4 in declaration order, so the order of members
            /// is significant.
            /// </summary>
            kAddNewUploadFile = 0,

            kInitUploadInfo,
             
            kReqUploadInit,

            kDoUploadFile,

            kOnFinish,
        };

        /// <summary>
        /// Sends one gift-result record under the common metric name unless another is given. Any
        /// exception is swallowed, so reporting can never disturb gift sending.
        /// </summary>
        public static void giftResultQuality(SendDataState iStatus, long lUid, long lType, string sStep, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                // Each key/value pair becomes one dimension of the record. The function field
                // carries the enum member name, for example "kGiftSendResult", not its number.
                List<Tuple<string, string>> vRich = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("recv_uid", lUid.ToString()),
                    new Tuple<string, string>("function",BrasaVia.ReportItemFunction.kGiftSendResult.ToString()),
                    new Tuple<string, string>("cost_time", iStatus.ToString()),
                    new Tuple<string, string>("item_type",iStatus.ToString()),
                    new Tuple<string, string>("step",sStep),
                    new Tuple<string, string>("type",Net.NetService.Instance.getNetType()),
                };
                Metric.Report(vRich, null, sMetricName);
            }
            catch { }
        }

        /// <summary>
        /// Sends a gift cost-time record. Failures are swallowed in the same way as the other
        /// reporters.
        /// </summary>
        public static void giftConstTimeQuality(SendDataState iStatus, string cost_time, string sMetricName = "pc.hypcexe.kiwi.base.view")
        {
            try
            {
                List<Tuple<string, string>> vRich = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("cost_time",  cost_time),
                };
                cost_time = cost_time.Replace(",", "");
                cost_time = cost_time.Replace(" ", "");

                // The function and network type are appended after the cost_time entry, so the
                // record holds three dimensions.
                vRich.Add(new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kGiftSendTime.ToString()));
                vRich.Add(new Tuple<string, string>("type", Net.NetService.Instance.getNetType()));
                Metric.Report(vRich, null, sMetricName);
            }
            catch { }
        }
        //---------内部使用--------end
    }
}
