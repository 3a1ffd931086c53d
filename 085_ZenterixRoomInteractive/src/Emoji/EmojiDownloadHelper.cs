/*
 * Downloads emoji files over HTTP into folders under the system temp directory and tells waiting
 * callers the outcome. DownLoad checks a request, skips it if the result is already on disk or has
 * failed too often, and queues it; a background thread dequeues items and hands at most three at a
 * time to the thread pool. Each worker fetches the body, then _HandleDownloadFinish saves it
 * through a temporary file and, for big emojis, extracts the zip. The worker then updates the
 * failure count and runs every callback registered for that file name. _lockObj guards the wait
 * queue, the in-flight counter and both dictionaries, which all workers share.
 */
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;

namespace Zenterix.RoomInteractive.Emoji
{
    /// <summary>
    /// Singleton: the private constructor runs once, on the first read of Instance, and starts the
    /// cache cleanup and the dispatcher thread.
    /// </summary>
    public class EmojiDownloadHelper
    {
        /// <summary>
        /// Downloads handed to the thread pool and not yet finished; the dispatcher dequeues only
        /// while this is below 3, and it is changed only under _lockObj.
        /// </summary>
        private int iDownLoadindCount = 0;

        /// <summary>Defines the lazy.                                          </summary>
        private static readonly Lazy<EmojiDownloadHelper> lazy = new Lazy<EmojiDownloadHelper>(() => new EmojiDownloadHelper());
        /// <summary>Gets the Instance.                                                    </summary>
        public static EmojiDownloadHelper Instance { get { return lazy.Value; } }

        /// <summary>Defines the _lockObj.                     </summary>
        private object _lockObj = new object();
        /// <summary>Defines the _vDictDownloadFinshCallBack.                                        </summary>
        private Dictionary<string, List<CallBackClass>> _vDictDownloadFinshCallBack = new Dictionary<string, List<CallBackClass>>();
        /// <summary>Defines the _vDownloadFailedTime.                                        </summary>
        private Dictionary<string, int> _vDownloadFailedTime = new Dictionary<string, int>();

        /// <summary>Defines the TryDownloadTime.   </summary>
        private int TryDownloadTime = 3;

        /// <summary>Defines the BigEmojiCfgFileName.                  </summary>
        private string kBigEmojiCfgFileName = "cfg";

        /// <summary>The Init.        </summary>
        private EmojiDownloadHelper()
        {
            // The cleanup is queued on the thread pool and waits before it starts, so construction
            // is not blocked by disk scanning.
            CleanLocalFileCache();
            // Passes the relative folder names at indices 1 and 2 of vPath to the converter
            // classes.
            EmojiConverter.SetSmallEmojiStorgePath(EmojiDownloadHelper.vPath[1]);
            LocalPathToImageConvertForDynamicEmoji.SetBigEmojiStorgePath(EmojiDownloadHelper.vPath[2]);

            // The dispatcher is a background thread, so it does not keep the process alive at
            // exit.
            Thread t = new Thread(() =>
            {
                HandleDownloadWaitingList();
            });
            t.IsBackground = true;
            t.Start();
        }

        // 处理下载队列 等待下载的项目
        private List<DownLoadInfo> vWaitDownload = new List<DownLoadInfo>();
        /// <summary>
        /// Polls the queue in first-in, first-out order, waiting 50 ms whenever nothing can be
        /// started.
        /// </summary>
        void HandleDownloadWaitingList()
        {
            // 不断检查下载队列 开始下载
            try
            {
                while (true)
                {
                    DownLoadInfo WaitToDownload = null;
                    lock (_lockObj)
                    {
                        // The count test and the dequeue run under the same lock that DownLoad
                        // uses to add items. With 3 downloads in flight, items stay queued even
                        // though the queue is not empty.
                        if (vWaitDownload.Count > 0 && iDownLoadindCount < 3)
                        {
                            WaitToDownload = vWaitDownload.First();
                            vWaitDownload.Remove(WaitToDownload);
                        }
                    }

                    if (WaitToDownload != null)
                    {
                        // AsyncDownLoad increments the counter before it returns, and only this
                        // thread increments it, so the next pass already sees the new count and
                        // the cap of 3 holds.
                        AsyncDownLoad(WaitToDownload);
                    }
                    else
                    {
                        Thread.Sleep(50);
                    }
                }
            }
            catch { }
        }

        /// <summary>Defines the _callbackLock.          </summary>
        private object _callbackLock = new object();
        /// <summary>The AsyncDownLoad.                                      </summary>
        /// <param name="info">The info<see cref="DownLoadInfo"/>.</param>
        private void AsyncDownLoad(DownLoadInfo info)
        {
            try
            {
                lock (_lockObj)
                {
                    // The increment comes before queuing, so the count also covers the time the
                    // item waits for a pool thread.
                    iDownLoadindCount++;
                }
                ThreadPool.QueueUserWorkItem((obj) =>
                {
                    bool bSuccess = false;
                    // Log prefix; on an exception its message is appended.
                    string strLogContext = "EmojiView DownloadHelper Download Failed ";

                    MemoryStream ms = new MemoryStream();
                    byte[] body = null;

                    Stream responseStream = null;
                    try
                    {
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(info.sUrl);
                        // The request times out after 3000 ms.
                        request.Timeout = 3000;

                        // For error statuses HttpWebRequest throws a WebException, which lands in
                        // the catch below with bSuccess still false.
                        HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                        if (response != null)
                        {
                            long contentLength = response.ContentLength;
                            int responseCode = (int)response.StatusCode;

                            // A zero length is treated as failure even when the status is 2xx; a
                            // missing length (-1) is read to the end.
                            if (contentLength != 0 && responseCode / 100 == 2)
                            {
                                responseStream = response.GetResponseStream();
                                if (responseStream != null)
                                {
                                    // Reads in 8 KB chunks until Read returns 0, then takes the
                                    // whole body from the MemoryStream.
                                    byte[] buffer = new byte[8192];
                                    int size = responseStream.Read(buffer, 0, buffer.Length);
                                    while (size > 0)
                                    {
                                        ms.Write(buffer, 0, size);
                                        size = responseStream.Read(buffer, 0, buffer.Length);
                                    }

                                    responseStream.Close();

                                    // body is set only after a complete read; on every other path
                                    // it stays null.
                                    body = ms.ToArray();

                                    bSuccess = true;
                                }
                            }
                            response.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        strLogContext += e.Message.ToString();
                        try
                        {
                            if (responseStream != null)
                            {
                                responseStream.Close();
                            }
                        }
                        catch { }

                        // A thrown failure is logged here and again below, because bSuccess stays
                        // false.
                        Logging.Impl.Error(strLogContext);
                    }

                    // Called on every outcome, with a null body on failure, so waiting callbacks
                    // always hear back and the failure count is updated.
                    _HandleDownloadFinish(bSuccess, info.sFileName, body, info.objCallback, info.eType);
                    if (!bSuccess)
                    {
                        Logging.Impl.Error(strLogContext);
                    }
                    // The slot is released last, so it stays taken while the file is written,
                    // extracted and the callbacks run.
                    lock (_lockObj)
                    {
                        iDownLoadindCount--;
                    }
                });
            }
            catch { }
        }

        /// <summary>The DownLoad.                                                                    </summary>
        /// <param name="eType">The eType<see cref="EmojiType"/>.</param>
        /// <param name="sUrl">The sUrl<see cref="string"/>.</param>
        /// <param name="fileName">The fileName<see cref="string"/>.</param>
        /// <param name="CallBackParam">The CallBackParam<see cref="object"/>.</param>
        /// <param name="CallBackAction">The CallBackAction<see cref="Action{bool, object}"/>.</param>
        public void DownLoad(EmojiType eType, string sUrl, string fileName, object CallBackParam, Action<bool, object> CallBackAction)
        {
            // Every check and every registration runs under _lockObj, together with the dispatcher
            // and the finish handler.
            lock (_lockObj)
            {
                // An empty URL returns without registering anything, so no callback is ever
                // invoked for this call.
                if (sUrl.Length <= 0)
                {
                    return;
                }

                // Relative or malformed URLs are dropped the same way.
                if (!Uri.IsWellFormedUriString(sUrl, UriKind.Absolute))
                {
                    return;
                }

                // A download for this name is already pending and there is no callback to add.
                if (_vDictDownloadFinshCallBack.ContainsKey(fileName) && CallBackAction == null)
                {
                    return;
                }

                // After TryDownloadTime (3) failures the name is refused. Only a later success
                // clears the count, so no further request for that name is queued.
                if (_vDownloadFailedTime.ContainsKey(fileName) && _vDownloadFailedTime[fileName] >= TryDownloadTime)
                {
                    return;
                }


                // Already on disk: returns without invoking CallBackAction.
                if (CheckEmojiDirectoryExist(fileName, eType))
                {
                    return;
                }

                try
                {
                    // The first request for a name creates the entry and queues one download, and
                    // later requests only add callbacks. For example, two requests for "a.png"
                    // before it finishes give one queue entry and two callbacks.
                    if (!_vDictDownloadFinshCallBack.ContainsKey(fileName))
                    {
                        _vDictDownloadFinshCallBack.Add(fileName, new List<CallBackClass>());

                        if (CallBackAction != null)
                        {
                            _vDictDownloadFinshCallBack[fileName].Add(new CallBackClass
                            {
                                callBackAction = CallBackAction,
                                callBackParam = CallBackParam
                            });
                        }

                        DownLoadInfo downInfo = new DownLoadInfo();
                        downInfo.sFileName = fileName;
                        downInfo.sUrl = sUrl;
                        // Only the first caller's parameter is stored here; every callback gets
                        // its own parameter from its CallBackClass.
                        downInfo.objCallback = CallBackParam;
                        downInfo.eType = eType;
                        vWaitDownload.Add(downInfo);
                    }
                    else
                    {
                        if (CallBackAction != null)
                        {
                            _vDictDownloadFinshCallBack[fileName].Add(new CallBackClass
                            {
                                callBackAction = CallBackAction,
                                callBackParam = CallBackParam
                            });
                        }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>The CheckEmojiDirectoryExist.                                    </summary>
        /// <param name="fileName">The fileName<see cref="string"/>.</param>
        /// <param name="eType">The eType<see cref="EmojiType"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool CheckEmojiDirectoryExist(string fileName, EmojiType eType)
        {
            // A small emoji counts as present when its file exists. A big one needs a folder
            // holding the cfg file plus at least one other top-level file, so a folder with only
            // cfg returns false.
            var strPath = Path.Combine(GetTempPath(eType), fileName);
            if (eType == EmojiType.Small)
            {
                if (File.Exists(strPath))
                {
                    return true;
                }
            }
            else if (eType == EmojiType.Big)
            {
                if (Directory.Exists(strPath) && File.Exists(Path.Combine(strPath, kBigEmojiCfgFileName)) && Directory.GetFiles(strPath).Count() > 1)
                {
                    return true;
                }
            }
            // Any other EmojiType value is reported as not present.
            return false;
        }

        /// <summary>The _HandleDownloadFinish.                                         </summary>
        /// <param name="bSuccess">The bSuccess<see cref="bool"/>.</param>
        /// <param name="fileName">The fileName<see cref="string"/>.</param>
        /// <param name="bytes">The bytes<see cref="byte[]"/>.</param>
        /// <param name="callBackParam">The callBackParam<see cref="object"/>.</param>
        /// <param name="eType">The eType<see cref="EmojiType"/>.</param>
        private void _HandleDownloadFinish(bool bSuccess, string fileName, byte[] bytes, object callBackParam, EmojiType eType)
        {
            try
            {
                // An empty name returns before the failure count or the callbacks are touched.
                if (fileName.Length <= 0)
                {
                    return;
                }

                if (bSuccess)
                {
                    string CachePath = "";
                    if (eType == EmojiType.Small)
                    {
                        CachePath = Path.Combine(GetTempPath(eType), fileName);
                    }
                    else if (eType == EmojiType.Big)
                    {
                        // The archive name gets the current file time appended, so repeated
                        // downloads of one name use separate archive files. The extraction target
                        // is the plain fileName folder.
                        CachePath = Path.Combine(GetTempPath(eType), fileName + DateTime.Now.ToFileTime().ToString());
                    }

                    // Extraction runs only if the save succeeded, and both must succeed for
                    // bSuccess to stay true.
                    if (SaveCacheToLocalFile(CachePath, bytes) && UnCompressPackage(fileName, CachePath, eType))
                    {
                        bSuccess = true;
                    }
                    else
                    {
                        bSuccess = false;
                    }

                    // The big archive is deleted whether or not extraction worked. For small
                    // emojis the saved file is itself the cached result and is kept.
                    if (eType == EmojiType.Big)
                    {
                        try
                        {
                            if (File.Exists(CachePath))
                            {
                                File.Delete(CachePath);
                            }
                        }
                        catch { }
                    }
                }

                List<CallBackClass> vList = null;
                lock (_lockObj)
                {
                    try
                    {
                        // Each failure adds one; the third failure makes the count 3, and DownLoad
                        // then refuses the name.
                        if (!bSuccess)
                        {
                            if (!_vDownloadFailedTime.ContainsKey(fileName))
                            {
                                _vDownloadFailedTime.Add(fileName, 1);
                            }
                            else
                            {
                                _vDownloadFailedTime[fileName] = _vDownloadFailedTime[fileName] + 1;
                            }
                        }

                        if (bSuccess && _vDownloadFailedTime.ContainsKey(fileName))
                        {
                            _vDownloadFailedTime.Remove(fileName);
                        }

                        // Removing the entry lets a later DownLoad call for this name start a new
                        // download instead of only adding a callback.
                        if (_vDictDownloadFinshCallBack.ContainsKey(fileName))
                        {
                            vList = _vDictDownloadFinshCallBack[fileName];
                            _vDictDownloadFinshCallBack.Remove(fileName);
                        }
                    }
                    catch
                    {
                    }
                }

                if (vList != null)
                {
                    // Callbacks run outside _lockObj, so a callback may call DownLoad without
                    // blocking on that lock. _callbackLock keeps callbacks from different workers
                    // from running at once. An exception in one callback skips the rest and is
                    // logged by the outer catch.
                    lock (_callbackLock)
                    {
                        foreach (CallBackClass cb in vList)
                        {
                            cb.callBackAction(bSuccess, cb.callBackParam);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string strLogContext = "EmojiView DownloadHelper _HandleDownloadFinish error " + e.Message;
                Logging.Impl.Error(strLogContext);
            }
        }

        /// <summary>The SaveCacheToLocalFile.                                           </summary>
        /// <param name="CachePath">The CachePath<see cref="string"/>.</param>
        /// <param name="bytes">The bytes<see cref="byte[]"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool SaveCacheToLocalFile(string CachePath, byte[] bytes)
        {
            try
            {
                // Writes to a "_tmp" file and then moves it, so CachePath appears only once all
                // bytes are written, which is what the small-emoji existence check relies on.
                string tmpPath = CachePath + "_tmp";
                if (File.Exists(tmpPath))
                {
                    // Removes a leftover temporary file from an earlier attempt.
                    File.Delete(tmpPath);
                }
                FileStream sw = null;

                try
                {
                    sw = new FileStream(tmpPath, FileMode.Create);
                    sw.Write(bytes, 0, bytes.Length);

                    sw.Close();
                }
                catch (Exception)
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                    return false;
                }

                // File.Move throws when CachePath already exists, and the outer catch turns that
                // into false.
                File.Move(tmpPath, CachePath);

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>The UnCompressPackage.                                      </summary>
        /// <param name="fileName">The fileName<see cref="string"/>.</param>
        /// <param name="LocalPackage">The LocalPackage<see cref="string"/>.</param>
        /// <param name="eType">The eType<see cref="EmojiType"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool UnCompressPackage(string fileName, string LocalPackage, EmojiType eType)
        {
            // 小表情直接保存文件即可 无需解压
            if (eType == EmojiType.Small)
            {
                // A small emoji is a single saved file, so there is nothing to extract.
                return true;
            }

            // Extracts into the plain fileName folder, the one CheckEmojiDirectoryExist inspects.
            string UncompressTo = Path.Combine(GetTempPath(eType), fileName);

            // 大表情手动解压缩
            return UnCompressPackage(LocalPackage, UncompressTo);
        }

        /// <summary>The UnCompressPackage.                              </summary>
        /// <param name="PackageFrom">The PackageFrom<see cref="string"/>.</param>
        /// <param name="UncompressTo">The UncompressTo<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool UnCompressPackage(string PackageFrom, string UncompressTo)
        {
            try
            {
                // A target folder that already has the cfg file is treated as extracted.
                var cfgAbsPath = Path.Combine(UncompressTo, kBigEmojiCfgFileName);
                if (Directory.Exists(UncompressTo) && File.Exists(cfgAbsPath))
                {
                    // 已经解压过了
                    return true;
                }

                // 解压
                UncompressTo = FixPath(UncompressTo);
                // FixPath first trims a trailing separator, so "_tmp" goes onto the folder name:
                // "C:\x\" becomes "C:\x", then "C:\x_tmp".
                string tempUncompressTo = UncompressTo + "_tmp";
                if (Directory.Exists(tempUncompressTo))
                {
                    var di = new DirectoryInfo(tempUncompressTo);
                    // A stale temporary folder is removed recursively before extraction, because
                    // ExtractToDirectory fails when a file it would write already exists.
                    di.Delete(true);
                }

                // UncompressLock is static, so only one extraction runs at a time across all
                // workers.
                lock (UncompressLock)
                {
                    try
                    {
                        // Extraction errors end the method with false, so a bad archive is not
                        // moved into place or reported as a success.
                        System.IO.Compression.ZipFile.ExtractToDirectory(PackageFrom, tempUncompressTo);
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Error(ex.Message);
                        return false;
                    }
                }

                // A new target is created by renaming the temporary folder. An existing one is
                // merged: only missing files are copied, and the temporary folder is then deleted.
                if (!Directory.Exists(UncompressTo))
                {
                    Directory.Move(tempUncompressTo, UncompressTo);
                }
                else
                {
                    DirectoryCopy(tempUncompressTo, UncompressTo);
                    Directory.Delete(tempUncompressTo, true);
                }

                // The cfg marker is created if the archive lacked it, so the big-emoji existence
                // check can succeed.
                if (!File.Exists(cfgAbsPath))
                {
                    File.Create(cfgAbsPath);
                }

                return true;
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return false;
        }

        /// <param name="sourceDirName">The sourceDirName<see cref="string"/>.</param>
        /// <param name="destDirName">The destDirName<see cref="string"/>.</param>
        private static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            // Recursive merge that keeps files already at the destination. An exception is logged
            // and stops copying at that level.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(sourceDirName);
                if (!dir.Exists)
                {
                    return;
                }
                DirectoryInfo[] dirs = dir.GetDirectories();
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }
                foreach (FileInfo file in dir.GetFiles())
                {
                    string temppath = Path.Combine(destDirName, file.Name);
                    if (!File.Exists(temppath))
                    {
                        file.CopyTo(temppath, false);
                    }
                }
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>The FixPath.                                            </summary>
        /// <param name="orgPath">The orgPath<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private string FixPath(string orgPath)
        {
            // Removes at most one trailing character from the listed set, so "a//" becomes "a/".
            // An empty string is returned unchanged.
            if (orgPath.Length < 1)
            {
                return orgPath;
            }

            char cLast = orgPath[orgPath.Length - 1];
            if (cLast == '\\' || cLast == '/' || cLast == '?' || cLast == '*' ||
                cLast == '"' || cLast == '|' || cLast == '<' || cLast == '>')
            {
                return orgPath.Substring(0, orgPath.Length - 1);
            }
            return orgPath;
        }

        /// <summary>The GetTempPath.                                          </summary>
        /// <param name="eType">The eType<see cref="EmojiType"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private string GetTempPath(EmojiType eType)
        {
            // The folder under the system temp directory comes from vPath, indexed by the enum's
            // numeric value, and is created if it does not exist.
            string strPath = Path.Combine(Path.GetTempPath(), vPath[(int)eType]);
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
            return strPath;
        }

        /// <summary>Defines the vPath.                                 </summary>
        public static List<string> vPath = new List<string> {
            "zenterix_pc\\Cache\\ZenterixEmoji",
            "zenterix_pc\\Cache\\ZenterixEmoji\\SmallEmoji",
            "zenterix_pc\\Cache\\ZenterixEmoji\\BigEmojiNew"
        };

        /// <summary>Defines the UncompressLock.                         </summary>
        private static object UncompressLock = new object();

        /// <summary>
        /// Runs once per instance after a 5 s delay. It deletes small-emoji files last written 15
        /// or more days ago, but only when the folder holds at least 300 files.
        /// </summary>
        private void CleanLocalFileCache()
        {
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                try
                {
                    Thread.Sleep(5000);
                    if (!Directory.Exists(GetTempPath(EmojiType.Small)))
                        return;

                    DirectoryInfo root = new DirectoryInfo(GetTempPath(EmojiType.Small));

                    List<FileInfo> files = root.GetFiles().ToList();

                    // Example: with 299 files nothing is deleted, however old the files are.
                    if (files.Count < 300)
                    {
                        return;
                    }

                    foreach (var f in files)
                    {

                        // Only top-level files are examined, and a file that fails to delete is
                        // skipped.
                        if ((DateTime.Now.Subtract(f.LastWriteTime)).TotalDays >= 15)
                        {
                            try
                            {
                                f.Delete();
                            }
                            catch { }
                        }
                    }
                }
                catch { }
            });
        }
    }
}
