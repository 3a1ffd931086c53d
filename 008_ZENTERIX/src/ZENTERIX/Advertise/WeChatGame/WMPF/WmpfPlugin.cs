/*
 * Keeps one named plugin installed under Packages in the app folder, with one subfolder per
 * version and Setting.json at the root naming the active version. A server JSON config passed to
 * AcceptServerConfig is stored and triggers InstallPlugin. InstallPlugin compares it with the
 * local Setting, then downloads and MD5-checks a zip through PluginToLocal and unpacks it with
 * ExtraPlugin. A version counts as installed only when its folder holds the empty cfg flag file,
 * which IsComplete and PluginEnable test. Disk work is serialized by a named mutex shared by every
 * process using the same plugin name, while the server config and the callbacks are guarded by
 * lock(this).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Zenterix.Advertise.Helper;
using Zenterix.Advertise.WeChatGame.Model;
using BelvaTra;
using Zenterix.GameServerProxy;

namespace Zenterix.Advertise.WeChatGame.WMPF
{
    /// <summary>
    /// Shape of Setting.json: the active version plus the URL and MD5 it was installed from.
    /// </summary>
    class Setting
    {
        public String LatestVersion { get; set; } = "";
        public String DownloadUrl { get; set; } = "";
        public String Md5 { get; set; } = "";
    }

    /// <summary>
    /// Server-side description of the plugin; the JSON keys must match these property names.
    /// </summary>
    class PluginInfo
    {
        public String Version { get; set; } = "";
        public String DownloadUrl { get; set; } = "";
        public String DownloadMd5 { get; set; } = "";
    }

    /// <summary>
    /// Pairs a parsed folder version with its path so that folders can be sorted numerically.
    /// </summary>
    class VersionFolder
    {
        public Version Version { get; set; } = new Version();
        public String DirPath { get; set; } = "";
    }

    class WmpfPlugin
    {
        /// <summary>
        /// Named system mutex, so other processes that construct a WmpfPlugin with the same name
        /// contend for it. A Mutex is owned by one thread and can be re-entered by that thread,
        /// which ExtraPlugin relies on when it calls IsComplete and SaveVersionConfig while holding
        /// it. Each EnterLock must be matched by ExitLock on the same thread, so no await may come
        /// between them.
        /// </summary>
        private readonly Mutex _pluginLock;
        private readonly string _pluginDir;
        private readonly string _pluginName;
        private const string FlagFileName = "cfg";
        private const string SettingFileName = "Setting.json";
        private PluginInfo _pluginInfo;
        /// <summary>
        /// Callbacks set by callers. They are invoked on the background install thread and not
        /// under lock.
        /// </summary>
        private Action<bool> PluginInstalledAction;
        private Action<int> PluginDwonloadingAction;

        public WmpfPlugin(string pluginName)
        {
            _pluginDir = Path.Combine(FXService.Instance.AppBasePath, "Packages", pluginName);
            _pluginName = pluginName;
            _pluginLock = new Mutex(false, $"{pluginName}_mutex_b4131946-8075-4c59-b516-0b48c6ec45ce");
            // Cleanup runs in the background, so the constructor returns before old versions are
            // removed.
            ClearOldPlugin();
        }

        private void EnterLock()
        {
            try
            {
                // If another process exited while holding the mutex, WaitOne throws
                // AbandonedMutexException but the mutex is still acquired. The catch logs this and
                // the caller goes on holding the mutex.
                _pluginLock.WaitOne();
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError($"EnterLock error: {ex.Message}");
            }
        }

        private void ExitLock()
        {
            try
            {
                // Releasing a mutex that this thread does not own throws; the exception is logged
                // here rather than passed on.
                _pluginLock.ReleaseMutex();
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError($"ExitLock error: {ex.Message}");
            }
        }

        /// <summary>
        /// 删除大版本更新导致废弃的插件
        /// </summary>
        private void RemoveOldYybPlugin()
        {
            try
            {
                // Removes the fixed-name WXApplet folder under Packages, whatever the plugin name
                // is.
                string oldYybPluginPath = Path.Combine(FXService.Instance.AppBasePath, "Packages", "WXApplet");
                if (Directory.Exists(oldYybPluginPath))
                {
                    Directory.Delete(oldYybPluginPath, true);
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError($"RemoveOldYybPlugin error: {ex.Message}");
            }
        }


        /// <summary>
        /// 精简版本插件，只保留最新的两个版本
        /// </summary>
        private void ClearOldPlugin()
        {
            _ = Task.Run(() =>
            {
                EnterLock();
                try
                {
                    RemoveOldYybPlugin();
                    if (!Directory.Exists(_pluginDir))
                    {
                        return;
                    }

                    // Only folders named as three- or four-part numeric versions are considered;
                    // any other folder is left alone.
                    Regex regex = new Regex(@"^\d+\.\d+\.\d+(\.\d+)?$");

                    string[] versionFolders = Directory.GetDirectories(_pluginDir);

                    List<VersionFolder> versionFolderList = new List<VersionFolder>();
                    foreach (var versionFolder in versionFolders)
                    {
                        string folderName = Path.GetFileName(versionFolder);
                        if (regex.IsMatch(folderName))
                        {
                            versionFolderList.Add(new VersionFolder { Version = new Version(folderName), DirPath = versionFolder });
                        }
                    }

                    // With two or fewer version folders, nothing is removed.
                    if (versionFolderList.Count < 3)
                    {
                        WXAppletLog.LogInfo("Plugin version count less than 3, no need to clear");
                        return;
                    }

                    // Version sorts numerically, so 1.10.0 ranks after 1.9.0. With 1.0.0, 1.2.0,
                    // 2.0.0 and 2.1.0, the loop runs for i = 0 and 1, deleting 1.0.0 and 1.2.0 and
                    // keeping the two highest.
                    var versionFolderListOrderd = versionFolderList.OrderBy(v => v.Version).ToList();

                    for (int i = 0; i < (versionFolderListOrderd.Count - 2); ++i)
                    {
                        Directory.Delete(versionFolderListOrderd[i].DirPath, true);
                    }
                }
                catch (Exception ex)
                {
                    WXAppletLog.LogError($"ClearOldPlugin error: {ex.Message}");
                }
                finally
                {
                    ExitLock();
                }
            });
        }

        public void SetPluginDwonloadingAction(Action<int> action)
        {
            lock (this)
            {
                PluginDwonloadingAction = action;
            }
        }

        public void SetPluginInstalledAction(Action<bool> action)
        {
            lock (this)
            {
                PluginInstalledAction = action;
            }
        }

        private void OnPluginDwonloading(int progress)
        {
            // Forwards download progress to the registered callback, if one is set.
            PluginDwonloadingAction?.Invoke(progress);
        }

        private void OnPluginInstalled(bool success)
        {
            PluginInstalledAction?.Invoke(success);
        }

        private void SetPluginInfo(PluginInfo pluginInfo)
        {
            // lock(this) keeps the stored config consistent between AcceptServerConfig and the
            // install task.
            lock(this)
            { 
                _pluginInfo = pluginInfo;
            }
        }

        private PluginInfo GetPluginInfo()
        {
            lock(this)
            {
                return _pluginInfo;
            }
        }

        public void AcceptServerConfig(string json)
        {
            try
            {
                // Deserialization is case-sensitive by default, so the keys must be Version,
                // DownloadUrl and DownloadMd5. A literal null yields null and is rejected, while
                // malformed JSON throws and is logged below.
                PluginInfo pluginInfo = JsonSerializer.Deserialize<PluginInfo>(json);
                if(null == pluginInfo)
                {
                    WXAppletLog.LogError($"[AcceptServerConfig] AppServerCfg parse pluginJson is null");
                    return;
                }
                SetPluginInfo(pluginInfo);
                // Each accepted config starts an install attempt.
                InstallPlugin();
            }
            catch(Exception ex)
            {
                WXAppletLog.LogError($"[AcceptServerConfig] error: {ex.Message}");
            }
        }

        /// <summary>
        /// True when Setting.json exists and the version it names has its cfg flag. A LatestVersion
        /// that is not a valid version string makes the Version constructor throw.
        /// </summary>
        public bool PluginEnable()
        {
            Setting localSetting = GetLocalSetting();
            if(null == localSetting)
            {
                return false;
            }
            Version localVersion = new Version(localSetting.LatestVersion);
            return IsComplete(localVersion);
        }

        /// <summary>
        /// Set only around a first-time install; an upgrade over an already complete version does
        /// not set it.
        /// </summary>
        public bool IsDownloading { get; private set; }

        public void InstallPlugin()
        {
            _ = Task.Run(async () =>
            {
                try
                {
                    // A call made while a first-time download is running returns without invoking
                    // the installed callback.
                    if (IsDownloading)
                    {
                        WXAppletLog.LogInfo("ParsePluginConfig: IsDownloading true, return");
                        return;
                    }

                    var pluginInfo = GetPluginInfo();
                    if (null == pluginInfo)
                    {
                        // With no server config yet, callers are told that the install failed.
                        OnPluginInstalled(false);
                        WXAppletLog.LogInfo("ParsePluginConfig: pluginInfo is null, return");
                        return;
                    }

                    Version newestVersion = new Version(pluginInfo.Version);
                    Setting localSetting = GetLocalSetting();
                    Version localVersion;
                    if (null == localSetting)
                    {
                        // A missing Setting.json is treated as version 0.0.0. Unless a 0.0.0
                        // folder with a cfg flag exists, a full install follows.
                        localVersion = new Version("0.0.0");
                    }
                    else
                    {
                        localVersion = new Version(localSetting.LatestVersion);
                    }

                    WXAppletLog.LogInfo($"ParsePluginConfig: LocalVersion = {localVersion}, NewestVersion = {newestVersion}");

                    // First-time path: the active version is not usable, so the result is reported
                    // through OnPluginInstalled. IsDownloading is cleared even if the download
                    // throws.
                    if (!IsComplete(localVersion))
                    {
                        IsDownloading = true;
                        try
                        {
                            bool success = await PluginToLocal(pluginInfo);
                            OnPluginInstalled(success);
                        }
                        finally
                        {
                            IsDownloading = false;
                        }

                        return;
                    }

                    // Upgrade path: the current version stays usable, so the newer one is fetched
                    // without reporting. For local 1.2.0 complete and server 1.3.0, version 1.3.0
                    // is downloaded and Setting.json then names it. An equal or lower server
                    // version does nothing.
                    if (newestVersion > localVersion)
                    {
                        await PluginToLocal(pluginInfo);
                    }
                 
                }
                catch (Exception ex)
                {
                    WXAppletLog.LogError($"[ParsePluginConfig] error: {ex.Message}");
                }
            });
        }

        private async ValueTask<bool> PluginToLocal(PluginInfo pluginInfo)
        {
            try
            {
                string dstFilePath = FXService.Instance.AppTempPath;
                if (!Directory.Exists(dstFilePath))
                {
                    Directory.CreateDirectory(dstFilePath);
                }

                string pluginVersion = pluginInfo.Version;
                // The zip is named from the plugin name and version, for example Foo_1.3.0.zip in
                // the temp folder, so a finished download from an earlier run can be reused.
                string downloadPath = Path.Combine(dstFilePath, _pluginName + "_" + pluginVersion + ".zip");

                // A cached zip is reused only when its MD5 matches the server value, compared
                // without regard to case.
                if (File.Exists(downloadPath) && String.Equals(FileHelper.GetFileMd5(downloadPath), pluginInfo.DownloadMd5, StringComparison.OrdinalIgnoreCase))
                {
                    ExtraPlugin(downloadPath, pluginInfo);
                    File.Delete(downloadPath);
                    WXAppletLog.LogInfo($"PluginToLocal ExtraPlugin {pluginInfo.DownloadUrl} success");
                }
                else
                {
                    // Progress goes to OnPluginDwonloading. A failed download returns false
                    // without extracting anything.
                    if (!await DownloadWrapper.Instance.DownloadPluginWithProgressCallback(pluginInfo.DownloadUrl, downloadPath, OnPluginDwonloading))
                    {
                        WXAppletLog.LogError($"PluginToLocal Download {pluginInfo.DownloadUrl} failed");
                        return false;
                    }
                    WXAppletLog.LogInfo($"PluginToLocal Download {pluginInfo.DownloadUrl} success");
                    // The downloaded file must match the server MD5 before it is unpacked. On a
                    // mismatch the zip is not deleted here, and the next attempt's MD5 check will
                    // reject it again.
                    if (!String.Equals(FileHelper.GetFileMd5(downloadPath), pluginInfo.DownloadMd5, StringComparison.OrdinalIgnoreCase))
                    {
                        WXAppletLog.LogError($"PluginToLocal Download {pluginInfo.DownloadUrl} Fail: Md5 not match");
                        return false;
                    }
                    ExtraPlugin(downloadPath, pluginInfo);
                    File.Delete(downloadPath);
                    WXAppletLog.LogInfo($"PluginToLocal ExtraPlugin {pluginInfo.DownloadUrl} success");
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from extraction, is logged and reported as false.
                WXAppletLog.LogError($"PluginToLocal error: {ex.Message}");
                return false;
            }
        }

        public Setting GetLocalSetting()
        {
            // Setting.json is read under the same mutex that guards its writes.
            EnterLock();
            try
            {
                string settingPath = Path.Combine(_pluginDir, SettingFileName);
                if (!File.Exists(settingPath))
                {
                    return null;
                }
                string setting = File.ReadAllText(settingPath);
                // A missing file yields null. Read and parse errors propagate to the caller.
                return JsonSerializer.Deserialize<Setting>(setting);
            }
            finally
            {
                ExitLock();
            }
        }

        private void ExtraPlugin(string zipPath, PluginInfo pluginInfo)
        {
            EnterLock();
            try
            {
                Version version = new Version(pluginInfo.Version);
                // If this version was already unpacked, only Setting.json is switched to it.
                if (IsComplete(version))
                {
                    WXAppletLog.LogInfo($"Plugin {version} Files is already exist, Update Setting.json");
                    //版本文件已存在，这里更新 Setting.json 
                    SaveVersionConfig(new Setting { DownloadUrl = pluginInfo.DownloadUrl, LatestVersion = pluginInfo.Version, Md5 = pluginInfo.DownloadMd5 });
                    return;
                }

                WXAppletLog.LogInfo($"ExtraPlugin Start, Version: {version}");
                string tmpDir = GetPluginVersionDir(version);
                // Unpacks into the folder named after the version.
                FileHelper.UnCompressFile(tmpDir, zipPath);
                SaveVersionConfig(new Setting { DownloadUrl = pluginInfo.DownloadUrl, LatestVersion = pluginInfo.Version, Md5 = pluginInfo.DownloadMd5 });
                // The flag file is created last, so a version counts as complete only after
                // unpacking and the Setting update. If a run stops before this point, IsComplete
                // stays false and the next InstallPlugin downloads again.
                string pluginCfgFilePath = Path.Join(tmpDir, FlagFileName);
                if(!File.Exists(pluginCfgFilePath))
                {
                    // Creates an empty file and closes the handle at once.
                    using(File.Create(pluginCfgFilePath)){}
                }
                WXAppletLog.LogInfo($"ExtraPlugin Success, Version: {version}");
            }
            finally
            {
                ExitLock();
            }
        }

        private void SaveVersionConfig(Setting setting)
        {
            EnterLock();
            try
            {
                string jsonStr = JsonSerializer.Serialize(setting);
                if (!String.IsNullOrWhiteSpace(jsonStr))
                {
                    // Setting.json sits in the plugin root, not in a version folder. Write errors
                    // are logged and not passed on, so ExtraPlugin still goes on to create the
                    // flag.
                    File.WriteAllText(Path.Combine(_pluginDir, SettingFileName), jsonStr);
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError(ex.Message);
            }
            finally
            {
                ExitLock();
            }
        }

        public string GetPluginVersionDir(Version version)
        {
            // Version.ToString drops leading zeros, so "01.3.0" parsed as a Version maps to folder
            // 1.3.0, while the string overload below would use 01.3.0 unchanged.
            return Path.Combine(_pluginDir, version.ToString());
        }

        public string GetPluginVersionDir(string version)
        {
            return Path.Combine(_pluginDir, version);
        }

        public bool IsComplete(Version version)
        {
            EnterLock();
            try
            {
                // A version is complete exactly when its folder contains the cfg flag file.
                return File.Exists(Path.Combine(GetPluginVersionDir(version), FlagFileName));
            }
            finally
            {
                ExitLock();
            }
        }
    }
}
