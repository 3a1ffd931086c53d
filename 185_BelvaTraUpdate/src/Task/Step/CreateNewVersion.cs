/*
 * Makes the offered version available on disk. If the component already has it, the step just
 * continues; otherwise it downloads the package to a temporary file, checks its MD5 against the
 * value supplied with the version, and extracts it into a freshly emptied version directory. The
 * helpers report failure by returning false or null and by narrowing _updateErrorType, which the
 * step then raises as the error's extra detail.
 */
using BelvaTra.Update.Component;
using BelvaTra.Update.Model;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using BelvaTra.Update.Task.Step;
using Logging = BelvaTra.Log.Logging;

namespace BelvaTra.Update.Task.Step
{
    internal class CreateNewVersion : VersionMetadataStep
    {
        /// <summary>
        /// Starts as the general stage code. The download or unzip helpers overwrite it so that the
        /// raised error names the stage that actually failed.
        /// </summary>
        ComponentUpdateTask.UpdateErrorType _updateErrorType = ComponentUpdateTask.UpdateErrorType.CreateVersionError;

        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                // When the component already has this version, nothing is downloaded and the chain
                // moves on to recording it.
                if (CurrentComponent.IsVersionExist(Metadata.Version))
                {
                    next();
                    return;
                }

                //标示存在更新
                CurrentComponent.hasUpdate = true;

                if (CreateNewVersionPackage(Metadata))
                {
                    next();
                    return;
                }

                context.RaiseError(ErrorType.CreateFailed, "Create New Version Package Failed!",_updateErrorType);
            });
        }

        private bool CreateNewVersionPackage(VersionMetadata metadata)
        {
            // The path is null when the download failed, and the MD5 check also fails for a
            // missing file, so either problem becomes DownloadPackageError.
            var newVersionPackageFilePath = DownloadUpdatePackage(metadata.Version);

            // md5校验
            if (string.IsNullOrEmpty(newVersionPackageFilePath) || !CheckFileMd5(newVersionPackageFilePath, metadata.PackageMd5))
            {
                _updateErrorType = ComponentUpdateTask.UpdateErrorType.DownloadPackageError;
                return false;
            }

            var newVersionComponentDir = CurrentComponent.GetVersionDir(metadata.Version);
            return UnzipPackage(newVersionPackageFilePath, newVersionComponentDir);
        }

        private bool CheckFileListMd5(string newVersionComponentDir, IList<FileMd5Info> fileMd5Infos)
        {
            foreach (var fileMd5Info in fileMd5Infos)
            {
                var filePath = Path.Join(newVersionComponentDir, fileMd5Info.Name);
                if (!CheckFileMd5(filePath, fileMd5Info.Md5))
                {
                    Logging.Impl.Error($"File Md5 Check Failed! file=>{filePath}, md5=>{fileMd5Info.Md5}");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Hashes the file and formats the 16 digest bytes as 32 lowercase hex characters, then
        /// compares them ignoring case, so an uppercase expected value still matches. A missing
        /// file or a read error yields false.
        /// </summary>
        private static bool CheckFileMd5(string filePath, string md5)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }

            try
            {
                using var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                using var md5Hash = MD5.Create();
                var hashBytes = md5Hash.ComputeHash(stream);
                var sb = new StringBuilder();
                foreach (var b in hashBytes)
                {
                    sb.Append(b.ToString("x2"));
                }
                return string.Compare(sb.ToString(), md5, StringComparison.CurrentCultureIgnoreCase) == 0;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Calculate File Md5 Error! file=>{filePath}, md5=>{md5}, exception=>{ex}");
                return false;
            }
        }

        private string DownloadUpdatePackage(string newVersion)
        {
            try
            {
                // The 3000 ms timeout is fixed here and does not come from the updater settings.
                var request = (HttpWebRequest)WebRequest.Create(Metadata.DownloadUrl);
                request.Timeout = 3000;
                using (var stream = ((HttpWebResponse)request.GetResponse()).GetResponseStream())
                {
                    if (stream == null)
                    {
                        return null;
                    }
                    // GetTempFileName creates an empty file, so Append writes from its start. The
                    // loop copies in 2048-byte chunks until Read returns 0 at the end of the
                    // response.
                    var filePath = Path.GetTempFileName();
                    using (var fileStream = new FileStream(filePath, FileMode.Append))
                    {
                        var bytes = new byte[2048];
                        while (true)
                        {
                            var length = stream.Read(bytes, 0, bytes.Length);
                            if (length == 0)
                            {
                                return filePath;
                            }

                            fileStream.Write(bytes, 0, length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Download Package File Error! exception=>{ex}");
                return null;
            }
        }

        private bool UnzipPackage(string newVersionPackageFilePath, string newVersionComponentDir)
        {
            try
            {
                // Any existing directory for this version is deleted first, so leftover files
                // cannot mix with the newly extracted ones.
                if (Directory.Exists(newVersionComponentDir))
                {
                    Directory.Delete(newVersionComponentDir, true);
                }

                var directoryInfo = Directory.CreateDirectory(newVersionComponentDir);
                if (!directoryInfo.Exists)
                {
                    _updateErrorType = ComponentUpdateTask.UpdateErrorType.UnzipPackageError;
                    return false;
                }

                // SevenZipSharp needs the native 7z.dll, which is loaded from the application's
                // base directory. Without it the extractor throws, and the catch reports
                // UnzipPackageError.
                SevenZip.SevenZipBase.SetLibraryPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7z.dll"));

                using var tmpExtractor = new SevenZip.SevenZipExtractor(newVersionPackageFilePath);
                tmpExtractor.ExtractArchive(newVersionComponentDir);

                return true;
            }
            catch (Exception ex)
            {
                _updateErrorType = ComponentUpdateTask.UpdateErrorType.UnzipPackageError;
                Logging.Impl.Exception($"Unzip Package Error! exception=>{ex}");
                return false;
            }
        }

    }
}
