/*
 * Keeps a local copy of the GameServer plugin in versioned folders under the app's Packages
 * directory and updates it from a JSON version list. InsertGameServerJson picks the entry whose
 * version range covers the running program. ParsePluginConfig then decides on a background task
 * whether to download, and PluginToLocal fetches or reuses the zip, checks its MD5 and unpacks it
 * with ExtraPlugin. Setting.json records the installed version, and a cfg file inside a version
 * folder marks that version complete. These files are read and written only under a named mutex,
 * which also serializes other processes using the same plugin name.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Zenterix.GameServerProxy.Models;
using System.Linq;
using BelvaTra;
using System.Text.RegularExpressions;
using System.Threading;
using System.Collections.Generic;

namespace Zenterix.GameServerProxy
{
    public class PluginManager
    {
        /// <summary>
        /// The shared instance is built on first use and always manages the plugin named
        /// "GameServer".
        /// </summary>
        private static readonly Lazy<PluginManager> Lazy = new Lazy<PluginManager>(() => new PluginManager("GameServer"));
        public static PluginManager Instance => Lazy.Value;


        /// <summary>
        /// Named, so it is shared across processes; Mutex ownership is per thread and recursive,
        /// which lets locked methods call other locked methods on the same thread.
        /// </summary>
        private readonly Mutex _pluginLock;

        private readonly string _pluginDir;
        private readonly string _pluginName;

        /// <summary>
        /// Empty marker file written last into a version folder; IsComplete treats its presence as
        /// a finished install.
        /// </summary>
        private const string FlagFileName = "cfg";
        private const string SettingFileName = "Setting.json";

        /// <summary>
        /// Starts true, so callers treat the plugin as not ready until ParsePluginConfig reaches a
        /// decision.
        /// </summary>
        public bool IsDownloading { get; private set; } = true;

        public PluginManager(string pluginName)
        {
            _pluginDir = Path.Combine(FXService.Instance.AppBasePath, "Packages", pluginName);
            _pluginName = pluginName;
            _pluginLock = new Mutex(false, pluginName + "_mutex_b4131946-8075-4c59-b516-0b48c6ec45ce");
            // Starts a background pass that deletes all but the two newest version folders; the
            // constructor doesn't wait for it.
            ClearOldPlugin();

        }

        /// <summary>
        /// A failed wait is logged and not rethrown, so the caller always proceeds.
        /// </summary>
        private void EnterLock()
        {
            try
            {
                _pluginLock.WaitOne();
            }
            catch (Exception e)
            {
                LogHelper.LogError("EnterLock error: " + e.Message);
            }
        }

        private void ExitLock()
        {
            try
            {
                _pluginLock.ReleaseMutex();
            }
            catch (Exception e)
            {
                LogHelper.LogError("ExitLock error: " + e.Message);
            }
        }

        public void InsertGameServerJson(string json)
        {
            try
            {
                // Bad JSON, an unparsable version string and every other failure here end in the
                // catch below and are only logged.
                if (string.IsNullOrWhiteSpace(json))
                {
                    throw new Exception("json is null");
                }
                PluginInfo latestPlugin = null;
                var pluginVersions = JsonSerializer.Deserialize<PluginVersions>(json);
                if (pluginVersions == null)
                {
                    throw new Exception("AppServerCfg parse pluginJson is null");
                }
                var currentVersion = new Version(FXService.Instance.ExeVersion);
                // The first entry whose inclusive Begin–End range holds the running program's
                // version wins; e.g. 2.3.0 with ranges 1.0–2.0 and 2.0–3.0 picks the second, while
                // 2.0 would pick the first.
                foreach (var pluginInfo in pluginVersions.VersionInfos)
                {
                    var begin = new Version(pluginInfo.BeginVersion);
                    var end = new Version(pluginInfo.EndVersion);
                    if (currentVersion >= begin && currentVersion <= end)
                    {
                        latestPlugin = pluginInfo;
                        break;
                    }
                }
                if (latestPlugin == null)
                {
                    LogHelper.LogError("No plugin need to download");
                    return;
                }

                ParsePluginConfig(latestPlugin);
            }
            catch (Exception e)
            {
                LogHelper.LogError("InsertGameServerJson error: " + e.Message);
            }
        }

        private void ParsePluginConfig(PluginInfo pluginInfo)
        {
            // Runs on the thread pool and isn't awaited, so InsertGameServerJson returns before
            // any download; errors are only logged.
            Task.Run(async () =>
            {
                try
                {
                    var newVersion = new Version(pluginInfo.Version);
                    var setting = GetLocalSetting();
                    // Without Setting.json the local version counts as 0.0.0, which has no cfg
                    // flag, so the first branch forces a download.
                    var localVersion = setting == null ? new Version("0.0.0") : new Version(setting.LatestVersion);
                    LogHelper.LogInfo($"ParsePluginConfig: LocalVersion = {localVersion}, NewestVersion = {newVersion}");
                    // Blocking path: the recorded version isn't complete, or the new plugin
                    // reaches EngineSdkWrapper.NeedPluginVersion while the local one is below it;
                    // IsDownloading stays true until PluginToLocal finishes, whatever its result.
                    if (!IsComplete(localVersion)
                        || (newVersion >= EngineSdkWrapper.NeedPluginVersion && localVersion < EngineSdkWrapper.NeedPluginVersion))
                    {
                        IsDownloading = true;
                        try
                        {
                            await PluginToLocal(pluginInfo);
                        }
                        finally
                        {
                            IsDownloading = false;
                        }
                    }
                    else if (newVersion > localVersion)
                    {
                        // A newer plugin with a usable local copy is fetched while IsDownloading
                        // already reports false; e.g. local 1.2.0 complete and new 1.3.0, both on
                        // the same side of NeedPluginVersion.
                        IsDownloading = false;
                        await PluginToLocal(pluginInfo);
                    }
                    else
                    {
                        IsDownloading = false;
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError("ParsePluginConfig error: " + e.Message);
                }
            });
        }

        /// <summary>
        /// 下载插件
        /// </summary>
        public async ValueTask<bool> PluginToLocal(PluginInfo pluginInfo)
        {
            try
            {
                var tempPath = FXService.Instance.AppTempPath;
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                var version = pluginInfo.Version;

                // The zip sits in the app temp folder, named from the plugin name and version,
                // e.g. GameServer_1.3.0.zip.
                var downloadPath = Path.Combine(tempPath, _pluginName + "_" + version + ".zip");
                // A zip left by an earlier run is reused when its MD5 matches; hex digits are
                // compared case-insensitively.
                if (File.Exists(downloadPath) && string.Equals(FileHelper.GetFileMd5(downloadPath), pluginInfo.DownloadMd5, StringComparison.OrdinalIgnoreCase))//本地已下载，直接解压
                {
                    ExtraPlugin(downloadPath, pluginInfo);
                    // The zip is deleted only after a successful unpack; if ExtraPlugin throws,
                    // the catch below returns false and the file stays.
                    File.Delete(downloadPath);
                    LogHelper.LogInfo("PluginToLocal ExtraPlugin " + pluginInfo.DownloadUrl + " success");
                    return true;
                }
                else
                {
                    if (await DownloadWrapper.Instance.DownloadPlugin(pluginInfo.DownloadUrl, downloadPath))
                    {
                        LogHelper.LogInfo($"PluginToLocal Download {pluginInfo.DownloadUrl} success");
                        if (string.Equals(FileHelper.GetFileMd5(downloadPath), pluginInfo.DownloadMd5, StringComparison.OrdinalIgnoreCase))
                        {
                            ExtraPlugin(downloadPath, pluginInfo);
                            File.Delete(downloadPath);
                            LogHelper.LogInfo("PluginToLocal ExtraPlugin " + pluginInfo.DownloadUrl + " success");
                            return true;
                        }
                        else
                        {
                            // On a checksum mismatch the downloaded file is left in place and
                            // false is returned without unpacking.
                            LogHelper.LogError("PluginToLocal Download " + pluginInfo.DownloadUrl + " Fail: Md5 not match");
                            return false;
                        }
                    }
                    else
                    {
                        LogHelper.LogError("PluginToLocal Download " + pluginInfo.DownloadUrl + " failed");
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("PluginToLocal error: " + e.Message);
                return false;
            }

        }

        public Setting GetLocalSetting()
        {
            // Reading under the mutex keeps this from seeing Setting.json while SaveVersionConfig
            // writes it; a missing file gives null, and JSON errors propagate.
            EnterLock();
            try
            {
                var file = Path.Combine(_pluginDir, SettingFileName);
                if (!File.Exists(file))
                {
                    return null;
                }
                var settingStr = File.ReadAllText(file);
                return JsonSerializer.Deserialize<Setting>(settingStr);
            }
            finally
            {
                ExitLock();
            }
        }

        /// <summary>
        /// 解压插件
        /// </summary>
        private void ExtraPlugin(string zipPath, PluginInfo pluginInfo)
        {
            EnterLock();
            try
            {
                var newVersion = new Version(pluginInfo.Version);
                // A version that already has its cfg flag isn't unpacked again; only Setting.json
                // is pointed at it.
                if (IsComplete(newVersion))
                {
                    LogHelper.LogInfo($"Plugin {newVersion} Files is already exist, Update Setting.json");
                    SaveVersionConfig(new Setting
                    {
                        DownloadUrl = pluginInfo.DownloadUrl,
                        LatestVersion = pluginInfo.Version,
                        Md5 = pluginInfo.DownloadMd5,
                    });
                    return;
                }
                LogHelper.LogInfo($"ExtraPlugin Start, Version: {newVersion}");
                var pluginVersionDir = GetPluginVersionDir(newVersion);
                // UnCompressFile wipes the version folder first, so a half-finished earlier unpack
                // is replaced; creating that folder also creates _pluginDir if it is missing.
                FileHelper.UnCompressFile(pluginVersionDir, zipPath);

                SaveVersionConfig(new Setting
                {
                    DownloadUrl = pluginInfo.DownloadUrl,
                    LatestVersion = pluginInfo.Version,
                    Md5 = pluginInfo.DownloadMd5,
                });

                // The flag comes after the files and Setting.json, so a crash before this point
                // leaves the version incomplete and the next ParsePluginConfig downloads it again.
                var flagFile = Path.Join(pluginVersionDir, FlagFileName);
                if (!File.Exists(flagFile))
                {
                    using (File.Create(flagFile)) { }
                }
                LogHelper.LogInfo($"ExtraPlugin Success, Version: {newVersion}");
            }
            finally
            {
                ExitLock();
            }
        }

        private void SaveVersionConfig(Setting setting)
        {
            // Re-entering the mutex already held by ExtraPlugin succeeds because ownership is
            // recursive for the same thread.
            EnterLock();
            try
            {
                var settingDataJson = JsonSerializer.Serialize(setting);
                if (!string.IsNullOrWhiteSpace(settingDataJson))
                {
                    File.WriteAllText(Path.Combine(_pluginDir, SettingFileName), settingDataJson);
                }
            }
            catch (Exception e)
            {
                // Write errors are logged, not thrown, so ExtraPlugin still creates the cfg flag
                // even if Setting.json wasn't updated.
                LogHelper.LogError(e.Message);
            }
            finally
            {
                ExitLock();
            }
        }

        public string GetPluginVersionDir(Version version)
        {
            // Version.ToString keeps the number of parts given, so 1.3.0 maps to the folder 1.3.0,
            // matching the names ClearOldPlugin parses.
            return Path.Combine(_pluginDir, version.ToString());
        }

        public bool IsComplete(Version version)
        {
            EnterLock();
            try
            {
                return File.Exists(Path.Combine(_pluginDir, version.ToString(), FlagFileName));
            }
            finally
            {
                ExitLock();
            }
        }

        private void ClearOldPlugin()
        {
            Task.Run(() =>
            {
                EnterLock();
                try
                {
                    if (!Directory.Exists(_pluginDir))
                    {
                        return;
                    }
                    //匹配 1.0.0.0 或 1.0.0这样的版本号
                    Regex regex = new Regex(@"^\d+\.\d+\.\d+(\.\d+)?$");
                    var directories = Directory.GetDirectories(_pluginDir);
                    var versionList = new List<VersionFolder>();
                    foreach (var directory in directories)
                    {
                        var dirName = Path.GetFileName(directory);
                        // Folders whose names aren't three- or four-part version numbers are
                        // ignored and never deleted.
                        if (regex.IsMatch(dirName))
                        {
                            versionList.Add(new VersionFolder
                            {
                                Version = new Version(dirName),
                                DirPath = directory,
                            });
                        }
                    }
                    // With fewer than three versions nothing is removed.
                    if (versionList.Count < 3)
                    {
                        LogHelper.LogInfo($"Plugin version count less than 3, no need to clear");
                        return;
                    }
                    var deleteFolder = versionList.OrderBy(v => v.Version).ToList();
                    for (int i = 0; i < deleteFolder.Count - 2; i++)
                    {
                        Directory.Delete(deleteFolder[i].DirPath, true);
                    }

                }
                catch (Exception e)
                {
                    // A version part too large for an int, or a failed delete, ends the whole pass
                    // here and leaves the remaining folders in place.
                    LogHelper.LogError("ClearOldPlugin error: " + e.Message);
                }
                finally
                {
                    ExitLock();
                }
            });
        }
    }
}
