/*
 * Keeps a locally installed multi-view player up to date. Settings in
 * AppConfigPath\AnglePlayer\AnglePlayerSetting.json name the installed version, whose folder holds
 * Zenterix.MultiViewPlayer.exe. When a player exists, construction starts a request for the server
 * config's AngleRoomCfg entry. If that entry's version is newer, a download task is posted through
 * MsgService. The id in sTaskId ties the later finish, failure and progress messages to that
 * request, and only one task is tracked at a time. A finished package is extracted into its own
 * version folder, marked with an empty cfg file and recorded in the settings; the old folder loses
 * its marker, so a delayed cleanup can delete unmarked folders older than two days, and on first
 * use progress and the outcome go to AngleLiveVM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.IO;
using System.Text.Json;
using System.Security.Cryptography.X509Certificates;
using System.Web;

using BelvaTra;
using BelvaTra.Net;
using BelvaTra.Scheduler;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using SevenZip;

using Wup;
using VelreNex.NORRORIA.SecPack;

using Zenterix.AngleLive.ViewModel;

namespace Zenterix.AngleLive
{
    public class PlayerHelper
    {
        /// <summary>
        /// Folder under AppConfigPath that holds the settings file and one subfolder per player
        /// version.
        /// </summary>
        static readonly string kAnglePlayerFolder = @"AnglePlayer";
        static readonly string kAnglePlayerCfg = @"AnglePlayerSetting.json";
        /// <summary>
        /// Name of an empty marker file in a version folder; CheckClearPlayer keeps any folder that
        /// contains it.
        /// </summary>
        static readonly string kFlagFileName = @"cfg";

        /// <summary>
        /// Lazily created singleton; the first Instance access runs the constructor, which reads
        /// the settings and may start an update check and the delayed cleanup.
        /// </summary>
        private static Lazy<PlayerHelper> lazyVM = new Lazy<PlayerHelper>(() => { return new PlayerHelper(); });

        public static PlayerHelper Instance { get { return lazyVM.Value; } }

        /// <summary>
        /// Full path of the installed player exe, or empty when none is usable; within this class
        /// only ReloadConfig assigns it.
        /// </summary>
        public string sPlayerPath { get; set; } = "";

        /// <summary>
        /// Installed version from the settings file, compared with the server version to decide on
        /// an update.
        /// </summary>
        private string sCurrentVersion { get; set; } = "";
        private string sDownloadPath = "";

        /// <summary>
        /// Details of the update being fetched, stored by OnReqConfigFinish and read again when the
        /// download completes to choose the extraction folder and write the settings.
        /// </summary>
        private string sNewVersion = "";
        private string sDownLoadUrl = "";
        private string sPackageMd5 = "";

        /// <summary>
        /// Named mutex acquired by CheckClearCache; kept in a field so the reference lives as long
        /// as the helper.
        /// </summary>
        private Mutex mutex = null;

        private static readonly string sAnglePlayerName = "Zenterix.MultiViewPlayer.exe";
        /// <summary>
        /// Id of the pending download task, empty when none; while set, DownloadPlayer does nothing
        /// and the receive handlers accept only messages carrying this id.
        /// </summary>
        private string sTaskId = "";


        /// <summary>
        /// True when no usable player was found at construction; it is never reset, so progress and
        /// final results go to AngleLiveVM for the whole life of the instance.
        /// </summary>
        private bool bFirstUse = true;

        public PlayerHelper()
        {
            try
            {
                string sAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Downloaded zips go to ZenterixPCLive\download under the roaming application data
                // folder.
                sDownloadPath = Path.Combine(sAppData, @"ZenterixPCLive\download");
                ReloadConfig();
                // bFirstUse depends on ReloadConfig having run just before.
                bFirstUse = string.IsNullOrEmpty(sPlayerPath);
                if (!bFirstUse)
                {
                    // With a player already installed, an update check starts right away on the
                    // TaskService.Current scheduler; on first use the constructor does not start a
                    // download.
                    Task.Factory.StartNew(() =>
                    {
                        DownloadPlayer();
                    }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
                }
                CheckClearCache();
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Resolves sPlayerPath from the settings file as
        /// AppConfigPath\AnglePlayer\&lt;LatestVersion&gt;\Zenterix.MultiViewPlayer.exe; a missing
        /// file, an empty version or a missing exe clears both path and version, which the update
        /// check then treats as nothing installed.
        /// </summary>
        public void ReloadConfig()
        {
            try
            {
                var config = ReadPlayerConfig();
                if (config == null || string.IsNullOrEmpty(config.LatestVersion))
                {
                    sPlayerPath = "";
                    sCurrentVersion = "";
                }
                else
                {
                    sCurrentVersion = config.LatestVersion;
                    string sFolder = GetPlayerFolderByVersion(sCurrentVersion);
                    sPlayerPath = Path.Combine(sFolder, sAnglePlayerName);
                    if(!File.Exists(sPlayerPath))
                    {
                        sPlayerPath = "";
                        sCurrentVersion = "";
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Starts an update check by sending a getConfig request whose response goes to
        /// OnReqConfigFinish; returns at once while a download task is pending.
        /// </summary>
        internal void DownloadPlayer()
        {
            try
            {
                if (!string.IsNullOrEmpty(sTaskId))
                    return;
                if (bFirstUse)
                {
                    // On first use the visible progress is reset to 0% before the check.
                    AngleLiveVM.Instance.iDownloadProgressValue = 0;
                    AngleLiveVM.Instance.sDownloadProgressText = @"0%";
                }
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ZENTERIX.GetConfigReq req = new ZENTERIX.GetConfigReq();
                        req.tId = FXService.Instance.UserId(true);
                        Dictionary<string, string> variable = new Dictionary<string, string>();
                        variable.Add("HYAngleLiveConfig", "1");
                        req.mpVariable = variable;

                        TafReq tafReq = new TafReq();
                        tafReq.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig");
                        tafReq.OnCallRsp = OnReqConfigFinish;
                        NetService.Instance.Req(tafReq);

                        LogHelper.LogInfo($"req app config, cur version:{sCurrentVersion}");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Handles the getConfig response. AngleRoomCfg holds JSON with url, version and md5; an
        /// update is fetched when url is non-empty and either nothing is installed or the installed
        /// version compares lower than the server one.
        /// </summary>
        private void OnReqConfigFinish(TafRsp obj)
        {
            try
            {
                // Any transport failure or non-zero return code ends the check without changing
                // state; on first use the failure is reported.
                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                {
                    LogHelper.LogError("req config error!");
                    if (bFirstUse)
                        AngleLiveVM.Instance.DoOnPlayerDownloadFinish(false);
                    return;
                }

                ZENTERIX.GetConfigRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetConfigRsp>(obj.rspPack);
                if (rsp.mpConfig != null)
                {
                    if (rsp.mpConfig.ContainsKey(@"AngleRoomCfg"))
                    {
                        string value = rsp.mpConfig[@"AngleRoomCfg"];
                        // An empty AngleRoomCfg value ends the check without a log entry.
                        if (string.IsNullOrEmpty(value))
                            return;

                        AngleLiveServerConfig config = System.Text.Json.JsonSerializer.Deserialize<AngleLiveServerConfig>(value);
                        bool bNeedUpdate = false;
                        if (!string.IsNullOrEmpty(config.url))
                        {
                            // The url is URL-decoded before it is stored and logged.
                            config.url = HttpUtility.UrlDecode(config.url);
                            bNeedUpdate = string.IsNullOrEmpty(sCurrentVersion) || BelvaTra.Tools.VersionComparision.CompareVersion(sCurrentVersion, config.version) < 0;
                        }
                        if (bNeedUpdate)
                        {
                            // The package details are kept in fields because completion arrives
                            // later in a separate message.
                            sNewVersion = config.version;
                            sDownLoadUrl = config.url;
                            sPackageMd5 = config.md5;
                            // The zip is named by md5, so the same package is recognised when it
                            // is already in the download folder.
                            string sFileName = $"AnglePlayer_{sPackageMd5}.zip";
                            // Rejects md5 values that would add path segments to the file name
                            // (GetFileName would then differ) and versions that
                            // GetPlayerFolderByVersion refuses.
                            if (Path.GetFileName(sFileName) != sFileName || string.IsNullOrEmpty(GetPlayerFolderByVersion(sNewVersion)))
                            {
                                LogHelper.LogError(@"invalid player package info, version:" + config.version + @", md5:" + config.md5);
                                return;
                            }
                            string filePath = Path.Combine(sDownloadPath, sFileName);
                            // A zip left from an earlier run is installed directly instead of
                            // being downloaded again.
                            if(File.Exists(filePath))
                            {
                                HandleDownloadFinieshed(filePath);
                                return;
                            }
                            // A fresh id marks the pending task; from here DownloadPlayer is
                            // blocked until a finish or failure message clears it.
                            sTaskId = Guid.NewGuid().ToString();
                            // Progress messages are requested only on first use, matching the
                            // progress handlers that return early otherwise.
                            MsgService.PostMsg(new HYDownloadTaskReq()
                            {
                                sTaskId = sTaskId,
                                sDownloadUrl = sDownLoadUrl,
                                sSaveFileName = sFileName,
                                sSaveDirectory = sDownloadPath,
                                bNeedProgress = bFirstUse,
                                bIsDev = FXService.Instance.bDevEnv,
                                lUid = FXService.Instance.UserId(false).lUid,
                                sGuid = FXService.Instance.UserId(false).sGuid,
                                sZenterixUA = FXService.Instance.UserId(false).sZenteRixUA,
                                sNetType = NetService.Instance.getNetType(),
                                sFileMd5 = sPackageMd5
                            });
                        }
                        LogHelper.LogInfo(@"recv confg, version:" + config.version + @", " +
    @"need update:" + bNeedUpdate + @", " +
    @"md5:" + config.md5 + @", " +
    @"url:" + config.url + @",");
                    }
                    else
                    {
                        LogHelper.LogError(@"not contain config!");
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Installs a downloaded zip: extracts it into the folder for sNewVersion, writes the cfg
        /// marker, deletes the zip and saves the new version as current in the settings file; a
        /// failed extraction skips all of these.
        /// </summary>
        private void HandleDownloadFinieshed(string sPathFilename)
        {
            try
            {
                string sFolder = GetPlayerFolderByVersion(sNewVersion);
                bool bSuccess = false;
                if (!string.IsNullOrEmpty(sFolder))
                {
                    bSuccess = UnCompressFile(sFolder, sPathFilename);
                }
                if (bSuccess)
                {
                    // The marker protects the new folder from CheckClearPlayer.
                    string sFlagPath = Path.Combine(sFolder, kFlagFileName);
                    try
                    {
                        if (!File.Exists(sFlagPath))
                        {
                            FileStream streamFlag = File.Create(sFlagPath);
                            if (streamFlag != null)
                                streamFlag.Close();
                        }
                        try
                        {
                            if (File.Exists(sPathFilename))
                                File.Delete(sPathFilename);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                        // Saving the settings is what makes the next ReloadConfig use the new
                        // version.
                        var config = new PlayerSettingInfo();
                        config.Md5 = sPackageMd5;
                        config.LatestVersion = sNewVersion;
                        config.DownloadUrl = sDownLoadUrl;
                        SavePlayerConfig(config);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }
                // On first use the settings are reloaded at once and success also requires the exe
                // to exist afterwards, so a package without Zenterix.MultiViewPlayer.exe is
                // reported as a failure.
                if (bFirstUse)
                {
                    if (bSuccess)
                    {
                        ReloadConfig();
                        if (string.IsNullOrEmpty(sPlayerPath))
                            bSuccess = false;
                    }
                    AngleLiveVM.Instance.DoOnPlayerDownloadFinish(bSuccess);
                }
                else if (bSuccess)
                {
                    // For an update, the running instance keeps its current sPlayerPath; removing
                    // the old version's marker lets CheckClearPlayer delete that folder once it is
                    // over two days old.
                    string sFlagPath = Path.Combine(GetPlayerFolderByVersion(sCurrentVersion), kFlagFileName);
                    if (File.Exists(sFlagPath))
                        File.Delete(sFlagPath);
                }
                LogHelper.LogInfo($"recv download rsp ,iSuccess:{0}, ret:{true}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Completion message for a download: ignored unless a task is pending and its id matches;
        /// the id is cleared before installing so a later check can start.
        /// </summary>
        internal void OnRecvSecDownloadFinishedRsp(List<byte> data)
        {
            try
            {
                if (string.IsNullOrEmpty(sTaskId))
                    return;

                var pack = WupHelper.ByteToResp<HYDownloadTaskFinished>(data.ToArray());
                if (string.IsNullOrEmpty(pack.sTaskId) || pack.sTaskId != sTaskId)
                    return;
                sTaskId = "";
                string sPathFilename = pack.sPathFilename;
                HandleDownloadFinieshed(sPathFilename);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Extracts the archive with 7-Zip into sExtractPath after deleting any existing folder
        /// there, so files from an earlier extraction never remain; the parent folder is created
        /// when missing, sDownloadedUrl only appears in log messages, and bad input or any
        /// exception returns false.
        /// </summary>
        private bool UnCompressFile(string sExtractPath, string sZipFilePath, string sDownloadedUrl = @"URL didn't pass.")
        {
            try
            {
                if (sExtractPath == null || sExtractPath.Length == 0 || sZipFilePath == null || sZipFilePath.Length == 0)
                {
                    LogHelper.LogError(@"Not gonna uncompress, path is null or empty. => " + sDownloadedUrl);
                    return false;
                }

                if (!File.Exists(sZipFilePath))
                {
                    LogHelper.LogError(@"Not gonna uncompress, path doesn't exist. => " + sDownloadedUrl);
                    return false;
                }

                if (Directory.Exists(sExtractPath))
                {
                    LogHelper.LogError(@"Going to delete Path => " + sExtractPath);
                    Directory.Delete(sExtractPath, true);
                }

                var sDir = Path.GetDirectoryName(sExtractPath);
                if (string.IsNullOrEmpty(sDir))
                {
                    LogHelper.LogError(@"sDir is null or empty.");
                    return false;
                }
                if (!Directory.Exists(sDir))
                {
                    LogHelper.LogError(@"Going to create Path => " + sDir);
                    Directory.CreateDirectory(sDir);
                }

                LogHelper.LogInfo(@"Going to extract Path => " + sExtractPath);
                // The native 7z.dll is loaded from the application's base directory.
                SevenZipBase.SetLibraryPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,@"7z.dll"));
                var sevenZipExtractor = new SevenZipExtractor(sZipFilePath);
                sevenZipExtractor.ExtractArchive(sExtractPath);
                sevenZipExtractor.Dispose();

                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(@"ERROR UnCompressFile:" + e.Message + @" => " + sDownloadedUrl);
            }
            return false;
        }

        /// <summary>
        /// Failure message for the pending task. Error code 1 switches tracking to the existing
        /// task named in the message, so its later progress and finish messages are accepted; any
        /// other code clears the task and, on first use, reports failure.
        /// </summary>
        internal void OnRecvSecDownloadFailedRsp(List<byte> data)
        {
            try
            {
                if (string.IsNullOrEmpty(sTaskId))
                    return;

                var pack = WupHelper.ByteToResp<HYDownloadTaskFailed>(data.ToArray());
                if (string.IsNullOrEmpty(pack.sTaskId) || pack.sTaskId != sTaskId)
                    return;
                if (pack.iErrorCode == 1)
                    sTaskId = pack.sExistTaskId;
                else
                {
                    sTaskId = "";
                    if (bFirstUse)
                        AngleLiveVM.Instance.DoOnPlayerDownloadFinish(false);
                }
                LogHelper.LogInfo($"recv download rsp ,iSuccess:{pack.iErrorCode}, ret:{false}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Alternative completion message keyed by sTaskGuid, where iSucceed 0 means success; it
        /// performs no extraction, and on success writes the cfg marker into the sNewVersion folder
        /// and saves the settings directly.
        /// </summary>
        internal void OnRecvSecDownloadRsp2(List<byte> data)
        {
            try
            {
                if (string.IsNullOrEmpty(sTaskId))
                    return;

                var pack = WupHelper.ByteToResp<SecDownloadRsp>(data.ToArray());
                if (string.IsNullOrEmpty(pack.sTaskGuid) || pack.sTaskGuid != sTaskId)
                    return;
                sTaskId = "";
                bool bSuccess = pack.iSucceed == 0;
                if (bSuccess)
                {
                    string sFlagPath = Path.Combine(GetPlayerFolderByVersion(sNewVersion), kFlagFileName);
                    try
                    {
                        if (!File.Exists(sFlagPath))
                        {
                            FileStream streamFlag = File.Create(sFlagPath);
                            if (streamFlag != null)
                                streamFlag.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                    var config = new PlayerSettingInfo();
                    config.Md5 = sPackageMd5;
                    config.LatestVersion = sNewVersion;
                    config.DownloadUrl = sDownLoadUrl;
                    SavePlayerConfig(config);
                }
                // On first use, success is reported only if ReloadConfig now finds the exe; a
                // failed download leaves sPlayerPath empty and so also reports false.
                if(bFirstUse)
                {
                    if (bSuccess)
                        ReloadConfig();

                    if (string.IsNullOrEmpty(sPlayerPath))
                        bSuccess = false;

                    AngleLiveVM.Instance.DoOnPlayerDownloadFinish(bSuccess);
                }
                else if (bSuccess)
                {
                    // As after extraction, the old version's marker is removed so cleanup may
                    // later delete that folder.
                    string sFlagPath = Path.Combine(GetPlayerFolderByVersion(sCurrentVersion), kFlagFileName);
                    if (File.Exists(sFlagPath))
                        File.Delete(sFlagPath);
                }
                LogHelper.LogInfo($"recv download rsp ,iSuccess:{pack.iSucceed}, ret:{bSuccess}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        /// <summary>
        /// Shows first-use progress for the pending task only; the percentage is rounded down, so
        /// 42.7 shows as 42%.
        /// </summary>
        internal void OnRecvSecDownloadProgress(List<byte> data)
        {
            try
            {
                if (!bFirstUse || string.IsNullOrEmpty(sTaskId))
                    return;

                var pack = WupHelper.ByteToResp<HYDownloadTaskProgressUpdate>(data.ToArray());
                if (sTaskId != pack.sTaskId)
                    return;
                int iProgress = (int)Math.Floor(pack.dProgress);
                AngleLiveVM.Instance.iDownloadProgressValue = iProgress;
                AngleLiveVM.Instance.sDownloadProgressText = $"{iProgress}%";
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        /// <summary>
        /// Progress in the alternative message format, already an integer percentage, shown as is
        /// on first use.
        /// </summary>
        internal void OnRecvSecDownloadProgress2(List<byte> data)
        {
            try
            {
                if (!bFirstUse || string.IsNullOrEmpty(sTaskId))
                    return;

                var pack = WupHelper.ByteToResp<SecDownloadProgress>(data.ToArray());
                AngleLiveVM.Instance.iDownloadProgressValue = pack.iProgress;
                AngleLiveVM.Instance.sDownloadProgressText = $"{pack.iProgress}%";
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Maps a version to AppConfigPath\AnglePlayer\&lt;version&gt;, or returns empty for an
        /// empty version, an exception, or a version that does not resolve to a direct child of the
        /// AnglePlayer folder.
        /// </summary>
        private string GetPlayerFolderByVersion(string sVersion)
        {
            if (string.IsNullOrEmpty(sVersion))
                return "";

            try
            {
                string sPath = Path.Combine(FXService.Instance.AppConfigPath, kAnglePlayerFolder);
                string sFolder = Path.Combine(sPath, sVersion);
                // Both paths are normalised and stripped of trailing separators before comparing
                // parents: 2.1.0 passes, ..\x resolves beside AnglePlayer and a\b one level too
                // deep, so both are rejected, as is . which resolves to AnglePlayer itself.
                char[] separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
                string sBase = Path.GetFullPath(sPath).TrimEnd(separators);
                string sFull = Path.GetFullPath(sFolder).TrimEnd(separators);
                if (!string.Equals(Path.GetDirectoryName(sFull), sBase, StringComparison.OrdinalIgnoreCase))
                {
                    LogHelper.LogError(@"invalid player version:" + sVersion);
                    return "";
                }
                return sFolder;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Shape of the AngleRoomCfg JSON; System.Text.Json matches property names case-sensitively
        /// by default, so these lowercase names must equal the keys.
        /// </summary>
        internal class AngleLiveServerConfig
        {
            public string url { get; set; } = "";
            public string version { get; set; } = "";
            public string md5 { get; set; } = "";
        }

        /// <summary>
        /// Contents of AnglePlayerSetting.json; LatestVersion is the installed version that
        /// ReloadConfig resolves.
        /// </summary>
        internal class PlayerSettingInfo
        {
            public string LatestVersion { get; set; } = "";
            public string DownloadUrl { get; set; } = "";
            public string Md5 { get; set; } = "";
        }

        /// <summary>
        /// Returns null when the settings file is missing or cannot be read or parsed; ReloadConfig
        /// treats null as no player installed.
        /// </summary>
        private PlayerSettingInfo ReadPlayerConfig()
        {
            try
            {
                string sPath = Path.Combine(FXService.Instance.AppConfigPath, kAnglePlayerFolder);
                sPath = Path.Combine(sPath, kAnglePlayerCfg);
                if (File.Exists(sPath))
                {
                    string sData = "";
                    using (StreamReader stream = new StreamReader(sPath))
                    {
                        sData = stream.ReadToEnd();
                    }
                    return System.Text.Json.JsonSerializer.Deserialize<PlayerSettingInfo>(sData);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Creates the AnglePlayer folder when needed and overwrites AnglePlayerSetting.json with
        /// the serialized settings.
        /// </summary>
        private void SavePlayerConfig(PlayerSettingInfo setting)
        {
            try
            {
                string sData = System.Text.Json.JsonSerializer.Serialize<PlayerSettingInfo>(setting);
                if (string.IsNullOrEmpty(sData))
                    return;

                string sSaveFolder = Path.Combine(FXService.Instance.AppConfigPath, kAnglePlayerFolder);
                if (!Directory.Exists(sSaveFolder))
                    Directory.CreateDirectory(sSaveFolder);
                sSaveFolder = Path.Combine(sSaveFolder, kAnglePlayerCfg);
                using (StreamWriter sw = File.CreateText(sSaveFolder))
                {
                    sw.Write(sData);
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Schedules CheckClearPlayer on a thread-pool thread after a 10 second delay, but only
        /// when this call creates the named mutex; if the mutex already exists, cleanup is skipped.
        /// </summary>
        private void CheckClearCache()
        {
            try
            {
                bool createdNew = false;
                mutex = new Mutex(true, "ZenterixPlayerUpdate{29B975F1-205F-4B47-8E73-59029028D941}", out createdNew);
                if (!createdNew)
                    return;

                ThreadPool.QueueUserWorkItem(new WaitCallback(state =>
                {
                    try
                    {
                        Thread.Sleep(10 * 1000);
                        CheckClearPlayer();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }), null);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Deletes version folders under AnglePlayer that have no cfg marker and were created more
        /// than two whole days ago.
        /// </summary>
        private void CheckClearPlayer()
        {
            try
            {
                // The version string here only serves to build a path; its parent is the
                // AnglePlayer folder itself.
                var dir = Directory.GetParent(GetPlayerFolderByVersion("1.0.0.0"));
                if (dir == null || !dir.Exists)
                    return;

                var subFolders = dir.GetDirectories();
                if (subFolders == null || subFolders.Count() <= 0)
                    return;

                var dNow = DateTime.Now;
                foreach (var sub in subFolders)
                {
                    if (!File.Exists(Path.Combine(sub.FullName, kFlagFileName)))
                    {
                        // TimeSpan.Days counts whole days, so a folder 2 days 23 hours old (Days
                        // 2) is kept and one 3 days old is deleted.
                        if ((dNow - sub.CreationTime).Days > 2)
                            Directory.Delete(sub.FullName, true);
                    }
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
