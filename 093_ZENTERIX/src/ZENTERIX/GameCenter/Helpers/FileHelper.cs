/*
 * Gathers file-system utilities with no shared state. It extracts an archive with the 7z library
 * beside the executable and produces lowercase hex MD5 digests of a file or a UTF-8 string. It
 * also supplies a download folder under the user's temp path, a file delete that reports success,
 * and a registry lookup of an install path. The methods can be called in any order.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using SevenZip;

namespace Zenterix.GameCenter.Helpers
{
    class FileHelper
    {
        public static void UnCompressFile(string extractDir, string zipFilePath)
        {
            // Both paths must be non-empty and the archive must exist; otherwise a plain Exception
            // is thrown before anything on disk is touched.
            if (string.IsNullOrEmpty(extractDir) || string.IsNullOrEmpty(zipFilePath))
            {
                throw new Exception("extractDir or zipFilePath is null");
            }
            
            if (!File.Exists(zipFilePath))
            {
                throw new Exception("zipFilePath = " + zipFilePath + " is not exist");
            }

            if (Directory.Exists(extractDir))
            {
                // Any existing extraction folder is deleted with all its contents and recreated
                // empty, so earlier files there are lost even if extraction later fails.
                Directory.Delete(extractDir, true);
            }

            if (!Directory.Exists(extractDir))
            {
                Directory.CreateDirectory(extractDir);
            }

            // init SevenZipCompressor
            var current = AppDomain.CurrentDomain.BaseDirectory;
            var path = Path.Combine(current, @"7z.dll");
            // The library path is set on every call and points at 7z.dll in the application base
            // directory, which must be present for the extractor to load.
            SevenZipBase.SetLibraryPath(path);

            // extract zip file
            var extractor = new SevenZipExtractor(zipFilePath);
            extractor.ExtractArchive(extractDir);

            extractor.Dispose();
        }

        public static string GetFileMd5(string filePath)
        {
            using (var md5 = MD5.Create())
            {
                using (var stream = File.OpenRead(filePath))
                {
                    // The whole file is streamed through MD5, and each of the 16 hash bytes
                    // becomes two lowercase hex digits, giving 32 characters. A missing file
                    // throws from File.OpenRead.
                    var hash = md5.ComputeHash(stream);
                    var sb = new StringBuilder();
                    foreach (var b in hash)
                    {
                        sb.Append(b.ToString("x2"));
                    }

                    return sb.ToString();
                }
            }
        }
        
        public static string GetStringMd5(string sourceString)
        {
            try
            {
                // Null, empty and any failure all return an empty string, so callers cannot tell
                // them apart.
                if (string.IsNullOrEmpty(sourceString))
                {
                    return "";
                }
                using (var md5 = MD5.Create())
                {
                    var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sourceString));
                    // Step 2, convert byte array to hex string
                    var sb = new StringBuilder();
                    foreach (var b in hash)
                    {
                        sb.Append(b.ToString("x2"));
                    }

                    return sb.ToString();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 获取下载临时目录
        /// </summary>
        /// <returns>返回下载临时目录</returns>
        public static string GetDownloadTempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "androws");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        /// <summary>
        /// 尝试删除文件，删除成功返回 <see langword="true"/>，删除失败或文件不存在返回 <see langword="false"/>
        /// </summary>
        /// <param name="filePath">待删除的文件全路径</param>
        /// <returns>尝试删除成功返回 <see langword="true"/>，删除失败或文件不存在返回 <see langword="false"/></returns>
        public static bool TryDeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                // Also reached when the file does not exist, so a missing file returns true. Only
                // an exception while checking or deleting gives false.
                return true;
            }
            catch (Exception)
            {
                LogHelper.LogError($"Delete file {filePath} failed");
                return false;
            }
        }
        public static string GetZenterixInstallPath()
        {
            string result = null;
            try
            {
                // On a 64-bit OS the key is read under WOW6432Node. Returns null when the key is
                // absent. A missing installPath value makes ToString throw, which is logged and
                // also yields null.
                string subKeyPath = Environment.Is64BitOperatingSystem
                    ? @"SOFTWARE\WOW6432Node\ZenterixPc\DaldeVio"
                    : @"\SOFTWARE\ZenterixPc\DaldeVio";
                using (var key = Registry.LocalMachine.OpenSubKey(subKeyPath, false))
                {
                    result = key?.GetValue("installPath").ToString();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError($"GetInstallPath Error: {e.Message}");
            }

            return result;
        }
    }
}
