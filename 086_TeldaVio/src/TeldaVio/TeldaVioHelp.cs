/*
 * Resolves and caches the paths of the external player executable and its module DLL through one
 * lazily created shared instance. Each Set method stores a path only when the named file exists in
 * the given directory, and each Get method fills its cache on first use if nothing was set. An
 * unset DLL path is derived from the loader's directory, so the loader directory must be set
 * before the first GetPlayCoreDllFilePath call for the DLL to follow it.
 */
using System;
using System.IO;

namespace TeldaVio
{
    public class TeldaVioHelp
    {
        public static TeldaVioHelp Instance => lazyVM.Value;
        private string sPlayFilePath = "";
        private string sPlayDllFilePath = "";

        /// <summary>
        /// Lazy in its default mode creates the instance once, on first access to Instance, even
        /// when several threads ask at the same time.
        /// </summary>
        private static readonly Lazy<TeldaVioHelp> lazyVM =
            new Lazy<TeldaVioHelp>(() => new TeldaVioHelp());

        /// <summary>
        ///     设置播放SDK dll文件目录
        /// </summary>
        /// <param name="path"></param>
        public void SetPlayCoreDllWorkingDirectoryPath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                var value = Path.Combine(path, "hysdkPlayerExternalModule.dll");
                // A missing file leaves any earlier value in place instead of clearing it.
                if (File.Exists(value)) sPlayDllFilePath = value;
            }
        }

        /// <summary>
        ///     获取播放SDK dll文件目录
        /// </summary>
        /// <returns></returns>
        public string GetPlayCoreDllFilePath()
        {
            if (string.IsNullOrEmpty(sPlayDllFilePath))
            {
                // This call also resolves and caches the loader path; for example
                // C:\App\player\hysdkPlayerExternal.exe gives
                // C:\App\player\hysdkPlayerExternalModule.dll.
                var value = Path.Combine(Path.GetDirectoryName(GetPlayLoadFilePath()), "hysdkPlayerExternalModule.dll");
                sPlayDllFilePath = value;
            }

            return sPlayDllFilePath;
        }

        /// <summary>
        ///     设置playLoader.exe目录
        ///     如已设置目录也以设置目录进行查找
        ///     未设置的情况依次查找后续路径
        ///     %appdata%/ZenterixPCLive/ZenterixPlayerLoader/hysdkPlayerExternal.exe
        ///     ../ZenterixPlayerLoader/hysdkPlayerExternal.exe
        ///     ../player/hysdkPlayerExternal.exe
        /// </summary>
        /// <param name="path"></param>
        public void SetPlayLoadDirectoryPath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                var value = Path.Combine(path, "hysdkPlayerExternal.exe");
                if (File.Exists(value)) sPlayFilePath = value;
            }
        }

        /// <summary>
        ///     获取playLoader.exe目录
        /// </summary>
        /// <returns></returns>
        public string GetPlayLoadFilePath()
        {
            // The probe order is AppData first, then the parent of the entry assembly's folder.
            // For example, C:\App\bin\x.exe gives C:\App\ZenterixPlayerLoader.
            if (string.IsNullOrEmpty(sPlayFilePath))
            {
                var defaultUpdatePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                sPlayFilePath = Path.Combine(defaultUpdatePath, "ZenterixPCLive\\ZenterixPlayerLoader\\hysdkPlayerExternal.exe");
                if (!File.Exists(sPlayFilePath))
                {
                    sPlayFilePath = Path.GetDirectoryName(
                        Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location));
                    sPlayFilePath = Path.Combine(sPlayFilePath, "ZenterixPlayerLoader\\hysdkPlayerExternal.exe");
                    if (!File.Exists(sPlayFilePath))
                    {
                        sPlayFilePath = Path.GetDirectoryName(
                            Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location));
                        // This last candidate is kept without an existence check, so the cache may
                        // hold a path to a file that is not there. Later calls return it until
                        // SetPlayLoadDirectoryPath finds a real file.
                        sPlayFilePath = Path.Combine(sPlayFilePath, "player\\hysdkPlayerExternal.exe");
                    }
                }
            }

            return sPlayFilePath;
        }
    }
}
