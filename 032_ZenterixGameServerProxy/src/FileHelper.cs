/*
 * Static helpers for a download-and-unpack flow. They pick a download folder on the fixed drive
 * with the most free space, unpack archives through the 7-Zip library, hash files and strings to
 * lowercase hex MD5, and delete files without throwing. The chosen folder is cached in a static
 * field behind a lock, so only the first call walks the drives and later calls just make sure the
 * folder still exists. Unpacking and file hashing throw on failure; string hashing, deletion and
 * folder choice log through LogHelper or turn the failure into a return value.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SevenZip;

namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// 文件相关操作帮助类
    /// </summary>
    public class FileHelper
    {
        private const string DownloadDirName = "zenterix_download";

        /// <summary>
        /// Fallback folder under the user temp path, used when the system drive has the most free
        /// space or drive probing fails.
        /// </summary>
        private static readonly string SDefaultDownloadDir = Path.Combine(Path.GetTempPath(), DownloadDirName);
        /// <summary>
        /// Cached result of GetDownloadTempDir; empty means no folder has been chosen yet.
        /// </summary>
        private static string _sDownloadDir = "";

        /// <summary>
        /// Serializes GetDownloadTempDir so two threads can't both probe drives and write the
        /// cache.
        /// </summary>
        private static readonly object GetDownloadDirLock = new object();

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="extractDir">文件解压后的目录</param>
        /// <param name="zipFilePath">将要解压的压缩包路径（包含文件名后缀）</param>
        public static void UnCompressFile(string extractDir, string zipFilePath)
        {
            if (string.IsNullOrEmpty(extractDir) || string.IsNullOrEmpty(zipFilePath))
            {
                throw new Exception("extractDir or zipFilePath is null");
            }

            if (!File.Exists(zipFilePath))
            {
                throw new Exception($"zipFilePath = {zipFilePath} is not exist");
            }
        
            // Any existing target folder is deleted with all its contents, so the result holds
            // only what this archive contains.
            if (Directory.Exists(extractDir))
            {
                Directory.Delete(extractDir, true);
            }

            if (!Directory.Exists(extractDir))
            {
                Directory.CreateDirectory(extractDir);
            }
            //使用程序目录下的7z.dll以保证动态库路径的正确性。
            SevenZipBase.SetLibraryPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7z.dll"));


            SevenZipExtractor sevenZipExtractor = new SevenZipExtractor(zipFilePath);
            // Extracts every entry into extractDir; an exception from the library propagates to
            // the caller.
            sevenZipExtractor.ExtractArchive(extractDir);
            sevenZipExtractor.Dispose();
        }

        /// <summary>
        /// 计算文件的MD5码
        /// </summary>
        /// <param name="filePath">文件的绝对路径</param>
        /// <returns>文件的MD5值</returns>
        public static string GetFileMd5(string filePath)
        {
            using MD5 md5 = MD5.Create();

            using FileStream fileStream = File.OpenRead(filePath);

            //计算文件的哈希值
            byte[] hash = md5.ComputeHash(fileStream);
            // Each of the 16 hash bytes becomes two lowercase hex digits, giving a 32-character
            // string; callers compare it ignoring case.
            StringBuilder builder = new StringBuilder();

            foreach (var b in hash)
            {
                builder.Append(b.ToString("x2"));
            }
            return builder.ToString();
        }

        public static string GetStringMd5(string sourceString)
        {
            try
            {
                // Null or empty input, like any exception below, yields an empty string instead of
                // a hash.
                if (string.IsNullOrEmpty(sourceString))
                {
                    return "";
                }
                using MD5 md5 = MD5.Create();
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sourceString));
                StringBuilder builder = new StringBuilder();
                foreach (var b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// 获取下载目录，按可用空间从大到小选择固定磁盘，若先遇到系统盘则使用临时目录下的huya_download，否则使用该非系统盘根目录下的huya_download
        /// </summary>
        /// <returns></returns>
        public static string GetDownloadTempDir()
        {
            lock (GetDownloadDirLock)
            {
                // A cached folder is returned straight away, recreated first if it was deleted
                // since the last call.
                if (!string.IsNullOrEmpty(_sDownloadDir))
                {
                    if (!Directory.Exists(_sDownloadDir))
                    {
                        Directory.CreateDirectory(_sDownloadDir);
                    }
                    return _sDownloadDir;
                }
                try
                {
                    // Only ready fixed drives count, largest free space first; e.g. system C: with
                    // 50 GB and D: with 200 GB gives D:\zenterix_download, while C: with 300 GB
                    // stops at C: and uses the temp fallback.
                    var sortedDrives = DriveInfo.GetDrives()
                        .Where(d => d.IsReady && d.DriveType == DriveType.Fixed).ToArray()
                        .OrderByDescending(d => d.AvailableFreeSpace);
                    var systemDirRoot = Path.GetPathRoot(Environment.SystemDirectory);
                    foreach (var drive in sortedDrives)
                    {
                        // Reaching the system drive ends the search, so drives with less free
                        // space than it are never tried.
                        if (drive.Name.Equals(systemDirRoot, StringComparison.OrdinalIgnoreCase))
                        {
                            _sDownloadDir = SDefaultDownloadDir;
                            break;
                        }

                        // A drive whose folder can't be created is logged and skipped, and the
                        // loop moves on to the next-largest drive.
                        try
                        {
                            var dir = Path.Combine(drive.Name, DownloadDirName);
                            if (Directory.Exists(dir))
                            {
                                _sDownloadDir = dir;
                                break;
                            }
                            Directory.CreateDirectory(dir);
                            _sDownloadDir = dir;
                            break;
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("CreteDir in Driver: " + drive.Name + ", Exception: " + e.Message);
                        }
                    }
                    // If the loop chose nothing, for example when there are no usable drives, the
                    // temp fallback is used.
                    if(string.IsNullOrEmpty(_sDownloadDir))
                    {
                        _sDownloadDir = SDefaultDownloadDir;
                    }
                    if (!Directory.Exists(_sDownloadDir))
                    {
                        Directory.CreateDirectory(_sDownloadDir);
                    }
                    return _sDownloadDir;
                }
                catch (Exception e)
                {
                    // A failure while listing drives falls back to the temp folder and caches it,
                    // so probing isn't retried.
                    LogHelper.LogError("GaeMaxAvailableFreeSpace Driver Exception: " + e.Message);
                    _sDownloadDir = SDefaultDownloadDir;
                    if (!Directory.Exists(_sDownloadDir))
                    {
                        Directory.CreateDirectory(_sDownloadDir);
                    }
                    return _sDownloadDir;
                }
            }
        
        }

        /// <summary>
        /// 删除文件而不抛异常
        /// </summary>
        /// <param name="filePath"></param>
        public static bool TryDeleteFile(string filePath)
        {
            try
            {
                // A missing file counts as success; false means only that Delete threw.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                return true;
            }
            catch (Exception)
            {
                LogHelper.LogError("Delete file " + filePath + " failed");
                return false;
            }
            
        }
        
    }
}
