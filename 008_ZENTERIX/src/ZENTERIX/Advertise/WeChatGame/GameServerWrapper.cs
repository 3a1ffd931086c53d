/*
 * Opens a WeChat mini game or mini program through one of several launch paths, and starts a
 * background engine download and install or fix when the engine is missing or needs repair.
 * LaunchAppletAsync turns the result of LaunchAppletAsyncInner into a report event on success or a
 * toast otherwise, and returns true only on success. The install and fix methods share
 * DownloadInstaller. They report steps 1 and 2 of the same open-process event whose step 3 marks a
 * successful launch. StartFixTask runs on its own: it reports the state of each SDK check, waits
 * five minutes and may then start a fix with no report info.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using Zenterix.Advertise.WeChatGame.Model;
using Zenterix.GameServerProxy.Models;
using BelvaTra.Report;
using BelvaTra.MsgBox;
using Zenterix.GameServerProxy;

namespace Zenterix.Advertise.WeChatGame
{
    /// <summary>
    /// 游戏服务器的包装层
    /// </summary>
    internal static class GameServerWrapper
    {
        /// <summary>
        /// 启动小游戏
        /// </summary>
        public static async ValueTask<bool> LaunchAppletAsync(string wxAppId, string recommendId, bool isMiniGame, OpenProcessReportInfo info)
        {
            // All checks and the launch happen inside the inner method, which catches its own
            // exceptions, so only the result type and message need handling here.
            var result = await LaunchAppletAsyncInner(wxAppId, recommendId, isMiniGame, info);
            if (result.Result == GameServerResult.ResultType.Success)
            {
                // Step 3 of the open-process event is sent only after a successful launch; steps 1
                // and 2 come from the install and fix paths. AdSource is sent as its decimal text
                // and WxLogin as "1" or "0".
                var list = new List<Tuple<string, string>>{
                    new Tuple<string, string>("adid", info.AdId),
                    new Tuple<string, string>("adsource", info.AdSource.ToString()),
                    new Tuple<string, string>("wxa_appid", info.WxAppId),
                    new Tuple<string, string>("pcwx_login", info.WxLogin ? "1" : "0"),
                    new Tuple<string, string>("process", "3"),
                };
                WelriTo.ReportEventWithPropParam("state/wechat_game_yybsdk_open_process", "yybsdk打开小游戏过程事件", list);
                return true;
            }

            // Every Installing or Failed result built by the inner method carries a non-empty
            // message, so these toasts show that text, and the log branch below is reached only by
            // any other result type.
            if (result.Result == GameServerResult.ResultType.Installing && !string.IsNullOrEmpty(result.Message))
            {
                MsgBoxService.ShowToast(new ToastOption
                {
                    ToastType = ToastType.Warning,
                    ToastText = result.Message
                });
            }
            else if (result.Result == GameServerResult.ResultType.Failed && !string.IsNullOrEmpty(result.Message))
            {
                MsgBoxService.ShowToast(new ToastOption
                {
                    ToastType = ToastType.Error,
                    ToastText = result.Message
                });
            }
            else
            {
                WXAppletLog.LogError($"[LaunchAppletAsync] not match result. type = {result.Result}, message = {result.Message}");
            }
            // Installing counts as not opened: the caller gets false even though a download,
            // install or fix may now be running in the background.
            return false;
        }

        /// <summary>
        /// 实际打开小游戏方法
        /// </summary>
        private static async ValueTask<GameServerResult> LaunchAppletAsyncInner(string wxAppId, string recommendId, bool isMiniGame, OpenProcessReportInfo info)
        {
            // Any exception from the system checks, SDK queries or engine calls is caught below
            // and turned into a Failed result, so callers never receive an exception from this
            // method.
            try
            {
                // Only 64-bit Windows 10 or later is accepted; other systems stop here before any
                // SDK is queried or any launch info is built.
                if (!OperatingSystemInfo.Is64BitOperatingSystem() || !OperatingSystemInfo.IsWindows10OrGreater())
                {
                    WXAppletLog.LogInfo("[LaunchAppletAsyncInner] WxAppId = " + wxAppId + ", OperatingSystem Not Support");
                    return new GameServerResult(GameServerResult.ResultType.Failed, "当前系统不支持小游戏/小程序组件");
                }

                // OperateTime is the click time in whole seconds since the Unix epoch, taken in
                // UTC; isMiniGame selects Game, otherwise Miniapp. The same launch info is reused
                // by both the PC WeChat path and the engine path below.
                var launchInfo = new SdkAppletLaunchInfo
                {
                    AmsClickInfo = new SdkAmsClickInfo
                    {
                        AppId = wxAppId,
                        RecommendId = recommendId,
                        OperateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                        AppType = isMiniGame ? AppTypeEnum.Game : AppTypeEnum.Miniapp,
                    },
                };

                // While an engine install or fix is already running, no launch path is tried at
                // all and the user is told to retry later.
                if (await EngineSdkWrapper.Instance.IsAppletEngineIsInstallAsync())// 正在下载安装中
                {
                    WXAppletLog.LogInfo("[LaunchAppletAsyncInner] WxAppId = " + wxAppId + ", Launch With YYB, IsInstallAppletEngine");
                    return new GameServerResult(GameServerResult.ResultType.Installing, "组件正在安装中，请稍后再试");
                }

                // 没有安装应用宝，只能通过这种方式打开小游戏/小程序
                if (!QuerySdkWrapper.CheckYyb())
                {
                    // Without the store client, the launch goes through PC WeChat alone, and the
                    // flag set here tells the SDK to use only that route.
                    launchInfo.LaunchByPcWechatOnly = true;

                    var result = QuerySdkWrapper.LaunchApplet(launchInfo);
                    WXAppletLog.LogInfo($"[LaunchAppletAsyncInner] WxAppId = {wxAppId}, Launch Without YYB, Result = {result}");
                    // Any error code other than Success leads to an engine install, unless one is
                    // already in progress by this second check; the result is Installing either
                    // way.
                    if (result == LibYYBSharp.Models.ErrorCode.Success)
                    {
                        return new GameServerResult(GameServerResult.ResultType.Success, null);
                    }
                    else if (!await EngineSdkWrapper.Instance.IsAppletEngineIsInstallAsync())
                    {
                        WXAppletLog.LogError("[LaunchAppletAsyncInner] WxAppId = " + wxAppId + ", Launch Without YYB, StartInstallAppletEngine");
                        // StartInstallAppletEngine is async void, so this call returns at its
                        // first await and the download and install go on after this method has
                        // already returned Installing.
                        StartInstallAppletEngine(info);
                    }
                    return new GameServerResult(GameServerResult.ResultType.Installing, "组件正在安装中，请稍后再试");
                }

                // From here on the store client is present. The order matters: a needed
                // environment fix is handled before the engine check, so no launch is attempted
                // while the fix check reports true.
                launchInfo.LaunchByPcWechatOnly = false;

                if (QuerySdkWrapper.CheckFixStoreEnv())
                {
                    // 更新云游戏环境
                    WXAppletLog.LogError("[LaunchAppletAsyncInner] WxAppId = " + wxAppId + ", Launch With YYB, NeedFix");

                    // A fix is started only when no install or fix is already running, so repeated
                    // clicks do not start parallel downloads.
                    if (!await EngineSdkWrapper.Instance.IsAppletEngineIsInstallAsync())
                    {
                        WXAppletLog.LogInfo("[LaunchAppletAsyncInner] WxAppId = " + wxAppId + ", Launch With YYB, StartFixAppletEngine");
                        StartFixAppletEngine(info);
                    }

                    // The update message is returned even when no fix was started here because one
                    // was already in progress.
                    return new GameServerResult(GameServerResult.ResultType.Installing, "组件正在更新中，请稍后再试");
                }

                // Only this branch launches through the engine; a false result maps to Failed,
                // which LaunchAppletAsync shows as an error toast.
                if (QuerySdkWrapper.CheckAppletEngine())
                {
                    // 组件已安装
                    bool launchResult = await EngineSdkWrapper.Instance.LaunchAppletAsync(wxAppId, launchInfo);
                    WXAppletLog.LogInfo($"[LaunchAppletAsyncInner] WxAppId = {wxAppId},  Launch With YYB & AppletEngine, Result = {launchResult}");
                    if (launchResult)
                    {
                        return new GameServerResult(GameServerResult.ResultType.Success, null);
                    }
                    return new GameServerResult(GameServerResult.ResultType.Failed, "打开失败，请稍后再试");
                }
                else
                {
                    // The engine is missing, so the same start-once install as on the no-store
                    // path is used, and the result is again Installing.
                    WXAppletLog.LogError("[LaunchAppletAsyncInner] WxAppId = " + wxAppId + ", Launch With YYB, Need Install AppletEngine");

                    if (!await EngineSdkWrapper.Instance.IsAppletEngineIsInstallAsync())
                    {
                        WXAppletLog.LogInfo("[LaunchAppletAsyncInner] WxAppId = " + wxAppId + ", Launch With YYB, StartInstallAppletEngine");
                        StartInstallAppletEngine(info);
                    }
                    return new GameServerResult(GameServerResult.ResultType.Installing, "组件正在安装中，请稍后再试");
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged; the user sees the generic failure text
                // returned below.
                WXAppletLog.LogError("[LaunchAppletAsyncInner] WxAppId = " + wxAppId + ", Exception: " + e.Message);
                return new GameServerResult(GameServerResult.ResultType.Failed, "打开失败，请稍后再试");
            }
        }

        /// <summary>
        /// 开始安装 Applet Engine
        /// </summary>
        private static async void StartInstallAppletEngine(OpenProcessReportInfo info)
        {
            // Being async void, this method gives its caller no result; every failure, including a
            // failed download or an exception, ends only in a log entry.
            try
            {
                // Step 1 is reported before the download info is requested, so it marks the start
                // of the install attempt whether or not the download later succeeds.
                var list = new List<Tuple<string, string>>{
                    new Tuple<string, string>("adid", info.AdId),
                    new Tuple<string, string>("adsource", info.AdSource.ToString()),
                    new Tuple<string, string>("wxa_appid", info.WxAppId),
                    new Tuple<string, string>("pcwx_login", info.WxLogin ? "1" : "0"),
                    new Tuple<string, string>("process", "1"),
                };
                WelriTo.ReportEventWithPropParam("state/wechat_game_yybsdk_open_process", "yybsdk打开小游戏过程事件", list);

                // The download info supplies the URL and the MD5; the MD5 both names the installer
                // file and is passed to the installer call below.
                var installerInfo = await QuerySdkWrapper.GetStoreEngineInstallerDownloadInfoAsync();

                var tempDir = FileHelper.GetDownloadTempDir();
                // Because the file name is generated from the MD5, an installer with the same MD5
                // that was downloaded earlier lands on the same path, and DownloadInstaller then
                // reuses it.
                var installerPath = Path.Combine(tempDir, QuerySdkWrapper.GenEngineInstallerName(installerInfo.FileMd5));

                // A failed download stops here, with no step 2 report and no install.
                if (!await DownloadInstaller(installerInfo.Url, installerPath))
                {
                    WXAppletLog.LogError("[StartInstallAppletEngine] Download Failed: " + installerInfo.Url);
                    return;
                }

                list = new List<Tuple<string, string>>{
                    new Tuple<string, string>("adid", info.AdId),
                    new Tuple<string, string>("adsource", info.AdSource.ToString()),
                    new Tuple<string, string>("wxa_appid", info.WxAppId),
                    new Tuple<string, string>("pcwx_login", info.WxLogin ? "1" : "0"),
                    new Tuple<string, string>("process", "2"),
                };
                WelriTo.ReportEventWithPropParam("state/wechat_game_yybsdk_open_process", "yybsdk打开小游戏过程事件", list);

                // The download can take a while, so the install state is checked again, and no
                // second install is started if one began in the meantime.
                if (await EngineSdkWrapper.Instance.IsAppletEngineIsInstallAsync())
                {
                    WXAppletLog.LogInfo("[StartInstallAppletEngine] Is Already Installing");
                    return;
                }

                // The install result is only logged; nothing reports it back to LaunchAppletAsync
                // or the user.
                var installResult = await EngineSdkWrapper.Instance.StartInstallAppletEngineAsync(installerPath, installerInfo.FileMd5);
                WXAppletLog.LogInfo($"[StartInstallAppletEngine] InstallerPath = {installerPath}, Result = {installResult}");
            }
            catch (Exception e)
            {
                WXAppletLog.LogError("[StartInstallAppletEngine] Exception: " + e.Message);
            }
        }

        /// <summary>
        /// 开始修复 AppletEngine
        /// </summary>
        private static async void StartFixAppletEngine(OpenProcessReportInfo info)
        {
            // Uses the same download-then-run steps as StartInstallAppletEngine, but ends in
            // StartFixStoreEnvAsync instead of the engine install.
            try
            {
                // info is null when this is called from StartFixTask, so the open-process events
                // are only sent for a fix triggered by a launch attempt.
                if (info != null)
                {
                    var list = new List<Tuple<string, string>>{
                        new Tuple<string, string>("adid", info.AdId),
                        new Tuple<string, string>("adsource", info.AdSource.ToString()),
                        new Tuple<string, string>("wxa_appid", info.WxAppId),
                        new Tuple<string, string>("pcwx_login", info.WxLogin ? "1" : "0"),
                        new Tuple<string, string>("process", "1"),
                    };
                    WelriTo.ReportEventWithPropParam("state/wechat_game_yybsdk_open_process", "yybsdk打开小游戏过程事件", list);
                }

                var installerInfo = await QuerySdkWrapper.GetStoreEngineInstallerDownloadInfoAsync();

                var tempDir = FileHelper.GetDownloadTempDir();
                var installerPath = Path.Combine(tempDir, QuerySdkWrapper.GenEngineInstallerName(installerInfo.FileMd5));

                if (!await DownloadInstaller(installerInfo.Url, installerPath))
                {
                    WXAppletLog.LogError("[StartFixAppletEngine] Download Failed: " + installerInfo.Url);
                    return;
                }

                if (info != null)
                {
                    var list = new List<Tuple<string, string>>{
                        new Tuple<string, string>("adid", info.AdId),
                        new Tuple<string, string>("adsource", info.AdSource.ToString()),
                        new Tuple<string, string>("wxa_appid", info.WxAppId),
                        new Tuple<string, string>("pcwx_login", info.WxLogin ? "1" : "0"),
                        new Tuple<string, string>("process", "2"),
                    };
                    WelriTo.ReportEventWithPropParam("state/wechat_game_yybsdk_open_process", "yybsdk打开小游戏过程事件", list);
                }

                // Checked again after the download for the same reason as in the install path: a
                // fix or install may have started while the file was downloading.
                if (await EngineSdkWrapper.Instance.IsAppletEngineIsInstallAsync())
                {
                    WXAppletLog.LogInfo("[StartFixAppletEngine] Is Already Installing");
                    return;
                }

                var fixResult = await EngineSdkWrapper.Instance.StartFixStoreEnvAsync(installerPath, installerInfo.FileMd5);
                WXAppletLog.LogInfo($"[StartFixAppletEngine] InstallerPath = {installerPath}, Result = {fixResult}");
            }
            catch (Exception e)
            {
                WXAppletLog.LogError("[StartFixAppletEngine] Exception: " + e.Message);
            }
        }

        /// <summary>
        /// 下载安装包
        /// </summary>
        private static async ValueTask<bool> DownloadInstaller(string url, string savePath)
        {
            // Any existing file at the path counts as a finished download, and true is returned
            // without contacting the url.
            if (File.Exists(savePath))
            {
                WXAppletLog.LogInfo("[DownloadInstaller] File Already Exists: " + savePath);
                return true;
            }

            // Otherwise success depends only on the result of DownloadPlugin for this url and
            // path.
            return await DownloadWrapper.Instance.DownloadPlugin(url, savePath);
        }

        /// <summary>
        /// 启动一个修复云游戏环境的后台任务
        /// </summary>
        public static void StartFixTask()
        {
            // The task is discarded, so StartFixTask returns at once and any failure inside only
            // reaches the log.
            _ = Task.Run(async () =>
            {
                try
                {
                    /* 上报组件状态 */
                    ReportSdkInfo();

                    // SDK state is reported right away, while the fix checks run only after this
                    // five-minute delay.
                    await Task.Delay(TimeSpan.FromMinutes(5));
                    WXAppletLog.LogInfo("[StartFixTask] Start Fix Task");

                    if (!QuerySdkWrapper.CheckYyb()) // 没装应用宝，不需要修复
                    {
                        WXAppletLog.LogInfo("[StartFixTask] No Need Fix Store Env");
                        return;
                    }

                    if (!QuerySdkWrapper.CheckFixStoreEnv()) // 不需要修复云游戏环境
                    {
                        WXAppletLog.LogInfo("[StartFixTask] No Need Fix Store Env");
                        return;
                    }

                    // When an install or fix is already running, nothing is started and no retry
                    // is scheduled; otherwise a fix starts with null info, so it sends no
                    // open-process events.
                    if (!await EngineSdkWrapper.Instance.IsAppletEngineIsInstallAsync()) // 正在下载安装中，等待安装全部成功后，再修复
                    {
                        WXAppletLog.LogInfo("[StartFixTask] Start Fix AppletEngine");
                        StartFixAppletEngine(null);
                        return;
                    }
                }
                catch (Exception e)
                {
                    WXAppletLog.LogInfo($"[StartFixTask] Exception = {e.Message}");
                }
            });
        }

        /// <summary>
        /// Sends five events under the same key, one for each SDK check, with process 1 to 5 in
        /// this order: store client, applet engine, store environment fix, Android engine,
        /// CheckFixOghEnv. Result is "1" when the check returns true and "0" otherwise, and each
        /// check is queried on its own.
        /// </summary>
        private static void ReportSdkInfo()
        {
            var checkResult = QuerySdkWrapper.CheckYyb();
            var list = new List<Tuple<string, string>>{
                new Tuple<string, string>("process", "1"),
                new Tuple<string, string>("result", checkResult ? "1" : "0"),
            };
            WelriTo.ReportEventWithPropParam("state/pc_yybsdk_req_process", "pc yybsdk请求过程事件", list);

            checkResult = QuerySdkWrapper.CheckAppletEngine();
            list = new List<Tuple<string, string>>{
                new Tuple<string, string>("process", "2"),
                new Tuple<string, string>("result", checkResult ? "1" : "0"),
            };
            WelriTo.ReportEventWithPropParam("state/pc_yybsdk_req_process", "pc yybsdk请求过程事件", list);

            checkResult = QuerySdkWrapper.CheckFixStoreEnv();
            list = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("process", "3"),
                new Tuple<string, string>("result", checkResult ? "1" : "0"),
            };
            WelriTo.ReportEventWithPropParam("state/pc_yybsdk_req_process", "pc yybsdk请求过程事件", list);

            checkResult = QuerySdkWrapper.CheckAndroidEngine();
            list = new List<Tuple<string, string>>{
                new Tuple<string, string>("process", "4"),
                new Tuple<string, string>("result", checkResult ? "1" : "0"),
            };
            WelriTo.ReportEventWithPropParam("state/pc_yybsdk_req_process", "pc yybsdk请求过程事件", list);

            checkResult = QuerySdkWrapper.CheckFixOghEnv();
            list = new List<Tuple<string, string>>{
                new Tuple<string, string>("process", "5"),
                new Tuple<string, string>("result", checkResult ? "1" : "0"),
            };
            WelriTo.ReportEventWithPropParam("state/pc_yybsdk_req_process", "pc yybsdk请求过程事件", list);
        }
    }
}
