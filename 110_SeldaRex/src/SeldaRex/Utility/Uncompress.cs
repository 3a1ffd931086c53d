/*
 * Extracts an archive into a target folder with the SevenZip library, writing each step to the
 * External log. The existing target folder is deleted first and the missing parent folder is
 * created. The method returns false on bad input or on any exception.
 */
using SevenZip;
using System;
using System.Diagnostics;
using System.IO;

using SeldaRex.Utility;

namespace SeldaRex.Utility
{
    public class Uncompress
    {
        /// <summary>
        /// Created on first Instance access; the constructor is public, so other instances can
        /// still exist.
        /// </summary>
        private static readonly Lazy<Uncompress> lazyVM = new Lazy<Uncompress>(() => new Uncompress());
        public static Uncompress Instance { get { return lazyVM.Value; } }

        public Uncompress() { }
        /// <summary>
        /// Returns true only when extraction completes without throwing; sDownloadedUrl appears
        /// only in log messages.
        /// </summary>
        public bool UnCompressFile(string sExtractPath, string sZipFilePath, string sDownloadedUrl = "URL didn't pass.")
        {
            try
            {
                if (sExtractPath == null || sExtractPath.Length == 0 || sZipFilePath == null || sZipFilePath.Length == 0)
                {
                    // Depth 2 records the method that called UnCompressFile.
                    LogUtils.Log("External", "Not gonna uncompress, path is null or empty. => " + sDownloadedUrl, 2);
                    return false;
                }

                if (!File.Exists(sZipFilePath))
                {
                    LogUtils.Log("External", "Not gonna uncompress, path doesn't exist. => " + sDownloadedUrl, 2);
                    return false;
                }

                // Clears the old target so it holds only this archive's contents; this happens
                // before the parent check, so a later failure leaves the target missing.
                if (Directory.Exists(sExtractPath))
                {
                    LogUtils.Log("External", "Going to delete Path => " + sExtractPath, 2);
                    Directory.Delete(sExtractPath, true);
                }

                // Null for a root path such as "C:\", which ends the call with false.
                var sDir = Path.GetDirectoryName(sExtractPath);
                if (string.IsNullOrEmpty(sDir)) 
                {
                    LogUtils.Error("External", "sDir is null or empty.", 2);
                    return false;
                }
                if (!Directory.Exists(sDir))
                {
                    LogUtils.Log("External", "Going to create Path => " + sDir, 2);
                    Directory.CreateDirectory(sDir);
                }

                LogUtils.Log("External", "Going to extract Path => " + sExtractPath, 2);
                // The native 7z.dll is loaded from the application's base folder and must be set
                // before the extractor is created.
                SevenZipBase.SetLibraryPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7z.dll"));

                SevenZipExtractor oSZE = new SevenZipExtractor(sZipFilePath);
                oSZE.ExtractArchive(sExtractPath);
                oSZE.Dispose();

                // Only logs what the extraction produced; the inner catch keeps a failure here
                // from turning a successful extraction into false.
                try
                {
                    var fileExisted = File.Exists(sExtractPath);
                    var dirExisted = Directory.Exists(sExtractPath);
                    int dirChildrenCount = 0;
                    if (dirExisted)
                    {
                        DirectoryInfo di = new DirectoryInfo(sExtractPath);
                        dirChildrenCount += di.GetFiles().Length;
                        dirChildrenCount += di.GetDirectories().Length;
                    }
                    if (fileExisted)
                    {
                        LogUtils.Log("External", $"Extract completed, FileExist={fileExisted}", 2);
                    }
                    else
                    {
                        LogUtils.Log("External", $"Extract completed, DirExist={dirExisted}, DirFolders&FilesCount={dirChildrenCount}", 2);
                    }
                }
                catch
                {
                }

                return true; 
            }
            catch (Exception ex)
            {
                // Failures in deleting, creating or extracting land here and are traced and logged
                // before false is returned.
                Trace.WriteLine("[ext] " + ex.Message);
                LogUtils.Error("External", $"ERROR UnCompressFile:" + ex.Message + " => " + sDownloadedUrl, 2);
            }

            return false;
        }
    }
}
