/*
 * Checks for, downloads and rolls back player versions, and prunes old player folders. Getting the
 * singleton runs the constructor once; it takes a named mutex and, only if this process created
 * it, starts a delayed background sweep of stale player folders. CheckUpdate checks disk space,
 * sends an update-info request and returns at once. The reply arrives in
 * OnGetMobileUpdateInfoAction, which either reverts the latest version and reports the result, or
 * passes a download request to downloadAct. After a download finishes, code outside this class
 * calls UpdateSetting to save the new version's settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using ZENTERIX;
using BelvaTra;
using BelvaTra.Component.Player;
using BelvaTra.Net;
using BelvaTra.MsgBus;
using BelvaTra.Management;

namespace Zenterix.Update.Player
{
    internal class PlayerUpdateHelper
    {
        /// <summary>
        /// Holds the named mutex from CheckClearCache so it stays referenced while this instance
        /// lives.
        /// </summary>
        private Mutex mutex;

        /// <summary>
        /// Lazy with its default constructor builds the instance thread-safely on first access, so
        /// the constructor and its cleanup check run once per process.
        /// </summary>
        static Lazy<PlayerUpdateHelper> lazyInstance = new Lazy<PlayerUpdateHelper>();
        public static PlayerUpdateHelper Instance
        {
            get => lazyInstance.Value;
        }

        /// <summary>
        /// Set by the caller to run the actual download. If nothing is set, ReqDownloadVersion
        /// builds its request but nothing receives it.
        /// </summary>
        public Action<VelreNex.NORRORIA.Player.UpdatePlayerReq> downloadAct { get; set; }

        public PlayerUpdateHelper()
        {
            try
            {
                // Any exception is swallowed so that getting Instance cannot fail because of the
                // cleanup check.
                CheckClearCache();
            }
            catch
            {
            }
        }

        private void CheckClearCache()
        {
            try
            {
                bool bCreatedNew = true;
                // Asks for initial ownership of a machine-wide named mutex; bCreatedNew comes back
                // false when another process already created it.
                mutex = new Mutex(true, "ZenterixPlayerUpdate{AB086927-8A6C-48B7-B845-E46F46C6CB22}", out bCreatedNew);
                if (!bCreatedNew)
                {
                    // 如果已经有了update线程, 则暂不启动其他线程
                    return;
                }
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    // Waits 10 seconds on a pool thread before the sweep, so neither the
                    // constructor nor the caller is blocked.
                    Thread.Sleep(1000 * 10);
                    CheckClearPlayer();
                });
            }
            catch (Exception e)
            {
                Trace.WriteLine("[xwb] " + e.Message);
            }
        }

        private void CheckClearPlayer()
        {
            try
            {
                var playerDi = PlayerHelper.Instance.GetPlayerFolderByVersion("1.0.0.0");
                var playerParentDi = Directory.GetParent(playerDi);
                if (playerParentDi == null || !playerParentDi.Exists)
                {
                    return;
                }
                var subDirs = playerParentDi.GetDirectories();
                if (subDirs == null || subDirs.Length < 1)
                {
                    return;
                }
                var now = DateTime.Now;
                foreach (var sd in subDirs)
                {
                    var cfgFilePath = Path.Combine(sd.FullName, "cfg");
                    // TimeSpan.Days counts whole days only, so a folder created 2 days and 23
                    // hours ago gives 2 and is kept, while one created 3 days ago gives 3 and is
                    // deleted.
                    var diffTs = now - sd.CreationTime;
                    // A folder is removed only when it has no "cfg" file and is more than two
                    // whole days old.
                    if (!File.Exists(cfgFilePath) && diffTs.Days > 2)
                    {
                        // The try wraps the whole loop, so if one delete throws, the remaining
                        // folders are not checked until the next run.
                        Directory.Delete(sd.FullName, true);
                        LogHelper.LogInfo("CheckClearPlayer 删除目录:" + sd.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("CheckClearPlayer " + e.Message);
            }
        }

        public void CheckUpdate()
        {
            try
            {
                // Blocks the calling thread for 2 seconds before the check starts.
                Thread.Sleep(2 * 1000);

                var updatePath = Assembly.GetEntryAssembly().Location;
                var updateDi = Path.GetDirectoryName(updatePath);
                var testIniPath = Path.Combine(updateDi, "ZenterixTestPlayerConfig.ini");
                // If this ini file sits beside the entry executable, the update check is skipped
                // entirely.
                if (File.Exists(testIniPath))
                {
                    return;
                }

                var diskFreeSizeMb = GetSystemDiskFreeSize();
                // The free-space helper returns 0 when it cannot find the system drive, so a
                // failed lookup also stops the update here.
                if (diskFreeSizeMb < 500)
                {
                    var diskLog = $"磁盘剩余空间不足，还剩下{diskFreeSizeMb}MB";
                    LogHelper.LogInfo(diskLog);
                    diskLog = "[xwb] " + diskLog;
                    Trace.WriteLine(diskLog);
                    return;
                }

                var curPlayerVer = BelvaTra.Component.Player.PlayerHelper.Instance.GetLatestPlayerVersion();

                var req = new ZENTERIX.GetMobileUpdateInfoReq();
                var userId = FXService.Instance.UserId();

                req.tId = new ZENTERIX.UserId();
                // The UA carries the currently installed player version, so the server can decide
                // whether a newer one applies.
                req.tId.sZenteRixUA = $"pc_hysdkpcplayer_player&{curPlayerVer}&official";
                req.sSystemMobileInfo = "";
                req.sMd5 = "";
                req.tId.sGuid = userId.sGuid;
                req.tId.lUid = userId.lUid;

                req.mpDynamicScript = new Dictionary<string, string>();
                req.mpDynamicScript.Add("rely_artifacts_key", "pc_exe");
                var exeVersion = FXService.Instance.ExeVersion;
                req.mpDynamicScript.Add("rely_artifacts_version", exeVersion);
                req.mpDynamicScript.Add("local_mid", Utils.GetMachineId());
                req.mpVariableType = new Dictionary<string, int>();
                // pattern: 2-字符串，4-版本号
                req.mpVariableType.Add("rely_artifacts_key", 2);
                req.mpVariableType.Add("rely_artifacts_version", 4);
                req.mpVariableType.Add("local_mid", 2);

                TafReq tafReq = new TafReq();
                // The reply comes back asynchronously through OnGetMobileUpdateInfoAction; nothing
                // more happens in this method after the request is sent.
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "mobileui", "getMobileUpdateInfo");
                tafReq.OnCallRsp += OnGetMobileUpdateInfoAction;
                NetService.Instance.Req(tafReq);

            }
            catch (Exception e)
            {
                Trace.WriteLine("[xwb] " + e.Message);
                LogHelper.LogError("CheckUpdate " + e.Message);
            }
        }

        internal void UpdateSetting(VelreNex.NORRORIA.Player.UpdatePlayerRsp rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                // 下载成功，保存配置
                VersionInfo data = new VersionInfo();
                data.sVersion = rsp.sVersion;
                data.sUrl = rsp.sUrl;
                data.sMd5 = rsp.sMd5;
                data.tUserId = null;
                // Stores the current local time as the update tick. tUserId is deliberately left
                // null.
                data.lUpdateTick = DateTime.Now.Ticks;
                data.iRuleId = rsp.iRuleId;
                BelvaTra.Component.Player.PlayerHelper.Instance.UpdatePlayerSetting(data);
            }
            catch (Exception e)
            {
                Trace.WriteLine("[xwb] " + e.Message);
                LogHelper.LogError("异常 " + e.Message);
            }
        }

        void OnGetMobileUpdateInfoAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    Trace.WriteLine("[xwb] OnGetMobileUpdateInfoAction pack is null!");
                    return;
                }
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMobileUpdateInfoRsp>(obj.rspPack);
                if (rsp == null)
                {
                    Trace.WriteLine("[xwb] OnGetMobileUpdateInfoAction rsp is null!");
                    return;
                }
                string sNewVersion = rsp.sNewVersion;
                string sUrl = rsp.sAppUrl;
                string sMd5 = rsp.sFileMd5;
                int iRuleId = rsp.iRuleId;
                int iIsUpdate = rsp.iIsUpdate;
                int iIsUpdateType = rsp.iIsUpdateType;
                bool isIgnore = false;
                // The ignore list is only consulted when a version is present; an empty version is
                // rejected below anyway.
                if (!string.IsNullOrEmpty(rsp.sNewVersion))
                {
                    isIgnore = BelvaTra.Component.Player.PlayerHelper.Instance.IsVersionNeedIgnore(rsp.sNewVersion);
                }
                var log = $"get rsp NewVersion={sNewVersion}, sAppUrl={sUrl}, md5={sMd5}, rule id:{iRuleId}, is update:{iIsUpdate}, type:{iIsUpdateType}, is ignore:{isIgnore}";
                LogHelper.LogInfo(log);
                log = "[xwb] " + log;
                Trace.WriteLine(log);

                // No action is taken unless a version is given, the update flag is positive, and
                // the version is not on the ignore list.
                if (string.IsNullOrEmpty(sNewVersion) || iIsUpdate <= 0 || isIgnore)
                {
                    return;
                }

                // Revert replies do not use the URL or MD5; only the rule id is passed on, for the
                // result report.
                if (iIsUpdateType == 3) // revert
                {
                    RevertCurLatestVerion(iRuleId);
                }
                else
                {
                    ReqDownloadVersion(sNewVersion, sUrl, sMd5, iRuleId);
                }

            }
            catch (Exception e)
            {
                Trace.WriteLine("[xwb] " + e.Message);
                LogHelper.LogError("异常 " + e.Message);
            }
        }

        void ReqDownloadVersion(string sNewVersion, string sUrl, string sMd5, int iRuleId)
        {
            try
            {
                var req = new VelreNex.NORRORIA.Player.UpdatePlayerReq();
                req.sVersion = sNewVersion;
                req.sDownloadUrl = sUrl;
                req.sMd5 = sMd5;
                req.iRuleId = iRuleId;
                // Marks the request as test or production from the service's dev flag; 1 means
                // dev.
                req.iIsTestEnv = FXService.Instance.bDevEnv ? 1 : 0;
                var userId = FXService.Instance.UserId();
                req.lUid = userId.lUid;
                req.sGuid = userId.sGuid;
                req.sZenterixUA = userId.sZenteRixUA;
                // The null-conditional call means a missing handler silently drops the request.
                downloadAct?.Invoke(req);
            }
            catch (Exception e)
            {
                Trace.WriteLine("[xwb] " + e.Message);
                LogHelper.LogError("异常 " + e.Message);
            }
        }

        void RevertCurLatestVerion(int iRuleId)
        {
            bool isRevert = false;
            try
            {
                // Starts false, so an exception in the revert is reported the same way as a failed
                // revert.
                isRevert = BelvaTra.Component.Player.PlayerHelper.Instance.RevertCurLatestVersion();
            }
            catch (Exception e)
            {
                Trace.WriteLine("[xwb] " + e.Message);
                LogHelper.LogError("异常 " + e.Message);
            }
            finally
            {
                try
                {
                    var userId = FXService.Instance.UserId();
                    var req = new ZENTERIX.ReportMobileUpdateResultReq();
                    req.tId = new ZENTERIX.UserId();
                    // Unlike CheckUpdate, this UA uses a fixed version string rather than the
                    // installed version.
                    req.tId.sZenteRixUA = $"pc_hysdkpcplayer_player&1.0.0.0&official";
                    if (userId != null)
                    {
                        req.tId.sGuid = userId.sGuid;
                        req.tId.lUid = userId.lUid;
                    }

                    req.iRuleId = iRuleId;
                    // Sends 0 when the revert succeeded and 1 otherwise.
                    req.iType = isRevert ? 0 : 1;// 回退的时候，发回退的message
                    req.sSystemMobileInfo = "";
                    TafReq tafReq = new TafReq();
                    tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "mobileui", "reportMobileUpdateResult");
                    NetService.Instance.Req(tafReq);
                    Trace.WriteLine($"[xwb] reprot revert player, value:{req.iType}");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Works out the system drive from the roaming AppData path and returns its free space in
        /// whole megabytes, or 0 if anything fails.
        /// </summary>
        public long GetSystemDiskFreeSize()
        {
            try
            {
                var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if(string.IsNullOrEmpty(appData))
                {
                    return 0;
                }
                // For a path such as "C:\Users\x\AppData\Roaming", the first piece is "C", which
                // becomes "C:\\" and matches DriveInfo.Name for that drive.
                var paths = appData.Split(':');
                if(paths.Length == 0 || string.IsNullOrEmpty(paths[0]))
                {
                    return 0;
                }
                var systemDiskFilter = paths[0] + ":\\";
                var drivers = DriveInfo.GetDrives();
                foreach (var driver in drivers)
                {
                    if (driver.Name == systemDiskFilter)
                    {
                        // Integer division truncates the byte count; for example, 524,812,288
                        // bytes gives 500 MB.
                        var freeSizeMb = driver.TotalFreeSpace / (1024 * 1024);
                        return freeSizeMb;
                    }
                }
            }
            catch
            {

            }
            return 0;
        }
    }
}
