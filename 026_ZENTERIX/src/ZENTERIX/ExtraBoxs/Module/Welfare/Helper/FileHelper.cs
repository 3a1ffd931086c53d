/*
 * Finds the versioned package folder for the welfare plug-in under the application config path.
 * The call chain is GetPackageDllPath, then GetVersion, then (if no version is cached)
 * InitPackageVersion, then ReadPackageConfig. ReadPackageConfig reads
 * "<AppConfigPath>\<package>\Setting.json" while holding a named mutex. The version read there
 * names a sub-folder that holds the DLLs. A version read successfully is cached for the rest of
 * the process. The package name, and with it the folder and the mutex name, changes in the
 * development environment.
 */
using Zenterix.ExtraBoxs.Module.Welfare.Model;
using BelvaTra;
using BelvaTra.Log;
using System;
using System.IO;
using System.Text.Json;
using System.Threading;
using Zenterix.ExtraBoxs.Model;

namespace Zenterix.ExtraBoxs.Module.Welfare.Helper
{
    public class FileHelper
    {
        /// <summary>
        /// The Lazy wrapper builds a single shared instance on first access. The constructor is
        /// still public.
        /// </summary>
        public static FileHelper Instance => LazyVm.Value;
        private static readonly Lazy<FileHelper> LazyVm = new Lazy<FileHelper>(() => new FileHelper());

        /// <summary>
        /// Used as both the config folder name and the mutex name prefix. It is replaced in the
        /// development environment.
        /// </summary>
        private readonly string _packageName = "ZenterixWA";
        /// <summary>
        /// A named mutex, so any process opening the same name takes turns reading Setting.json.
        /// </summary>
        private readonly Mutex _pluginLock;
        private const string SettingFileName = "Setting.json";

        //进程内版本号维持不变
        private string _version;

        public FileHelper()
        {
            try
            {
                // Runs before the mutex is created, so a test environment also gets a separate
                // mutex name.
                if (FXService.Instance.bDevEnv)
                {
                    _packageName = "ZenterixWATest";
                }
                
                //创建系统全局锁
                _pluginLock = new Mutex(false, _packageName+"_mutex_49ef0c91-c4e9-43ba-a583-49ee7ab4d3df");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region 内部逻辑

        private PackageInfo ReadPackageConfig()
        {
            // The wait happens before the try, so the finally releases the mutex only after it was
            // actually acquired.
            _pluginLock.WaitOne();
            try
            {
                var configPath = Path.Combine(Path.Combine(FXService.Instance.AppConfigPath,
                                                           _packageName), SettingFileName);
                if (!File.Exists(configPath))
                {
                    LogUtils.Error("PluginPackage", $"{configPath} does not exist");
                    return null;
                }

                string json = "";
                using (StreamReader sr = new StreamReader(configPath))
                {
                    json = sr.ReadToEnd();
                }

                return JsonSerializer.Deserialize<PackageInfo>(json);
            }
            catch (Exception e)
            {
                LogUtils.Error("PluginPackage", $"{e.Message}, folderName:{_packageName}");
            }
            finally
            {
                _pluginLock.ReleaseMutex();
            }

            return null;
        }
        #endregion
        #region 对外
        /// <summary>
        /// 获取本地插件包版本号
        /// </summary>
        /// <returns></returns>
        public string InitPackageVersion()
        {
            try
            {
                var settingNew = ReadPackageConfig();
                // A missing config, or a blank or whitespace version, counts as no version and is
                // not cached.
                if (settingNew != null && !string.IsNullOrWhiteSpace(settingNew.PackageVersion))
                {
                    _version = settingNew.PackageVersion;
                    return settingNew.PackageVersion;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PluginPackage", e.Message);
            }

            return null;
        }

        /// <summary>
        /// 保证插件的加载
        /// </summary>
        /// <returns></returns>
        public string GetVersion()
        {
            // Once a version has been cached, Setting.json is not read again in this process.
            if (!string.IsNullOrWhiteSpace(_version))
            {
                return _version;
            }
            string newestVersion = InitPackageVersion();
            if(string.IsNullOrWhiteSpace(newestVersion))
            {
                //新配置未找到应用旧配置
                newestVersion = "1.0.0.0";
            }

            return newestVersion;
        }

        /// <summary>
        /// 根据模块名获取dll路径
        /// </summary>
        /// <param name="dllName"></param>
        /// <returns></returns>
        public string GetPackageDllPath(string dllName)
        {
            try
            {
                //优先读取上次使用的插件包，新包下载完成下次启动应用
                string version = GetVersion();
                if(!string.IsNullOrEmpty(version))
                {
                    var newPath = Path.Combine(GetPackageFolderByVersion(version), dllName);
                    if (File.Exists(newPath))
                    {
                        return newPath;
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PluginPackage", $"{e.Message}, dllName:{dllName}");
            }
            
            return "";
        }

        /// <summary>
        /// 根据版本号获取文件夹
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public string GetPackageFolderByVersion(string version)
        {
            try
            {
                // A blank version yields "" instead of the package root folder.
                if (!string.IsNullOrWhiteSpace(version))
                {
                    return Path.Combine(Path.Combine(FXService.Instance.AppConfigPath, _packageName), version);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PluginPackage", $"{e.Message}, dllName:{_packageName}");
            }
            
            return "";
        }
        #endregion
    }
}
