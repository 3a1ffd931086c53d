/*
 * Coordinates every file upload in the video manager and keeps the number of active uploads within
 * the configured limit. The manager holds two maps keyed by file path: one for the uploader
 * objects and one for the caller's delegate. The uploaders report back through this object's
 * callback methods, which forward each event to the matching delegate. A file counts against the
 * limit while its state is fusUploading or fusPreUpload. When a slot frees up, UploadAvailableFile
 * starts waiting files. Nearly all public work runs on thread-pool threads under one shared lock.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Net;
using QuaneRex;

namespace Zenterix.VideoManagerWindow.Model
{
    /// <summary>
    /// 上传组件，负责管理所有的文件上传
    /// </summary>
    internal class FileUploadManager : IFileUploaderUploadProgressCallback
    {
        /// <summary>
        /// Entry is added in UploadFile and removed on successful finish, successful delete, the
        /// -5005 init code, RemoveUploadTask or FreeAll; a null value is skipped by every loop.
        /// </summary>
        private Dictionary<string, FileUploader> vFileUploaderMap = new Dictionary<string, FileUploader>(); // 正在上传的列表(key为文件路径)
        /// <summary>
        /// Always written together with vFileUploaderMap for the same key, so the two maps normally
        /// hold the same set of paths.
        /// </summary>
        private Dictionary<string, IFileUploadDelegate> vFileUploadDelegateMap = new Dictionary<string, IFileUploadDelegate>(); // 上传文件的回调函数队列（当正在上传时，回调函数会一直保留在map里）
        /// <summary>
        /// Guards both maps; Monitor locks are reentrant, so helpers such as _GetUploadingTaskCount
        /// and UploadAvailableFile can take it again when called from code already holding it.
        /// </summary>
        private object _lockObj = new object();

        /// <summary>
        /// Sets a process-wide ServicePointManager value, so every HTTP connection made by the
        /// application afterwards gets the 50-per-host limit, not just the uploads.
        /// </summary>
        public FileUploadManager()
        {
            // 设置最大并发连接数
            System.Net.ServicePointManager.DefaultConnectionLimit = 50;
        }

        /// <summary>
        /// 释放所有正在上传的信息
        /// </summary>
        public void FreeAll()
        {
            // Runs asynchronously, so the maps may still be populated when FreeAll returns. Each
            // uploader is stopped before both maps are cleared, so later callbacks for these paths
            // find no delegate and are ignored.
            ThreadPool.QueueUserWorkItem(delegate 
                                         {
                                            lock (_lockObj)
                                            {
                                                foreach (KeyValuePair<string, FileUploader> item in vFileUploaderMap)
                                                {
                                                    if (item.Value == null)
                                                        continue;
                                                    item.Value.Stop();
                                                }

                                                vFileUploadDelegateMap.Clear();
                                                vFileUploaderMap.Clear();
                                            }
                                         }, null);
        }

        /// <summary>
        /// 取消文件上传
        /// </summary>
        /// <param name="sFilePath"></param>
        public void RemoveUploadTask(string sFilePath)
        {
            // Synchronous and does not call Stop, so a running uploader keeps working; its later
            // callbacks find no delegate and no longer change the maps.
            lock (_lockObj)
            {
                try
                {
                    if (vFileUploadDelegateMap.ContainsKey(sFilePath))
                        vFileUploadDelegateMap.Remove(sFilePath);
                    if (vFileUploaderMap.ContainsKey(sFilePath))
                        vFileUploaderMap.Remove(sFilePath);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// 上送文件
        /// </summary>
        /// <param name="sFilePath"></param>

        public void UploadFile(string sFilePath, IFileUploadDelegate iDelegate)
        {
            // The caller returns immediately and learns of the result only through iDelegate. A
            // duplicate path triggers OnUploadInit with -5003 and creates no uploader, so nothing
            // else happens.
            ThreadPool.QueueUserWorkItem(delegate
            {
                LogHelper.LogInfo("Start upload file: " + sFilePath);
                FileUploader fileUploader = null;
                bool bRealUpload = false;
                lock (_lockObj)
                {
                    //文件已经正在上传了
                    if (vFileUploaderMap.ContainsKey(sFilePath))
                    {
                        if (null != iDelegate)
                            iDelegate.OnUploadInit(-5003, "", "文件已经在上传了");
                        LogHelper.LogInfo("This file is already uploading: " + sFilePath);
                    }
                    else
                    {
                        fileUploader = new FileUploader(sFilePath, this);
                        vFileUploaderMap.Add(sFilePath, fileUploader);
                        // A null iDelegate is still stored, so the path is tracked and counts in
                        // IsHasUploadTask; the forwarding callbacks check for null before calling
                        // it.
                        vFileUploadDelegateMap.Add(sFilePath, iDelegate);
                    }

                    // Marking the file fusPreUpload while still inside the lock reserves the slot,
                    // so a concurrent UploadFile sees the higher count. Example: limit 3 and two
                    // active uploads gives 2 < 3, so this file starts; with three active it is
                    // only initialised.
                    if (null != fileUploader && _GetUploadingTaskCount() < VideoMgrSettings.Instance().iMaxUploadFileCount)
                    {
                        fileUploader.ChangeUploadState(FileUploader.FileUploadState.fusPreUpload);
                        bRealUpload = true;
                    }
                }

                // Starting happens outside the lock, so the uploader's own callbacks, which take
                // the same lock, can run without waiting on this thread.
                if (null != fileUploader)
                {
                    if (bRealUpload)
                        fileUploader.StartUpload();
                    else
                        fileUploader.DoInitUpload();
                }
                
            }, null);
           
        }

        /// <summary>
        /// 删除当前正在上传的文件
        /// </summary>
        /// <param name="sFilePath">需求删除的文件路径</param>
        /// <param name="actCallback">删除结果回调函数</param>
        public void DeleteUploadFile(string sFilePath, Action<bool, string> actCallback)
        {
            // Stop is called before DeleteUploadFile, and the entry is removed only when the
            // delete reports success; on failure the uploader stays in the map, already stopped.
            ThreadPool.QueueUserWorkItem(delegate
            {
                bool bIsSuccessful = false;
                string sDeleteResultMsg = "";
                lock (_lockObj)
                {
                    if (vFileUploaderMap.ContainsKey(sFilePath))
                    {
                        FileUploader fileUploader = vFileUploaderMap[sFilePath];
                        fileUploader.Stop(); // 上传前停服务器上传文件
                        bIsSuccessful = fileUploader.DeleteUploadFile(out sDeleteResultMsg);
                        if (bIsSuccessful)
                        {
                            vFileUploadDelegateMap.Remove(sFilePath);
                            vFileUploaderMap.Remove(sFilePath);
                        }
                    }
                }

                // The callback runs after the lock is released and receives false with an empty
                // message when the path was not tracked.
                actCallback?.Invoke(bIsSuccessful, sDeleteResultMsg);

                // Runs after the callback to hand any slot freed by the removal to a waiting file.
                UploadAvailableFile();
            }, null);
        }

        /// <summary>
        /// Counts tracked paths, including waiting, stopped and failed ones, not just files being
        /// transferred.
        /// </summary>
        public bool IsHasUploadTask()
        {
            int iTaskCount = 0;
            lock (_lockObj)
            {
                iTaskCount = vFileUploadDelegateMap.Count;
            }

            return (iTaskCount > 0);
        }

        /// <summary>
        /// 停止文件上传
        /// </summary>
        /// <param name="sFilePath"></param>

        public void StopUploadFile(string sFilePath)
        {
            // After stopping the named file, it refills slots from the waiting files; an unknown
            // path only triggers that refill.
            ThreadPool.QueueUserWorkItem(delegate
            {
                lock (_lockObj)
                {
                    if (vFileUploaderMap.ContainsKey(sFilePath))
                        vFileUploaderMap[sFilePath].Stop();
                    UploadAvailableFile();
                }
            }, null);
        }

        /// <summary>
        /// 继续上传某路
        /// </summary>
        /// <param name="sFilePath"></param>

        public void ContinueUploadFile(string sFilePath)
        {
            // Resumes an existing entry only. If no slot is free, the file is set to
            // fusWaitingForUpload so that UploadAvailableFile can pick it up later, and
            // DoInitUpload is called instead of StartUpload.
            ThreadPool.QueueUserWorkItem(delegate
            {
                FileUploader fileUploader = null;
                bool bRealUpload = false;
                lock (_lockObj)
                {
                    if (vFileUploaderMap.ContainsKey(sFilePath))
                    {
                        fileUploader = vFileUploaderMap[sFilePath];
                        if (null != fileUploader && _GetUploadingTaskCount() < VideoMgrSettings.Instance().iMaxUploadFileCount)
                        {
                            fileUploader.ChangeUploadState(FileUploader.FileUploadState.fusPreUpload);
                            bRealUpload = true;
                        }
                        else
                            fileUploader.ChangeUploadState(FileUploader.FileUploadState.fusWaitingForUpload);
                    }
                }

                if (null != fileUploader)
                {
                    if (bRealUpload)
                        fileUploader.StartUpload();
                    else
                        fileUploader.DoInitUpload();
                }
            }, null);
        }

        /// <summary>
        /// 暂停所有文件上传
        /// </summary>
        public void StopAll()
        {
            // Stops every uploader but keeps all entries and delegates, so StartAll can resume
            // them.
            ThreadPool.QueueUserWorkItem(delegate
            {
                lock (_lockObj)
                {
                    foreach (KeyValuePair<string, FileUploader> item in vFileUploaderMap)
                    {
                        if (item.Value == null)
                            continue;

                        item.Value.Stop();
                    }
                }
            }, null);
        }

        /// <summary>
        /// 从暂停状态中恢复
        /// </summary>
        public void StartAll()
        {
            // Every paused entry is set to waiting, and only the first free-slot count of them, in
            // map enumeration order, is queued to start. The rest stay waiting for
            // UploadAvailableFile. Example: limit 3 with one active upload and four paused files
            // marks all four waiting and starts two.
            ThreadPool.QueueUserWorkItem(delegate
            {
                List<FileUploader> needStartFileUploaderList = new List<FileUploader>();
                lock (_lockObj)
                {
                    int iAvailableCount = VideoMgrSettings.Instance().iMaxUploadFileCount - _GetUploadingTaskCount();
                    foreach (KeyValuePair<string, FileUploader> item in vFileUploaderMap)
                    {
                        if (item.Value == null)
                            continue;

                        FileUploader.FileUploadState eState = item.Value.GetUploadState();
                        if (eState == FileUploader.FileUploadState.fusUploading || eState == FileUploader.FileUploadState.fusPreUpload)
                            continue;
                        if (eState != FileUploader.FileUploadState.fusWaitingForUpload)
                            item.Value.ChangeUploadState(FileUploader.FileUploadState.fusWaitingForUpload);
                        if (iAvailableCount > 0)
                        {
                            needStartFileUploaderList.Add(item.Value);
                            iAvailableCount--;
                        }
                    }
                }

                foreach (FileUploader item in needStartFileUploaderList)
                {
                    // Since C# 5 the foreach variable is fresh on each iteration, so each queued
                    // delegate starts its own uploader rather than the last one in the list.
                    ThreadPool.QueueUserWorkItem(delegate { item.StartUpload(); }, null);
                }
            }, null);
        }

        /// <summary>
        /// Walks the whole map on each call, so its cost grows with the number of tracked files;
        /// states other than uploading and pre-upload do not count.
        /// </summary>
        private int _GetUploadingTaskCount()
        {
            lock (_lockObj)
            {
                int iTaskCount = 0;
                foreach (KeyValuePair<string, FileUploader> item in vFileUploaderMap)
                {
                    if (item.Value == null)
                        continue;
                    FileUploader.FileUploadState eState = item.Value.GetUploadState();
                    if (eState == FileUploader.FileUploadState.fusUploading || eState == FileUploader.FileUploadState.fusPreUpload)
                        iTaskCount++;
                }

                return iTaskCount;
            }
        }

        /// <summary>
        /// Promotes waiting files to fusPreUpload inside the lock and starts each on its own
        /// thread-pool item. The loop stops once the free count reaches zero. Only
        /// fusWaitingForUpload entries are chosen, so failed or stopped files are never restarted
        /// here.
        /// </summary>
        public void UploadAvailableFile()
        {
            lock (_lockObj)
            {
                int iAvailableUploadCount = VideoMgrSettings.Instance().iMaxUploadFileCount - _GetUploadingTaskCount();
                if (iAvailableUploadCount <= 0)
                    return;

                foreach (KeyValuePair<string, FileUploader> item in vFileUploaderMap)
                {
                    if (iAvailableUploadCount <= 0)
                        return;
                    FileUploader fileUploader = item.Value;
                    if (item.Value == null || fileUploader.GetUploadState() != FileUploader.FileUploadState.fusWaitingForUpload)
                        continue;
                    // The state changes before the start is queued, so the next call to
                    // _GetUploadingTaskCount already counts this file even if StartUpload has not
                    // begun.
                    fileUploader.ChangeUploadState(FileUploader.FileUploadState.fusPreUpload);
                    ThreadPool.QueueUserWorkItem(delegate { fileUploader.StartUpload(); }, null);
                    iAvailableUploadCount--;
                }
            }
        }

        #region IFileUploadUploadProgressCallback
        /// <summary>
        /// 文件上传前接口开始初始化调用
        /// </summary>
        public void OnBeforeUploadInit(string sFilePath)
        {
            // Like the other forwarding callbacks, this calls the delegate while the lock is held,
            // so delegate code delays every other manager operation until it returns.
            lock (_lockObj)
            {
                if (vFileUploadDelegateMap.ContainsKey(sFilePath))
                {
                    IFileUploadDelegate iDelegate = vFileUploadDelegateMap[sFilePath];
                    if (iDelegate != null)
                        iDelegate.OnBeforeInitUpload();
                }
            }
        }

        /// <summary>
        /// 文件上传接口调用结果
        /// </summary>
        /// <param name="iCode">返回码( Result Code) 参见下面的定义，如果响应成功返回 0 ；</param>
        /// <param name="sVid">资源 ID；</param>
        /// <param name="sErrorMsg">上传失败后——提供给开发人员的错误信息；</param>
        public void OnUploadInit(string sFilePath, int iCode, string sVid, string sErrorMsg)
        {
            // The delegate is told first, then the entry is removed for code -5005, and then slots
            // are refilled. The refill runs after every init result, not only after failures.
            lock (_lockObj)
            {
                if (vFileUploadDelegateMap.ContainsKey(sFilePath))
                {
                    IFileUploadDelegate iDelegate = vFileUploadDelegateMap[sFilePath];
                    if (iDelegate != null)
                        iDelegate.OnUploadInit(iCode, sVid, sErrorMsg);
                }

                // 如果是重复文件则直接清除之
                if (iCode == -5005)
                {
                    vFileUploadDelegateMap.Remove(sFilePath);
                    vFileUploaderMap.Remove(sFilePath);
                }

               
                UploadAvailableFile();
            }
            
            
        }

        /// <summary>
        /// 文件上传后接口开始初始化调用
        /// </summary>
        public void OnAfterUploadInit(string sFilePath)
        {
            lock (_lockObj)
            {
                if (vFileUploadDelegateMap.ContainsKey(sFilePath))
                {
                    IFileUploadDelegate iDelegate = vFileUploadDelegateMap[sFilePath];
                    if (iDelegate != null)
                        iDelegate.OnAfterInitUpload();
                }
            }
        }

        /// <summary>
        /// 回调文件上传进度。
        /// </summary>
        /// <param name="iProgressValue">当前已完成量，0~100</param>
        /// <param name="iSpeed">当前上传速度，Kb/s</param>
        public void OnUploadProgress(string sFilePath, int iProgressValue, int iSpeed)
        {
            lock (_lockObj)
            {
                if (vFileUploadDelegateMap.ContainsKey(sFilePath))
                {
                    IFileUploadDelegate iDelegate = vFileUploadDelegateMap[sFilePath];
                    if (iDelegate != null)
                        iDelegate.OnProgress(iProgressValue, iSpeed);
                }
            }
        }

        /// <summary>
        /// 文件上传完成
        /// </summary>
        /// <param name="bIsSucessed">是否成功</param>
        /// <param name="sErrMsg">失败原因</param>
        public void OnUploadFinish(string sFilePath, bool bIsSucessed, string sErrMsg)
        {
            // On success both entries are dropped. On failure the uploader is kept in the map and
            // marked fusFailed, which no longer counts as active and is never chosen by
            // UploadAvailableFile. Exceptions from the delegate or the map updates are swallowed,
            // so the refill below still runs.
            lock (_lockObj)
            {
                try
                {
                    if (vFileUploadDelegateMap.ContainsKey(sFilePath))
                    {
                        // A null delegate is skipped by the null-conditional call, but its entry
                        // is still removed or marked failed below.
                        vFileUploadDelegateMap[sFilePath]?.OnFinish(bIsSucessed, sErrMsg);

                         
                        if (bIsSucessed)
                        {
                            vFileUploadDelegateMap.Remove(sFilePath);
                            vFileUploaderMap.Remove(sFilePath);
                        }
                        else
                        {
                            if (vFileUploaderMap.ContainsKey(sFilePath))
                            {
                                FileUploader fileUploader = vFileUploaderMap[sFilePath];
                                if (fileUploader != null)
                                {
                                    fileUploader.ChangeUploadState(FileUploader.FileUploadState.fusFailed);
                                }
                            }
                        }
                    }
                }
                catch
                { }

                UploadAvailableFile();
            }
        }
        #endregion
    }
}
