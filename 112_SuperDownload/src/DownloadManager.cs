/*
 * Tracks download tasks by two keys: task ID and URL. StartDownload skips a URL that is already
 * mapped, or creates an HttpDownloader with a new task ID and registers it in both maps; the
 * downloader's finish callback removes only the URL entry. Info, pause and cancel requests go
 * through the task-ID map, while record deletion and the in-progress listing go through the URL
 * map. Each map is guarded by locking the dictionary itself, and where both are held the URL map
 * is locked first and the task map second.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SuperDownload.Downloader;
using SuperDownload.Helpers;
using SuperDownload.IPC;
using SuperDownload.Logging;

namespace SuperDownload
{
    internal class DownloadManager
    {
        /// <summary>
        /// Task ID to its downloader, read by the info, pause and cancel calls; guarded by locking
        /// this dictionary.
        /// </summary>
        private readonly Dictionary<int, IDownloader> _downloaders = new Dictionary<int, IDownloader>();
        /// <summary>
        /// URL to task ID for downloads in progress; lets a repeated URL reuse its task, and is
        /// emptied by the finish callback or by record deletion.
        /// </summary>
        private readonly Dictionary<string, int> _downloadingUrls = new Dictionary<string, int>();

        /// <summary>
        /// Token source given by the creator and handed to every downloader this class starts.
        /// </summary>
        private readonly CancellationTokenSource _cts;

        private readonly object _lock = new object();
        /// <summary>
        /// Counter behind GetTaskId; only changed while holding _lock.
        /// </summary>
        private int _taskId;

        public DownloadManager(CancellationTokenSource cts)
        {
            _cts = cts;
        }

        public static DownloadManager Instance { get; set; }

        /// <summary>
        /// Increments under _lock so concurrent callers get distinct counter values, then keeps the
        /// result below one million: counter 1000001 yields 1, and 1000000 yields 0.
        /// </summary>
        private int GetTaskId()
        {
            int id;
            lock (_lock)
            {
                // 最大数字不超过100w
                _taskId += 1;
                id = _taskId % 1000000;
            }

            return id;
        }

        /// <summary>
        /// Throws ArgumentException when the URL or save path is null or empty. A URL that is
        /// already mapped returns its existing task ID without starting anything, so two requests
        /// for one URL share a task even if their save paths differ.
        /// </summary>
        public StartDownloadRsp StartDownload(StartDownloadReq req)
        {
            if (string.IsNullOrEmpty(req.Url) || string.IsNullOrEmpty(req.SavePath))
            {
                throw new ArgumentException("Invalid url or save path");
            }

            Logger.TryGet(LogLevel.Info, Program.LogTag)?.Log(
                $"StartDownload url: {req.Url}, {req.SavePath}, {req.MaxRunSeconds}");
            // Holding the URL lock across the lookup and the insert makes check-then-add atomic,
            // so two concurrent requests for one URL cannot both start a downloader.
            lock (_downloadingUrls) // 防止并发
            {
                if (_downloadingUrls.TryGetValue(req.Url, out var tid))
                {
                    Logger.TryGet(LogLevel.Info, Program.LogTag)
                        ?.Log($"StartDownload url: {req.Url}, is exited, task id: {tid}");
                    return new StartDownloadRsp
                    {
                        TaskId = tid
                    };
                }

                DownloadingRecord.CreateDownloadingDir();
                var taskId = GetTaskId();
                var downloader = new HttpDownloader(DownloadFinished, _cts, taskId, req.LimitRuleId, req.InfoTage);
                // The URL is mapped before Start so that a finish callback for it finds an entry
                // to remove.
                _downloadingUrls[req.Url] = taskId;
                downloader.Start(req.Url, req.SavePath, req.MaxRunSeconds);
                // Nested inside the URL lock, the same order DeleteDownloadRecord uses when it
                // cancels through TryCancelDownload.
                lock (_downloaders)
                {
                    _downloaders[taskId] = downloader;
                }

                Logger.TryGet(LogLevel.Info, Program.LogTag)
                    ?.Log($"StartDownload url: {req.Url}, new task id: {taskId}");
                return new StartDownloadRsp
                {
                    TaskId = taskId
                };
            }
        }

        /// <summary>
        /// An unknown task ID is logged and thrown as a plain Exception; otherwise the downloader's
        /// info is read under the task lock, with its type enum converted to int.
        /// </summary>
        public GetDownloadInfoRsp GetDownloadInfo(GetDownloadInfoReq req)
        {
            lock (_downloaders)
            {
                if (!_downloaders.TryGetValue(req.TaskId, out var downloader))
                {
                    Logger.TryGet(LogLevel.Error, Program.LogTag)
                        ?.Log($"GetDownloadInfo task id: {req.TaskId} not found");
                    throw new Exception("not found task id");
                }

                var info = downloader.GetInfo();
                return new GetDownloadInfoRsp
                {
                    DownloadType = (int) info.DownloadType,
                    TotalSize = info.TotalLength,
                    CompleteSize = info.CompleteLength,
                    SavePath = info.SavePath,
                    Speed = info.Speed,
                    InfoTag = info.InfoTag
                };
            }
        }

        /// <summary>
        /// Unlike TryCancelDownload, an unknown task ID is logged and thrown to the caller.
        /// </summary>
        public void CancelDownload(CancelDownloadReq req)
        {
            lock (_downloaders)
            {
                if (!_downloaders.TryGetValue(req.TaskId, out var downloader))
                {
                    Logger.TryGet(LogLevel.Error, Program.LogTag)
                        ?.Log($"CancelDownload task id: {req.TaskId} not found");
                    throw new Exception("not found task id");
                }

                downloader.Cancel();
            }
        }

        /// <summary>
        /// Logs and swallows every error, including an unknown ID, so DeleteDownloadRecord still
        /// drops the URL entry and the stored record when cancelling fails.
        /// </summary>
        private void TryCancelDownload(int taskId)
        {
            try
            {
                lock (_downloaders)
                {
                    if (!_downloaders.TryGetValue(taskId, out var downloader))
                    {
                        throw new Exception($"CancelDownload task id: {taskId} not found");
                    }

                    downloader.Cancel();
                }
            }
            catch (Exception e)
            {
                Logger.TryGet(LogLevel.Error, Program.LogTag)
                    ?.Log("TryCancelDownload Error: " + e.Message);
            }
        }

        public void PauseDownload(PauseDownloadReq req)
        {
            lock (_downloaders)
            {
                if (!_downloaders.TryGetValue(req.TaskId, out var downloader))
                {
                    Logger.TryGet(LogLevel.Error, Program.LogTag)
                        ?.Log($"PauseDownload task id: {req.TaskId} not found");

                    throw new Exception("not found task id");
                }

                downloader.Pause();
            }
        }

        /// <summary>
        /// Blank URLs are ignored with a warning. A URL with no running task still has its stored
        /// record removed; one with a task has it cancelled, its URL entry dropped and its record
        /// removed, all under the URL lock.
        /// </summary>
        public void DeleteDownloadRecord(DeleteDownloadRecordReq req)
        {
            if (string.IsNullOrWhiteSpace(req.Url))
            {
                Logger.TryGet(LogLevel.Warn, Program.LogTag)
                    ?.Log("DeleteDownloadRecord url IsNullOrWhiteSpace");
                return;
            }

            lock (_downloadingUrls)
            {
                if (!_downloadingUrls.ContainsKey(req.Url))
                {
                    Logger.TryGet(LogLevel.Warn, Program.LogTag)
                        ?.Log("DeleteDownloadRecord url: " + req.Url + " not found");
                    DownloadingRecord.RemoveDownloadRecord(req.Url);
                    return;
                }

                var taskId = _downloadingUrls[req.Url];
                TryCancelDownload(taskId);
                _downloadingUrls.Remove(req.Url);

                DownloadingRecord.RemoveDownloadRecord(req.Url);
            }
        }

        /// <summary>
        /// Callback handed to each HttpDownloader; removing the URL lets a later StartDownload for
        /// it create a new task.
        /// </summary>
        private void DownloadFinished(string url)
        {
            lock (_downloadingUrls)
            {
                _downloadingUrls.Remove(url);
            }
        }

        /// <summary>
        /// Consults DownloadingRecord only, not the in-memory maps, and takes no lock; a blank URL
        /// answers false without a lookup.
        /// </summary>
        public GetDownloadRecordRsp GetDownloadRecord(GetDownloadRecordReq req)
        {
            if (string.IsNullOrWhiteSpace(req.Url))
            {
                return new GetDownloadRecordRsp
                {
                    HaveRecord = false
                };
            }

            var ret = DownloadingRecord.HaveDownloadRecord(req.Url);
            return new GetDownloadRecordRsp
            {
                HaveRecord = ret
            };
        }

        public GetDownloadingInfosRsp GetDownloadingInfos()
        {
            lock (_downloadingUrls)
            {
                // Copied under the lock so the returned dictionary is a snapshot that later starts
                // and finishes cannot change.
                Dictionary<string, int> d = new Dictionary<string, int>(_downloadingUrls);
                return new GetDownloadingInfosRsp
                {
                    DownloadingInfos = d
                };
            }
        }

        /// <summary>
        /// True while any URL is in progress; finished or deleted URLs no longer count.
        /// </summary>
        public bool HaveTask()
        {
            lock (_downloadingUrls)
            {
                return _downloadingUrls.Count > 0;
            }
        }
    }
}
