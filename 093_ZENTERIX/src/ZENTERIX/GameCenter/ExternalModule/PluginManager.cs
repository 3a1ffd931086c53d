/*
 * Keeps one plugin's files under AppConfigPath/<pluginName>, with one subfolder per version, a
 * "cfg" flag file in each complete version folder and Setting.json recording the last installed
 * version. InsertVtSdkCfgV2Json picks the server entry whose version range contains the app's
 * ExeVersion. ParsePluginConfig compares that entry with the local state on a background task and
 * may call PluginToLocal, which downloads a zip into the temp folder, checks its MD5 and extracts
 * it through ExtraPlugin. A named system Mutex serializes file access across processes; it is
 * reentrant per thread, so ExtraPlugin can call IsComplete and SaveVersionConfig while holding it.
 * The constructor also starts a cleanup that keeps the two highest version folders.
 */
using System;
using BelvaTra;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Text.Json;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameServerProxy.Models;

namespace Zenterix.GameCenter.ExternalModule
{
    class PluginManager
    {
        /// <summary>
        /// 实例对象
        /// </summary>
        public static PluginManager Instance { get; set; }

        /// <summary>
        /// 是否正在更新插件，默认为true，启动阶段防止拉起
        /// </summary>
        public bool IsDownloading { get; private set; } = true;

        /// <summary>
        /// 多进程全局锁
        /// </summary>
        private readonly Mutex _pluginLock;

        /// <summary>
        /// Root folder for this plugin; each version lives in a subfolder named by
        /// Version.ToString().
        /// </summary>
        private readonly string _pluginPath;

        private readonly string _pluginName;

        /// <summary>
        /// Written last in a version folder; its presence is what IsComplete treats as a finished
        /// extraction.
        /// </summary>
        private const string FlagFileName = "cfg";

        private const string SettingFileName = "Setting.json";

        public PluginManager(string pluginName)
        {
            _pluginPath = Path.Combine(FXService.Instance.AppConfigPath, pluginName);
            _pluginName = pluginName;
            // The name includes pluginName, so each plugin has its own mutex while all processes
            // handling the same plugin share one; it starts unowned.
            _pluginLock = new Mutex(false, pluginName + "_mutex_b4131946-8075-4c59-b516-0b48c6ec45ce");
            // Cleanup runs in the background under the same mutex, so it cannot delete folders
            // while this or another process holds it.
            ClearOldPlugin();
        }

        /// <summary>
        /// 插入服务端心跳信令返回的json内容
        /// </summary>
        /// <param name="json"></param>
        public void InsertVtSdkCfgV2Json(string json)
        {
            try
            {
                // The throw is caught below, so empty input is only logged and IsDownloading keeps
                // its current value.
                if (string.IsNullOrWhiteSpace(json))
                {
                    throw new Exception("json is null");
                }

                PluginInfo pluginInfo = null;
                var pluginVersions = JsonSerializer.Deserialize<PluginVersions>(json);
                if (pluginVersions == null)
                {
                    throw new Exception("AppServerCfg parse pluginJson is null");
                }

                // Ranges are inclusive and the first match wins: ExeVersion 2.5.0 matches an entry
                // 2.0.0 to 2.5.0 but not 2.5.1 to 3.0.0; a malformed version string throws and is
                // logged by the catch.
                var version = new Version(FXService.Instance.ExeVersion);
                foreach (var pv in pluginVersions.VersionInfos)
                {
                    var beginVer = new Version(pv.BeginVersion);
                    var endVer = new Version(pv.EndVersion);
                    if (version >= beginVer && version <= endVer)
                    {
                        pluginInfo = pv;
                        break;
                    }
                }

                // With no matching range, IsDownloading is cleared without any download.
                if (pluginInfo == null)
                {
                    LogHelper.LogError("No plugin need to download");
                    IsDownloading = false;
                    return;
                }
                ParsePluginConfig(pluginInfo);
            }
            catch (Exception e)
            {
                LogHelper.LogError($"InsertVtSdkCfgV2Json error: {e.Message}");
            }
        }

        private void ParsePluginConfig(PluginInfo pluginInfo)
        {
            // Runs on a thread-pool task so the caller returns at once; errors are logged inside
            // it.
            Task.Run(async () =>
            {
                try
                {
                    // 解析服务器版本
                    var serverVersion = new Version(pluginInfo.Version);

                    // 解析本地Setting.json
                    var setting = GetLocalSetting();

                    // Without Setting.json the local version is 0.0.0, which only counts as
                    // complete if a 0.0.0 folder with a flag exists.
                    var localVersion = setting == null ? new Version("0.0.0") : new Version(setting.LatestVersion);
                    // 版本不存在则下载
                    if (!IsComplete(localVersion))
                    {
                        // With no complete local copy, IsDownloading stays true until
                        // PluginToLocal finishes, whether it succeeds or not.
                        IsDownloading = true;
                        try
                        {
                            await PluginToLocal(pluginInfo);
                        }
                        finally
                        {
                            IsDownloading = false;
                        }

                        return;
                    }
                    // A newer server version is fetched in the background with IsDownloading
                    // cleared, so the existing copy remains usable in the meantime.
                    if (serverVersion > localVersion)
                    {
                        IsDownloading = false;
                        await PluginToLocal(pluginInfo);
                        return;
                    }
                    // Server version equal to or older than the complete local copy, so nothing is
                    // fetched.
                    IsDownloading = false;
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"ParsePluginConfig error: {e.Message}");
                }
            });
        }

        /// <summary>
        /// 插件下载到本地
        /// </summary>
        /// <returns></returns>
        public async ValueTask<bool> PluginToLocal(PluginInfo pluginInfo)
        {
            try
            {
                // 建立临时文件夹
                var tempDir = FXService.Instance.AppTempPath;
                if (!Directory.Exists(tempDir))
                {
                    Directory.CreateDirectory(tempDir);
                }

                var version = pluginInfo.Version;

                // 拼接临时压缩文件路径
                var downloadPath = Path.Combine(tempDir, _pluginName + "_" + version + ".zip");
                // A zip left from an earlier run, e.g. "Foo_1.2.3.zip", is reused when its MD5
                // matches, skipping the download; the comparison ignores case, so hex digests in
                // either case match.
                if (File.Exists(downloadPath)
                    && string.Equals(FileHelper.GetFileMd5(downloadPath), pluginInfo.DownloadMd5,
                        StringComparison.OrdinalIgnoreCase))
                {
                    // 解压缩, 复制文件
                    ExtraPlugin(downloadPath, pluginInfo);
                    File.Delete(downloadPath);
                    LogHelper.LogInfo($"PluginToLocal ExtraPlugin {pluginInfo.DownloadUrl} success");
                    return true;
                }

                // Downloads to the same path that the reuse check above reads.
                var ret = await DownloadWrapper.Instance.DownloadPlugin(pluginInfo.DownloadUrl, downloadPath);
                if (!ret)
                {
                    LogHelper.LogError($"PluginToLocal Download {pluginInfo.DownloadUrl} failed");
                    return false;
                }

                LogHelper.LogInfo($"PluginToLocal Download {pluginInfo.DownloadUrl} success");

                // 校验MD5
                if (!string.Equals(FileHelper.GetFileMd5(downloadPath), pluginInfo.DownloadMd5, StringComparison.OrdinalIgnoreCase))
                {
                    LogHelper.LogError($"PluginToLocal Download {pluginInfo.DownloadUrl} Fail: Md5 not match");
                    return false;
                }

                // 解压缩, 复制文件
                ExtraPlugin(downloadPath, pluginInfo);

                // Reached only after ExtraPlugin returns; an exception from it goes to the catch
                // and returns false with the zip still present.
                File.Delete(downloadPath);

                LogHelper.LogInfo($"PluginToLocal ExtraPlugin {pluginInfo.DownloadUrl} success");
                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"PluginToLocal error: {e.Message}");
                return false;
            }
        }

        /// <summary>
        /// 获取本地配置
        /// </summary>
        /// <returns></returns>
        public Setting GetLocalSetting()
        {
            // Held while reading so another process cannot be midway through writing Setting.json.
            _pluginLock.WaitOne();
            try
            {
                var settingPath = Path.Combine(_pluginPath, SettingFileName);
                if (!File.Exists(settingPath))
                {
                    // Null makes ParsePluginConfig treat the local version as 0.0.0.
                    return null;
                }
                // A LatestVersion that is not a valid version string throws later in new Version,
                // which ParsePluginConfig's catch logs.
                return JsonSerializer.Deserialize<Setting>(File.ReadAllText(settingPath));
            }
            finally
            {
                _pluginLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// 拷贝插件
        /// </summary>
        /// <param name="zipPath"></param>
        /// <param name="pluginInfo"></param>
        private void ExtraPlugin(string zipPath, PluginInfo pluginInfo)
        {
            _pluginLock.WaitOne();
            try
            {
                // Parsing normalizes the folder name: "01.2.3" becomes folder "1.2.3", the same
                // name GetPluginVersionDir and IsComplete build.
                var version = new Version(pluginInfo.Version);
                // A complete folder is not extracted again, but Setting.json is still rewritten to
                // point at this version.
                if (IsComplete(version))
                {
                    LogHelper.LogInfo($"Plugin {version} Files is already exist, Update Setting.json");
                    SaveVersionConfig(new Setting()
                    {
                        DownloadUrl = pluginInfo.DownloadUrl,
                        LatestVersion = pluginInfo.Version,
                        Md5 = pluginInfo.DownloadMd5
                    });
                    return;
                }

                LogHelper.LogInfo($"ExtraPlugin Start, Version: {version}");

                // 解压文件
                var pluginDir = GetPluginVersionDir(version);
                // Extraction happens while the mutex is held, so other processes cannot read
                // Setting.json or run cleanup meanwhile.
                FileHelper.UnCompressFile(pluginDir, zipPath);

                // 插件的配置文件
                SaveVersionConfig(new Setting()
                {
                    DownloadUrl = pluginInfo.DownloadUrl,
                    LatestVersion = pluginInfo.Version,
                    Md5 = pluginInfo.DownloadMd5
                });

                // The flag comes after the files and Setting.json, so if extraction throws the
                // folder has no flag, IsComplete stays false and a later config downloads it
                // again.
                var flagPath = Path.Join(pluginDir, FlagFileName);
                if (!File.Exists(flagPath))
                {
                    // File.Create returns an open stream; the empty using closes it at once,
                    // leaving an empty marker file.
                    using (File.Create(flagPath))
                    {
                    }
                }

                LogHelper.LogInfo($"ExtraPlugin Success, Version: {version}");
            }
            finally
            {
                _pluginLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// 保存某个版本的配置
        /// </summary>
        /// <param name="setting"></param>
        private void SaveVersionConfig(Setting setting)
        {
            _pluginLock.WaitOne();
            try
            {
                var str = JsonSerializer.Serialize(setting);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    var settingPath = Path.Combine(_pluginPath, SettingFileName);
                    File.WriteAllText(settingPath, str);
                }
            }
            catch (Exception e)
            {
                // Write errors are only logged, so ExtraPlugin still goes on to create the flag.
                LogHelper.LogError(e.Message);
            }
            finally
            {
                _pluginLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// 获取某个版本的文件夹
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public string GetPluginVersionDir(Version version)
        {
            return Path.Combine(_pluginPath, version.ToString());
        }

        /// <summary>
        /// 对应版本是否为完整的插件目录
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool IsComplete(Version version)
        {
            _pluginLock.WaitOne();
            try
            {
                // Only the flag file is checked, not the folder's other contents.
                return File.Exists(Path.Combine(_pluginPath, version.ToString(), FlagFileName));
            }
            finally
            {
                _pluginLock.ReleaseMutex();

            }
        }

        /// <summary>
        /// 清理旧版本插件
        /// </summary>
        private void ClearOldPlugin()
        {
            Task.Run(() =>
            {
                _pluginLock.WaitOne();
                try
                {
                    if (!Directory.Exists(_pluginPath)) return;
                    var regex = new Regex("^\\d+\\.\\d+\\.\\d+(\\.\\d+)?$");

                    // 获取所有文件夹
                    var folders = Directory.GetDirectories(_pluginPath);

                    // 过滤版本号文件夹
                    var versionFolders = new List<VersionFolder>();
                    foreach (var folder in folders)
                    {
                        var folderName = Path.GetFileName(folder);
                        // A part too large for an int passes the regex but makes new Version
                        // throw, and the catch then ends the whole cleanup.
                        if (regex.IsMatch(folderName))
                        {
                            versionFolders.Add(new VersionFolder()
                            {
                                Version = new Version(folderName),
                                DirPath = folder
                            });
                        }
                    }

                    // 版本号文件夹少于3个，不需要删除
                    if (versionFolders.Count < 3)
                    {
                        LogHelper.LogInfo("Plugin version count less than 3, no need to clear");
                        return;
                    }

                    // 按版本号排序 按顺序删除文件夹，保留最新的两个版本
                    var sortedVersionFolders = versionFolders.OrderBy(v => v.Version).ToList();
                    // Sorted by Version, not text, so 1.10.0 ranks above 1.9.0: folders 1.0.0,
                    // 1.2.0, 1.9.0, 1.10.0 lose 1.0.0 and 1.2.0.
                    for (var i = 0; i < sortedVersionFolders.Count - 2; i++)
                    {
                        // Recursive delete; a file that cannot be removed throws and stops the
                        // loop, leaving later folders in place.
                        Directory.Delete(sortedVersionFolders[i].DirPath, true);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"ClearOldPlugin error: {e.Message}");
                }
                finally
                {
                    // WaitOne and ReleaseMutex sit in one synchronous lambda, so both run on the
                    // same thread, as Mutex ownership requires.
                    _pluginLock.ReleaseMutex();
                }
            });
        }
    }
}
