/*
 * Downloads emoji images and packages into per-type folders under the system temp directory and
 * reports where each one is cached. DownLoad filters the URL, skips entries already on disk and
 * hands off to ImageFunc with OnCallDownload as the completion handler. That handler writes the
 * bytes through a temporary file and, for Big packages, extracts the zip into a folder marked with
 * an empty cfg file. The class is a lazy singleton whose constructor queues a one-off background
 * prune of old Small and Meme files, and a static lock serializes extraction across threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using BelvaTra.Tools;
using BelvaTra.UI;
using static Zenterix.ChatView.LogHelper;
using System.IO.Compression;
using System.Threading;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    public class EmojiDownloadHelper
    {
        /// <summary>
        /// Subfolders relative to the system temp path. GetTempPath picks one by the EmojiType's
        /// integer value, while GetEmojiCachePath maps Small, Big, Meme and BigV2 to entries 1 to 4
        /// explicitly.
        /// </summary>
        public static List<string> vPath = new List<string>() { @"zenterix_pc\Cache\ZenterixEmoji", @"zenterix_pc\Cache\ZenterixEmoji\SmallEmoji", @"zenterix_pc\Cache\ZenterixEmoji\BigEmojiNew" , @"zenterix_pc\Cache\ZenterixEmoji\MemeEmoji" , @"zenterix_pc\Cache\ZenterixEmoji\BigEmojiV2"  };
        /// <summary>
        /// Name of the empty marker file written into an extracted Big package folder once its
        /// files are in place.
        /// </summary>
        private string kBigEmojiCfgFileName = "cfg";
        /// <summary>
        /// Lazy&lt;T&gt; builds the single instance on first access to Instance, so the cache
        /// cleanup starts then and not at type load.
        /// </summary>
        static readonly Lazy<EmojiDownloadHelper> lazy = new Lazy<EmojiDownloadHelper>(() => new EmojiDownloadHelper());
        public static EmojiDownloadHelper Instance => lazy.Value;
        /// <summary>
        /// Private, so Instance is the only way to get an object; construction queues the cleanup
        /// and returns at once.
        /// </summary>
        EmojiDownloadHelper()
        {
            CleanLocalFileCache();
        }
        /// <summary>
        /// Returns silently on an empty or non-absolute URL, on a Big package whose URL extension
        /// is not zip, on an entry already cached, or when disk space is low; in those
        /// cases CallBackAction is not called from here.
        /// </summary>
        public void DownLoad(EmojiType eType, string sUrl, string fileName, Object CallBackParam, Action<bool, Object> CallBackAction)
        {
            try
            {
                if (sUrl.Length <= 0)
                {
                    return;
                }
                if (!Uri.IsWellFormedUriString(sUrl, UriKind.Absolute))
                {
                    return;
                }
                if (eType == EmojiType.Big)
                {
                    // No dot, or a dot as the last character, skips the extension check. For
                    // example, ".../pack.ZIP" gives "zip" and passes, while ".../pack.zip?v=1"
                    // gives "zip?v=1" and is rejected.
                    int iDot = sUrl.LastIndexOf(".");
                    if (iDot > 0 && iDot < sUrl.Length - 1)
                    {
                        string ext = sUrl.Substring(iDot + 1).ToLower();
                        // Packages are unpacked with ZipFile, which cannot read other archives.
                        if (ext != "zip")
                        {
                            return;
                        }
                    }
                }
                // A cache hit ends here, so an entry already on disk is not downloaded again.
                if (CheckEmojiDirectoryExist(fileName, eType))
                {
                    return;
                }
                if (!PluginImpl.bIsDiskSpaceEnough)
                {
                    LogHelper.LogInfo("disk no more space, won't download.");
                    return;
                }

                // OnCallDownload is handed over as the handler that saves the bytes, and
                // CallBackParam and CallBackAction are passed along unchanged.
                ImageFunc.GetPCDNImageBytesOnCallBack("chatView", sUrl, fileName, eType, OnCallDownload,false, CallBackParam, CallBackAction);
            }
            catch
            {
                // Any exception is swallowed, including the one raised when a null URL reaches
                // sUrl.Length.
                return;
            }
        }
        /// <summary>
        /// Completion handler for the download: type carries the EmojiType given to ImageFunc, and
        /// a null bytes array counts as a failed download. Failures are only logged; nothing is
        /// reported back to the caller from here.
        /// </summary>
        private void OnCallDownload(byte[] bytes, string fileName, object type)
        {
            try
            {
                if (fileName.Length <= 0 || type == null)
                {
                    LogError("EmojiView DownloadHelper FileName Is Null");
                    return;
                }
                //begin saveFiles
                String sLog = "";
                if (bytes != null)
                {
                    EmojiType eType = (EmojiType)type;
                    String cachepath = "";
                    if (eType == EmojiType.Small)
                    {
                        cachepath = Path.Combine(GetTempPath(eType), fileName);
                    }
                    else if (eType == EmojiType.Big)
                    {
                        // The current file time is appended so that the Big zip does not share a
                        // path with the folder named fileName, which UnCompressPackage extracts
                        // into.
                        cachepath = Path.Combine(GetTempPath(eType), fileName + DateTime.Now.ToFileTime().ToString());
                    }
                    else if (eType == EmojiType.Meme)
                    {
                        cachepath = Path.Combine(GetTempPath(eType), fileName);
                    }
                    else if (eType == EmojiType.BigV2)
                    {
                        cachepath = Path.Combine(GetTempPath(eType), fileName);
                    }
                    // Short-circuit evaluation runs extraction only when the save succeeded, and
                    // either failure produces the same log line.
                    if (!SaveCacheToLocalFile(cachepath, bytes) || !UnCompressPackage(fileName, cachepath, eType))
                    {
                        sLog = String.Format("EmojiView DownloadHelper SaveCacheToLocalFile & UnCompressPackage Fail,fileName={0},type={1}", fileName, eType);
                    }
                    // The Big zip is only needed for extraction, so it is removed whether or not
                    // extraction succeeded, and delete errors are ignored.
                    if (eType == EmojiType.Big)
                    {
                        try
                        {
                            if (File.Exists(cachepath)){
                                File.Delete(cachepath);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    sLog = String.Format("EmojiView DownloadHelper Download Failed:Type={0},FileName={1}", type, fileName);
                }
                if (sLog != "")
                {
                    LogHelper.LogError(sLog);
                }
            }
            catch (Exception err)
            {
                LogHelper.LogError("EmojiView DownloadHelper OnCallDownload error " + err.Message);
            }
        }
        /// <summary>
        /// Decides whether a download can be skipped. Single-file types need the file itself. A Big
        /// package needs its folder, the cfg marker and at least one more file, so a folder holding
        /// only the marker counts as missing.
        /// </summary>
        private bool CheckEmojiDirectoryExist(string fileName, EmojiType eType)
        {
            string strPath = Path.Combine(GetTempPath(eType), fileName);
            if (eType == EmojiType.Small)
            {
                if (File.Exists(strPath))
                {
                    return true;
                }
            }
            else if (eType == EmojiType.Big)
            {
                if (Directory.Exists(strPath)
                    && File.Exists(Path.Combine(strPath, kBigEmojiCfgFileName))
                    && Directory.GetFiles(strPath).Count() > 1
                )
                {
                    return true;
                }
            }
            else if (eType == EmojiType.Meme)
            {
                if (File.Exists(strPath))
                {
                    return true;
                }
            }
            else if (eType == EmojiType.BigV2)
            {
                if (File.Exists(strPath))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes to a _tmp sibling and then renames it, so the final name, which
        /// CheckEmojiDirectoryExist treats as a cache hit, never points at a half-written file.
        /// Returns false on any write or move error, including File.Move throwing when CachePath
        /// already exists.
        /// </summary>
        private bool SaveCacheToLocalFile(string CachePath, byte[] bytes)
        {
            try
            {
                string sTempFile = CachePath + "_tmp";//临时文件
                if (File.Exists(sTempFile))
                {
                    File.Delete(sTempFile);
                }
                FileStream fs = null;
                try
                {
                    fs = new FileStream(sTempFile, FileMode.Create);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                catch (Exception)
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    return false;
                }
                File.Move(sTempFile, CachePath);
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }
        /// <summary>
        /// Only Big downloads are archives. Other types are stored as they are and count as done,
        /// while Big packages are extracted into the folder named fileName beside the saved zip.
        /// </summary>
        private bool UnCompressPackage(string fileName, String LocalPackage, EmojiType eType)
        {
            if (eType == EmojiType.Small || eType == EmojiType.Meme || eType == EmojiType.BigV2)
            {
                return true;
            }
            String unCompressPath = Path.Combine(GetTempPath(eType), fileName);
            return UnCompressPackage(LocalPackage, unCompressPath);
        }
        /// <summary>
        /// Extracts into a _tmp folder first, then moves it into place or merges it into an
        /// existing folder, and finally writes the cfg marker so that later checks see a complete
        /// package.
        /// </summary>
        private bool UnCompressPackage(string PackageFrom, string UncompressTo)
        {
            try
            {
                // Here the marker alone counts as done, unlike CheckEmojiDirectoryExist, which
                // also requires at least one more file.
                string path = Path.Combine(UncompressTo, kBigEmojiCfgFileName);
                if (Directory.Exists(UncompressTo) && File.Exists(path))
                {//原始路径以及存在
                    return true;
                }
                // Dropping one trailing separator makes the suffix form a sibling. For example,
                // "...\abc\" becomes "...\abc", so the temp folder is "...\abc_tmp" and not a
                // "_tmp" inside abc.
                UncompressTo = FixPath(UncompressTo);
                string sTempPath = UncompressTo + "_tmp";
                // ExtractToDirectory throws when a target file already exists, so stale temp
                // output is cleared first.
                if (Directory.Exists(sTempPath))
                {
                    DirectoryInfo TempDir = new DirectoryInfo(sTempPath);
                    TempDir.Delete(true);
                }
                // Only the extraction is serialized; the move and marker steps below run outside
                // the lock.
                lock (UncompressLock)
                {
                    try
                    {
                        // Extraction errors end the method with false, so a bad archive is not
                        // moved into place.
                        ZipFile.ExtractToDirectory(PackageFrom, sTempPath);
                    }
                    catch
                    {
                        return false;
                    }
                }
                // A new folder is moved in whole. An existing one is merged, its files kept where
                // names clash, and the temp folder is then removed.
                if (!Directory.Exists(UncompressTo))
                {
                    Directory.Move(sTempPath, UncompressTo);
                }
                else 
                {
                    DirectoryCopy(sTempPath, UncompressTo);
                    Directory.Delete(sTempPath,true);
                }
                // The marker is created empty after the files are in place, unless the archive
                // already contained one.
                if (!File.Exists(path))
                {
                    FileStream fs = File.Create(path);
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                LogHelper.LogError(err.Message);
            }
            return false;
        }
        /// <summary>
        /// Recursively copies files and subfolders, skipping any file already present at the
        /// destination. An error is logged and stops the copy at that point.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(sourceDirName);
                if (!dir.Exists)
                    return;
                DirectoryInfo[] dirs = dir.GetDirectories();
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }
                foreach (FileInfo file in dir.GetFiles())
                {
                    string temppath = Path.Combine(destDirName, file.Name);
                    if (!File.Exists(temppath)) file.CopyTo(temppath, false);
                }
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath);
                }

            }
            catch (Exception err)
            {
                LogHelper.LogError(err.Message);
            }
        }
        /// <summary>
        /// Removes at most one trailing character, and only if it is a slash, backslash, ?, *, a
        /// double quote, |, &lt; or &gt;. A path ending in two backslashes keeps one.
        /// </summary>
        private string FixPath(string orgPath)
        {
            if (orgPath.Length < 1)
            {
                return orgPath;
            }
            char lastChar = orgPath[orgPath.Length - 1];
            if (lastChar == '\\' || lastChar == '/' || lastChar == '?' || lastChar == '*' || lastChar == '"' || lastChar == '|' || lastChar == '<' || lastChar == '>')
            {
                return orgPath.Substring(0, orgPath.Length - 1);
            }
            return orgPath;
        }
        /// <summary>
        /// Builds the type's folder under the system temp path and creates it if missing, so every
        /// caller can write there directly.
        /// </summary>
        private string GetTempPath(EmojiType eType)
        {
            string tempPath = Path.Combine(Path.GetTempPath(), vPath[(int)eType]);
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            return tempPath;
        }
        /// <summary>
        /// Runs once on a pool thread after a 5 second delay. A folder is pruned only when it holds
        /// at least 300 (Small) or 200 (Meme) files, and then only files last written 15 or more
        /// days ago are deleted. Big and BigV2 folders are left alone, and all errors are ignored.
        /// </summary>
        private void CleanLocalFileCache()
        {
            ThreadPool.QueueUserWorkItem((obj =>
            {
                try
                {
                    Thread.Sleep(5000);
                    // GetTempPath creates the folder, so this check passes whenever that call
                    // succeeds.
                    if (Directory.Exists(GetTempPath(EmojiType.Small)))
                    {
                        DirectoryInfo dir = new DirectoryInfo(GetTempPath(EmojiType.Small));
                        List<FileInfo> files = dir.GetFiles().ToList();
                        if (files.Count >= 300)
                        {
                            foreach (FileInfo file in files)
                            {
                                if ((DateTime.Now.Subtract(file.LastWriteTime).TotalDays) >= 15)
                                {
                                    try
                                    {
                                        file.Delete();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                    if (Directory.Exists(GetTempPath(EmojiType.Meme)))
                    {
                        DirectoryInfo dir = new DirectoryInfo(GetTempPath(EmojiType.Meme));
                        List<FileInfo> files = dir.GetFiles().ToList();
                        if (files.Count >= 200)
                        {
                            foreach (FileInfo file in files)
                            {
                                if ((DateTime.Now.Subtract(file.LastWriteTime).TotalDays) >= 15)
                                {
                                    try
                                    {
                                        file.Delete();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }));
        }
        /// <summary>
        /// Computes where the emoji for sUrl would live without creating anything: the type's
        /// subfolder under the temp path, plus the MD5 string of the URL from StringTools. An
        /// unknown type leaves path empty, so the result sits directly in the temp folder. Returns
        /// "" for an empty URL, an empty hash or any exception.
        /// </summary>
        public string GetEmojiCachePath(EmojiType eType, String sUrl)
        {
            try
            {
                if (String.IsNullOrEmpty(sUrl))
                {
                    return "";
                }
                string path = "";
                if (eType == EmojiType.Small)
                {
                    path = vPath[1];
                }
                else if (eType == EmojiType.Big)
                {
                    path = vPath[2];
                }
                else if (eType == EmojiType.Meme)
                {
                    path = vPath[3];
                }
                else if (eType == EmojiType.BigV2)
                {
                    path = vPath[4];
                }
                path = Path.Combine(Path.GetTempPath(), path);
                if (!String.IsNullOrEmpty(path))
                {
                    var md5 = StringTools.GetStringMD5(ref sUrl);
                    if (!String.IsNullOrEmpty(md5))
                    {
                        return Path.Combine(path, md5);
                    }
                }
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Static, so extractions from every thread share this one lock.
        /// </summary>
        private static object UncompressLock = new object();
    }
}
