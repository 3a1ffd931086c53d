/*
 * Path helpers for the log files: one makes sure a file's parent directory exists and one builds
 * the default log directory.
 */
using System;
using System.IO;

namespace BelvaTra.Logging.Utils
{
    class LogFilePathHelper
    {
        public static void MakeSureDirExist(string path)
        {
            try
            {
                // 确定目录存在
                var dirPath = Path.GetDirectoryName(path);
                if (Directory.Exists(dirPath))
                    return;

                // Any error, such as a path with no directory part, is swallowed.
                Directory.CreateDirectory(dirPath);
            }
            catch
            {
            }
        }

        public static string DefaultLogDir(string repositoryName)
        {
            string tempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Placed under the user's roaming application data folder as repositoryName/log.
            return Path.Combine(tempPath, repositoryName + "/log");
        }
    }
}
