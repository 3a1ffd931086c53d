/*
 * Keeps a versioned ffmpeg package installed under the app's Packages\Ffmpeg folder. Init reads
 * the saved server config and the local list of installed versions to set sCurrentVersion and
 * sComponentPath. HandleServerConfig takes freshly fetched JSON, picks the entry whose app-version
 * range covers the running exe, and saves it when it differs. CheckFfmpegDownload then confirms
 * that version is installed, reuses a cached zip, or posts a download request whose finish reply
 * is matched by task id. A finished zip is MD5-checked and extracted on a background thread,
 * flagged with a marker file and recorded in Setting.json, and then the config is reloaded.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using VelreNex.NORRORIA.SecPack;
using SevenZip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Wup;

namespace DaldeVio.TitleBar.Setting.ViewModel
{
    /// <summary>
    /// Used through Instance as one shared object, though the public constructor still allows
    /// separate instances with their own state.
    /// </summary>
    public class FfmpegDownloadHelper
    {
        static readonly string kComponentFileName = "Setting.json";
        static readonly string kServerCfgFileName = "ServerCfg.json";
        /// <summary>
        /// Name of the empty marker file written after a successful extraction; LoadConfig and
        /// CheckFfmpegDownload treat a version folder without it as not installed.
        /// </summary>
        static readonly string kFlagFileName = "cfg";
        /// <summary>
        /// Set from the saved server entry, true only when its iSwitch equals 1.
        /// </summary>
        public bool bComponentEnable { get; set; } = false;
        /// <summary>
        /// Minimum recursive file count an installed version folder must reach, where 0 turns the
        /// check off. With 120 required, a folder holding 118 files is rejected and
        /// CheckFfmpegDownload goes on to fetch the package again.
        /// </summary>
        public int icfgFileCounts { get; set; } = 0;
        public bool bZipSuccess { get; set; }
        public string sComponentDir { get; set; } = "";
        private string sServerConfigPath { get; set; } = "";
        private string sOldLocalSettingPath { get; set; } = "";
        private string sLocalSettingPath { get; set; } = "";
        /// <summary>
        /// MD5 of the ServerCfg.json text as last read by LoadServerConfig. It stays empty until
        /// then, which makes HandleServerConfig save the fetched config even if it did not change.
        /// </summary>
        private string sLocalServerConfigMd5 { get; set; } = "";
        private string sFfmpegZipCacheDir { get; set; } = "";
        public string sComponentPath { get; set; } = "";
        public string sCurrentVersion { get; set; } = "1.0";
        /// <summary>
        /// serverCfg holds the entry picked from the latest fetched JSON and drives download and
        /// install checks; localServerCfg holds the entry from the saved file and drives LoadConfig
        /// and LoadLocalSetting.
        /// </summary>
        private ServerConfigInfo serverCfg = new ServerConfigInfo();
        private ServerConfigInfo localServerCfg = new ServerConfigInfo();
        /// <summary>
        /// Id of the outstanding download. It is cleared when its finish reply arrives, so a
        /// repeated reply is ignored.
        /// </summary>
        public string sTaskId { get; set; } = "";
        private NewLocalSetting localFfmpegVersions = new NewLocalSetting();

        /// <summary>
        /// Set by HandleServerConfig even when parsing fails; CheckFfmpegDownload does nothing
        /// until it is true.
        /// </summary>
        public bool bHasFetchConfig = false;


        /// <summary>
        /// One entry of the server version list: package version, MD5 and URL, the inclusive
        /// app-version range it applies to, an on/off switch and the expected file count.
        /// </summary>
        internal class ServerConfigInfo
        {
            public string sVersion { get; set; } = "";
            public string sMD5 { get; set; } = "";
            public string sUrl { get; set; } = "";

            public string sAppBeginVersion { get; set; } = "";
            public string sAppEndVersion { get; set; } = "";
            public int iSwitch { get; set; }
            public int iFileCounts { get; set; }
        }

        internal class ServerVersionConfig
        {
            public List<ServerConfigInfo> VersionInfo { get; set; }
        }

        public class LocalSetting
        {
            public string LatestVersion { get; set; } = "";
            public string DownloadUrl { get; set; } = "";
            public string Md5 { get; set; } = "";
        }

        /// <summary>
        /// Shape of Setting.json, listing the versions extracted here; one entry is appended per
        /// successful install.
        /// </summary>
        public class NewLocalSetting
        {
            public List<LocalSetting> Versions { get; set; } = new List<LocalSetting>();
        }

        public static FfmpegDownloadHelper Instance => lazyVM.Value;
        private static Lazy<FfmpegDownloadHelper> lazyVM =
                new Lazy<FfmpegDownloadHelper>(() =>
                {
                    return new FfmpegDownloadHelper();
                });

        /// <summary>
        /// Only builds paths; no file is read until Init runs.
        /// </summary>
        public FfmpegDownloadHelper()
        {
            string baseDir = FXService.Instance.AppBasePath;
            sComponentDir = Path.Combine(baseDir, "Packages\\Ffmpeg");

            sServerConfigPath = Path.Combine(sComponentDir, kServerCfgFileName);
            sLocalSettingPath = Path.Combine(sComponentDir, kComponentFileName);

            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            sFfmpegZipCacheDir = Path.Combine(appDataDir, "ZenterixPCLive\\download\\FfmpegPackage");
        }

        public void Init()
        {
            LoadConfig();
        }

        /// <summary>
        /// Reads both stored files and makes the recorded version current if its folder holds the
        /// marker file and enough files. Exceptions are swallowed. It is also re-run after each
        /// successful extraction.
        /// </summary>
        private void LoadConfig()
        {
            try
            {
                var cfg = LoadServerConfig();
                if (cfg != null)
                {
                    localServerCfg = cfg;
                    bComponentEnable = cfg.iSwitch == 1;
                    icfgFileCounts = cfg.iFileCounts;
                }

                // LoadLocalSetting matches against localServerCfg, so it must run after the server
                // config above is loaded.
                var setting = LoadLocalSetting();
                if (setting != null)
                {
                    var version = setting.LatestVersion;
                    if (!string.IsNullOrEmpty(version))
                    {
                        var dir = GetComponentDirByVersion(version);
                        if (!string.IsNullOrEmpty(dir) && File.Exists(Path.Combine(dir, kFlagFileName)))
                        {
                            var filecount = GetDirFileCount(dir);
                            if (icfgFileCounts == 0 || (icfgFileCounts > 0 && filecount >= icfgFileCounts))
                            {
                                sCurrentVersion = version;
                                sComponentPath = dir;
                                // Ensures a trailing backslash, so that ...\Packages\Ffmpeg\1.2
                                // becomes ...\Packages\Ffmpeg\1.2\ and a file name can be appended
                                // by plain concatenation.
                                if (sComponentPath[sComponentPath.Length - 1] != '\\')
                                {
                                    sComponentPath += '\\';
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private ServerConfigInfo LoadServerConfig()
        {
            try
            {
                if (!File.Exists(sServerConfigPath))
                {
                    return null;
                }

                string text = "";
                using (StreamReader sr = new StreamReader(sServerConfigPath))
                {
                    text = sr.ReadToEnd();
                }

                var config = new ServerVersionConfig();
                config = System.Text.Json.JsonSerializer.Deserialize<ServerVersionConfig>(text);

                // Hashes the raw file text. HandleServerConfig compares this with a hash of the
                // re-serialized fetched config, and the two agree when the file was written by
                // SaveServerConfig with the same serializer.
                sLocalServerConfigMd5 = StringTools.GetStringMD5(ref text);

                // A missing VersionInfo list gives null here, as does a list with no entry for the
                // current app version.
                return GetSuitableServerConfig(config.VersionInfo);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Counts the files in dir and in every subfolder, recursively. An empty path gives 0. On
        /// an access error it logs and returns the count gathered so far.
        /// </summary>
        public static int GetDirFileCount(string dir)
        {
            if (string.IsNullOrEmpty(dir))
            {
                return 0;
            }
            int iCount = 0;
            try
            {
                DirectoryInfo Folder = new DirectoryInfo(dir);
                iCount = Folder.GetFiles().Length;
                foreach (DirectoryInfo item in Folder.GetDirectories())
                {
                    iCount += GetDirFileCount(item.FullName);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"获取ffmpeg组件目录文件数失败 失败原因:{ex}");
            }
            return iCount;
        }

        /// <summary>
        /// Returns the first entry whose inclusive range contains the exe version, reading
        /// CompareVersion's result as a sign, so list order decides overlaps. For app 5.3 with
        /// ranges 5.0–5.2 and then 5.1–6.0, the second entry is chosen.
        /// </summary>
        private ServerConfigInfo GetSuitableServerConfig(List<ServerConfigInfo> versionInfo)
        {
            try
            {
                if (versionInfo == null || versionInfo.Count <= 0)
                {
                    return null;
                }

                string sAppVersion = FXService.Instance.ExeVersion;
                foreach (var item in versionInfo)
                {
                    if (VersionComparision.CompareVersion(sAppVersion, item.sAppBeginVersion) >= 0 &&
                        VersionComparision.CompareVersion(sAppVersion, item.sAppEndVersion) <= 0)
                    {
                        return item;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Deletes the old file before writing and swallows failures. If the write fails after the
        /// delete, no file remains and the next Init finds no server config.
        /// </summary>
        private void SaveServerConfig(ServerVersionConfig cfg)
        {
            try
            {
                if (File.Exists(sServerConfigPath))
                {
                    File.Delete(sServerConfigPath);
                }

                if (!Directory.Exists(sComponentDir))
                {
                    Directory.CreateDirectory(sComponentDir);
                }

                string text = System.Text.Json.JsonSerializer.Serialize(cfg);
                using (StreamWriter sw = File.CreateText(sServerConfigPath))
                {
                    sw.Write(text);
                    sw.Flush();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces localFfmpegVersions with the whole file contents, then returns the entry whose
        /// version and MD5 both equal localServerCfg's. It returns null when the file is missing,
        /// unreadable or has no match.
        /// </summary>
        private LocalSetting LoadLocalSetting()
        {
            try
            {
                if (!File.Exists(sLocalSettingPath))
                {
                    return null;
                }

                string text = "";
                using (StreamReader sr = new StreamReader(sLocalSettingPath))
                {
                    text = sr.ReadToEnd();
                }

                localFfmpegVersions = System.Text.Json.JsonSerializer.Deserialize<NewLocalSetting>(text);

                foreach (var version in localFfmpegVersions.Versions)
                {
                    if (localServerCfg.sVersion == version.LatestVersion && localServerCfg.sMD5 == version.Md5)
                    {
                        return version;
                    }
                }

            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Rewrites Setting.json with the full list; a null list writes nothing.
        /// </summary>
        private void SaveLocalSetting(NewLocalSetting setting)
        {
            try
            {
                if (setting == null)
                {
                    return;
                }

                if (File.Exists(sLocalSettingPath))
                {
                    File.Delete(sLocalSettingPath);
                }

                if (!Directory.Exists(sComponentDir))
                {
                    Directory.CreateDirectory(sComponentDir);
                }

                string text = System.Text.Json.JsonSerializer.Serialize(setting);
                using (StreamWriter sw = File.CreateText(sLocalSettingPath))
                {
                    sw.Write(text);
                    sw.Flush();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses the fetched JSON and picks the entry for this exe version. The finally block runs
        /// even on empty input or a parse error. There it updates serverCfg only when an entry was
        /// found, logs, saves when needed, and marks the config as fetched.
        /// </summary>
        public void HandleServerConfig(string sFfmpegJson)
        {
            ServerVersionConfig config = new ServerVersionConfig();
            ServerConfigInfo server_cfg = null;
            try
            {
                if (string.IsNullOrEmpty(sFfmpegJson))
                {
                    return;
                }

                config = System.Text.Json.JsonSerializer.Deserialize<ServerVersionConfig>(sFfmpegJson);
                server_cfg = GetSuitableServerConfig(config.VersionInfo);
            }
            catch
            {
            }
            finally
            {
                try
                {
                    var text = System.Text.Json.JsonSerializer.Serialize(config);
                    var md5 = StringTools.GetStringMD5(ref text);
                    // Compared with the hash of the saved file text taken during Init.
                    bool bChange = md5 != sLocalServerConfigMd5;
                    if (server_cfg != null)
                    {
                        serverCfg = server_cfg;
                    }
                    LogHelper.LogInfo($"handle server cfg, switch:{serverCfg.iSwitch}, version:{serverCfg.sVersion}, md5:{serverCfg.sMD5}, cfg is change:{bChange}, old switch:{localServerCfg.iSwitch}, old Version:{localServerCfg.sVersion}");

                    // Saves on first fetch or on any change. On a parse failure the config holds
                    // no version list, and the stored file is kept.
                    if (config != null && config.VersionInfo != null && (string.IsNullOrEmpty(sLocalServerConfigMd5) || bChange))
                    {
                        SaveServerConfig(config);
                    }

                    bHasFetchConfig = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Maps a version string to its folder under the component directory, and an empty version
        /// gives the component directory itself. Otherwise the resolved full path must lie inside
        /// that directory. "1.2" gives Packages\Ffmpeg\1.2, while "..\x" or a rooted path resolves
        /// outside and yields an empty string, which callers treat as no folder.
        /// </summary>
        private string GetComponentDirByVersion(string sVersion = "")
        {
            try
            {
                if (string.IsNullOrEmpty(sComponentDir))
                {
                    return "";
                }

                string dir = Path.Combine(sComponentDir, sVersion);
                if (string.IsNullOrEmpty(sVersion))
                {
                    return dir;
                }

                // Appending the separator keeps a sibling such as Packages\Ffmpeg2 from passing
                // the prefix test.
                string baseFull = Path.TrimEndingDirectorySeparator(Path.GetFullPath(sComponentDir)) + Path.DirectorySeparatorChar;
                string dirFull = Path.GetFullPath(dir);
                if (!dirFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                {
                    return "";
                }

                return dir;
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Needs HandleServerConfig to have run first. iNeedProgress 1 asks the download task to
        /// report progress; any other value does not.
        /// </summary>
        public void CheckFfmpegDownload(int iNeedProgress = 0)
        {
            if (!bHasFetchConfig)
            {
                return;
            }

            // An installed copy of the fetched version that has the marker file and enough files
            // ends the check with bZipSuccess set.
            foreach (var version in localFfmpegVersions.Versions)
            {
                if (serverCfg.sVersion == version.LatestVersion && serverCfg.sMD5 == version.Md5)
                {
                    var dir = GetComponentDirByVersion(serverCfg.sVersion);
                    if (!string.IsNullOrEmpty(dir) && File.Exists(Path.Combine(dir, kFlagFileName)))
                    {
                        var filecount = GetDirFileCount(dir);
                        if (icfgFileCounts == 0 || (icfgFileCounts > 0 && filecount >= icfgFileCounts))
                        {
                            bZipSuccess = true;
                            return;
                        }
                    }
                }
            }

            string componentDir = GetComponentDirByVersion(serverCfg.sVersion);
            if (string.IsNullOrEmpty(componentDir))
            {
                return;
            }

            // The cache file name includes the MD5, so a zip left from an earlier run for the same
            // package is reused without downloading.
            string file_name = string.Format(@"Ffmpeg_{0}.zip", serverCfg.sMD5);
            string path = Path.Combine(sFfmpegZipCacheDir, file_name);
            if (File.Exists(path))
            {
                DoOnDownloadFfmpegZipFinish(path);
                return;
            }

            // The id embeds version and MD5; only a finish reply carrying this exact id is
            // processed.
            sTaskId = string.Format("FfmpegDownloadTask_{0}_{1}", serverCfg.sVersion, serverCfg.sMD5);
            var req = new HYDownloadTaskReq()
            {
                sTaskId = sTaskId,
                sDownloadUrl = System.Web.HttpUtility.UrlDecode(serverCfg.sUrl),
                sSaveFileName = file_name,
                sSaveDirectory = sFfmpegZipCacheDir,
                bNeedProgress = iNeedProgress == 1,
                bIsDev = FXService.Instance.bDevEnv,
                lUid = FXService.Instance.UserId().lUid,
                sGuid = FXService.Instance.UserId().sGuid,
                sZenterixUA = FXService.Instance.UserId().sZenteRixUA,
                sNetType = BelvaTra.Net.NetService.Instance.getNetType(),
                sFileMd5 = serverCfg.sMD5
            };
            // Completion arrives later; HandleHYDownloadTaskFinished matches the reply to sTaskId
            // before any extraction.
            MsgService.PostMsg(req);
        }

        /// <summary>
        /// Ignores replies when no download is pending or when the id differs. Clearing sTaskId
        /// before processing drops any repeated reply for the same task.
        /// </summary>
        internal void HandleHYDownloadTaskFinished(List<byte> data)
        {
            try
            {
                if (string.IsNullOrEmpty(sTaskId))
                {
                    return;
                }

                var rsp = WupHelper.ByteToResp<HYDownloadTaskFinished>(data.ToArray());
                if (string.IsNullOrEmpty(rsp.sTaskId) || rsp.sTaskId != sTaskId)
                {
                    return;
                }
                sTaskId = "";
                LogHelper.LogInfo($"recv download finish, path={rsp.sPathFilename}");
                DoOnDownloadFfmpegZipFinish(rsp.sPathFilename);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a background thread, so the caller returns at once and the writes to
        /// bZipSuccess, sCurrentVersion and the version list happen on that thread. bSuccess here
        /// means the zip is deleted afterwards, and bNeedRefeshInfo means the config is reloaded.
        /// </summary>
        private void DoOnDownloadFfmpegZipFinish(string sPath)
        {
            new Thread(() =>
            {
                bool bSuccess = false, bNeedRefeshInfo = false;
                try
                {
                    string sHashMd5 = GetFileMd5(sPath);
                    // A missing or unreadable file returns without deleting anything.
                    if (sHashMd5 == "")
                    {
                        return;
                    }

                    // A hash mismatch marks the zip for deletion without extracting it, so the
                    // next CheckFfmpegDownload downloads it again instead of reusing the cache.
                    if (sHashMd5.ToLower() != serverCfg.sMD5.ToLower())
                    {
                        bSuccess = true;
                        return;
                    }

                    string compDir = GetComponentDirByVersion(serverCfg.sVersion);

                    bool success = false;
                    if (!string.IsNullOrEmpty(compDir))
                    {
                        // UnCompressFile first deletes any existing folder for this version.
                        success = UnCompressFile(compDir, sPath);
                    }
                    // On extraction failure the zip is kept, so a later check can retry from the
                    // cache.
                    bZipSuccess = success;
                    if (success)
                    {
                        bSuccess = true;
                        // The marker is created only after extraction succeeds, which makes the
                        // folder count as installed.
                        string flagFile = Path.Combine(compDir, kFlagFileName);
                        try
                        {
                            if (!File.Exists(flagFile))
                            {
                                var f = File.Create(flagFile);
                                if (f != null)
                                {
                                    f.Close();
                                }
                            }
                        }
                        catch
                        {
                        }

                        bNeedRefeshInfo = true;

                        LocalSetting setting = new LocalSetting();
                        setting.LatestVersion = serverCfg.sVersion;
                        setting.Md5 = serverCfg.sMD5;
                        setting.DownloadUrl = serverCfg.sUrl;

                        // Appended to the list read by the last LoadLocalSetting; lookups take the
                        // first matching entry.
                        localFfmpegVersions.Versions.Add(setting);

                        SaveLocalSetting(localFfmpegVersions);
                        sCurrentVersion = serverCfg.sVersion;
                    }
                }
                catch
                {
                }
                finally
                {
                    try
                    {
                        if (bNeedRefeshInfo)
                        {
                            // The reload re-checks against the saved server config and may move
                            // sCurrentVersion and sComponentPath to the new folder.
                            LoadConfig();
                        }

                        if (bSuccess && File.Exists(sPath))
                        {
                            File.Delete(sPath);
                        }
                    }
                    catch
                    {
                    }
                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Returns the MD5 as 32 lowercase hex digits, or an empty string if the file is missing or
        /// reading fails.
        /// </summary>
        private string GetFileMd5(string FilePath)
        {
            try
            {
                if (!File.Exists(FilePath))
                {
                    return "";
                }

                FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] Hash = md5.ComputeHash(fs);
                fs.Close();
                if (Hash == null)
                {
                    return "";
                }

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < Hash.Length; i++)
                {
                    sb.Append(Hash[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Extracts the archive into sExtractPath, first deleting that folder recursively if it
        /// exists so stale files from an earlier extraction cannot remain. It returns false on
        /// empty arguments, a missing archive, a path with no parent or any exception, and each of
        /// these is logged.
        /// </summary>
        private bool UnCompressFile(string sExtractPath, string sZipFilePath)
        {
            try
            {
                if (sExtractPath == null || sExtractPath.Length == 0 ||
                    sZipFilePath == null || sZipFilePath.Length == 0)
                {
                    LogHelper.LogError("Not gonna uncompress, path is null or empty. Path => " + sExtractPath);
                    return false;
                }

                //Check if the file exists first.
                if (!File.Exists(sZipFilePath))
                {
                    LogHelper.LogError("Not gonna uncompress, path doesn't exist. Path => " + sExtractPath);
                    return false;
                }

                //Check if the folder already exists.
                if (Directory.Exists(sExtractPath))
                {
                    //Delete the folder if it exists.
                    LogHelper.LogError("Going to delete Path => " + sExtractPath);
                    Directory.Delete(sExtractPath, true);
                }

                //Check if the directory itself exist
                string sDir = Path.GetDirectoryName(sExtractPath);
                if (string.IsNullOrEmpty(sDir))
                {
                    LogHelper.LogError("sDir is null or empty.");
                    return false;
                }

                //Just a precaution.
                if (!Directory.Exists(sDir))
                {
                    LogHelper.LogError("Going to create Path => " + sDir);
                    Directory.CreateDirectory(sDir);
                }

                //Everything good. Just go head and extract the whole thing.
                LogHelper.LogInfo("Going to extract Path => " + sExtractPath);
                // The native 7-Zip library is loaded from 7z.dll in the application's base
                // directory.
                SevenZipBase.SetLibraryPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7z.dll"));
                SevenZipExtractor extractor = new SevenZipExtractor(sZipFilePath);
                extractor.ExtractArchive(sExtractPath);
                extractor.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ERROR UnCompressFile:" + ex.Message + " => " + sZipFilePath);
            }
            return false;
        }
    }
}
