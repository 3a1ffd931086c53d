/*
 * Wraps one downloader client, built from the current user's identity, the dev flag and the log
 * folder. Its task-id based start, query, pause and cancel calls are turned into a completion
 * result, background callbacks or async streams. Each monitoring path waits one second, queries
 * status, and maps the downloader's DownloadType onto DownloadCallbackInfo.Status. Combined
 * variants treat several tasks as one download by summing their sizes and speeds. Callers keep the
 * returned task ids to pause or cancel the downloads, or to monitor them later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenterix.GameServerProxy.Models;
using BelvaTra;
using SuperDownloadCaller;
using SuperDownloadCaller.Models;
using DownloaderLog = Zenterix.GameServerProxy.DownloaderLog;

namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// Every method goes through the single client created in the constructor, so the task ids it
    /// hands out are only meaningful to this same instance.
    /// </summary>
    internal class DownloadWrapper
    {
        /// <summary>
        /// Built once in the constructor and never replaced; all start, query, pause, cancel and
        /// record calls go through it.
        /// </summary>
        private readonly Main _downloadCaller;

        /// <summary>
        /// The first read of Instance runs the constructor, so FXService must already hold the user
        /// identity and log path at that moment.
        /// </summary>
        public static DownloadWrapper Instance => Lazy.Value;
        
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode runs the factory at most once, even if
        /// several threads read Instance for the first time together.
        /// </summary>
        private static readonly Lazy<DownloadWrapper> Lazy = new Lazy<DownloadWrapper>(() => new DownloadWrapper());

        /// <summary>
        /// Reads the environment flag, log path and user identity a single time; later changes in
        /// FXService do not reach the client built here.
        /// </summary>
        public DownloadWrapper()
        {
            var isDev = FXService.Instance.bDevEnv;
            // The date folder name is computed once from the local clock at construction, in
            // year_month_day form with underscores.
            var logPath = System.IO.Path.Combine(FXService.Instance.AppLogPath, DateTime.Now.ToString("yyyy_MM_dd"));
            var userId = FXService.Instance.UserId(false);
            // Copies each identity field from the FXService user id one-to-one into the model the
            // downloader expects.
            var zenterixUid = new ZenterixUserId
            {
                Uid = userId.lUid,
                Guid = userId.sGuid,
                ZenterixUa = userId.sZenteRixUA,
                Token = userId.sToken,
                TokenType = userId.iTokenType,
                QiMeiId = userId.sQIMEI,
                DeviceInfo = userId.sDeviceInfo
            };
            // A new DownloaderLog sink is handed to the client together with the settings gathered
            // above.
            _downloadCaller = new Main(isDev, logPath, zenterixUid, new DownloaderLog());
        }


        /// <summary>
        /// Starts a download and waits for it to finish: returns true only on Success, and false on
        /// Fail, Cancel, Pause or None. Exceptions from the client are not caught and reach the
        /// caller.
        /// </summary>
        public async ValueTask<bool> DownloadPlugin(string url, string savePath)
        {
            var taskId = await _downloadCaller.StartDownloadAsync(url, savePath, 0, null);
            // A status outside the handled ones matches no branch, so the loop just polls again a
            // second later.
            while (true)
            {
                //每秒更新一次状态
                await Task.Delay(TimeSpan.FromSeconds(1));
                // The one-second delay comes before the first query, so even an instantly finished
                // download takes at least a second to report.
                var info = await _downloadCaller.GetDownloadInfoAsync(taskId);
                //下载中
                //解压中
                if (info.DownloadType is DownloadType.Downloading or DownloadType.Start)
                {
                    continue;
                }
                //下载失败、取消或暂停
                if (info.DownloadType is DownloadType.Fail or DownloadType.Cancel or DownloadType.Pause or DownloadType.None)
                {
                    return false;
                }
                //下载成功
                if (info.DownloadType is DownloadType.Success)
                {
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the task id as soon as the download is started and reports progress through the
        /// callback from a background task. Returns -1, with one Failed callback, if starting
        /// throws.
        /// </summary>
        public async ValueTask<int> DownloadFile(DownloadItem item,Action<DownloadCallbackInfo> callback)
        {
            try
            {
                var taskId = await _downloadCaller.StartDownloadAsync(item.Url, item.SavePath, 0, null);
                // The monitoring task is not awaited. Callbacks therefore run on thread-pool
                // threads after this method has returned, and any error inside is turned into a
                // Failed callback by the inner catch.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        while (true)
                        {
                            //每秒更新一次状态
                            await Task.Delay(TimeSpan.FromSeconds(1));
                            var info = await _downloadCaller.GetDownloadInfoAsync(taskId);
                            //下载中
                            //解压中
                            if (info.DownloadType is DownloadType.Downloading or DownloadType.Start)
                            {
                                // Sent every second while the task is running, so the callback
                                // must be quick and must not block the polling loop.
                                callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Downloading,
                                    TotalSize = info.TotalLength,
                                    DownloadedSize = info.CompleteLength,
                                    Speed = info.Speed
                                });
                                continue;
                                
                            }
                            //下载失败，解压失败
                            if (info.DownloadType is DownloadType.Fail or DownloadType.None)
                            {
                                callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Failed
                                });
                                break;
                            }
                            //手动取消
                            if (info.DownloadType is DownloadType.Cancel)
                            {
                                callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Cancel
                                });
                                break;
                            }
                            //暂停下载
                            if (info.DownloadType is DownloadType.Pause)
                            {
                                // After a Paused report the loop ends, so later progress of the
                                // same task is not reported from here.
                                callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Paused,
                                    TotalSize = info.TotalLength,
                                    DownloadedSize = info.CompleteLength,
                                    Speed = 0
                                });
                                break;
                            }
                            //下载成功
                            if (info.DownloadType is DownloadType.Success)
                            {
                                callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Success,
                                    TotalSize = info.TotalLength,
                                    DownloadedSize = info.CompleteLength,
                                    Speed = info.Speed
                                });
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Only the message is logged; the stack trace is dropped.
                        LogHelper.LogError("DownloadFile Task error: " + e.Message);
                        callback?.Invoke(new DownloadCallbackInfo
                        {
                            DownloadStatus = DownloadCallbackInfo.Status.Failed
                        });
                    }
                });
                // Reached before any callback has fired, because the first status query waits one
                // second.
                return taskId;
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownloadFile error: " + e.Message);
                callback?.Invoke(new DownloadCallbackInfo
                {
                    DownloadStatus = DownloadCallbackInfo.Status.Failed
                });
                // -1 marks that no task was started, so there is nothing to pause or cancel.
                return -1;
            }
        }

        /// <summary>
        /// Starts each item in list order, then watches every task as one combined download. The
        /// callback receives summed sizes and speeds. A single callback with Cancel, Failed,
        /// Success or Paused ends the monitoring.
        /// </summary>
        public async ValueTask<List<int>> DownloadCombine(List<DownloadItem> items,Action<DownloadCallbackInfo> callback)
        {
            var taskIds = new List<int>();
            try
            {
                foreach (var item in items)
                {
                    // Unlike the other start calls in this class, this one passes a fifth
                    // argument, 3600.
                    var taskId = await _downloadCaller.StartDownloadAsync(item.Url, item.SavePath, 0, null, 3600);
                    taskIds.Add(taskId);
                }

                // Runs detached, as in DownloadFile; the list captured here is the same object
                // that is returned to the caller.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        while (true)
                        {
                            //每秒更新一次状态
                            await Task.Delay(TimeSpan.FromSeconds(1));
                            var infos = new List<DownloadInfo>();
                            // Tasks are queried one after another, so each round takes one second
                            // plus the total time of all queries.
                            foreach (var taskId in taskIds)
                            {
                                var info = await _downloadCaller.GetDownloadInfoAsync(taskId);
                                infos.Add(info);
                            }

                            // Checks run in priority order: any Cancel, then any Fail or None,
                            // then all Success, then any Pause, else Downloading. Example:
                            // [Success, Pause] gives Paused; [Cancel, Fail] gives Cancel.
                            var isPause = infos.Any(n => n.DownloadType is DownloadType.Pause);
                            if (infos.Any(n => n.DownloadType is DownloadType.Cancel))
                            {
                                callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Cancel
                                });
                                break;
                            }

                            if (infos.Any(n => n.DownloadType is DownloadType.Fail or DownloadType.None))
                            {
                                callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Failed
                                });
                                break;
                            }

                            // TrueForAll is true on an empty list, so an empty items list reports
                            // Success with all totals zero after the first second.
                            var isComplete = infos.TrueForAll(n => n.DownloadType is DownloadType.Success);
                            // Example: tasks of 100 and 300 bytes with 50 and 300 done give
                            // TotalSize 400 and DownloadedSize 350; speed is summed the same way.
                            var totalLength = infos.Sum(n => n.TotalLength);
                            var completeLength = infos.Sum(n => n.CompleteLength);
                            var speed = infos.Sum(n => n.Speed);
                            if (isComplete)
                            {
                                callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Success,
                                    TotalSize = totalLength,
                                    DownloadedSize = completeLength,
                                    Speed = speed
                                });
                                break;
                            }

                            // A single paused task stops monitoring for the whole group, even if
                            // the other tasks keep running.
                            if (isPause)
                            {
                                callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Paused,
                                    TotalSize = totalLength,
                                    DownloadedSize = completeLength,
                                    Speed = 0
                                });
                                break;
                            }

                            // Reached only while no task is cancelled, failed or paused and at
                            // least one task has not yet succeeded.
                            callback?.Invoke(new DownloadCallbackInfo
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Downloading,
                                    TotalSize = totalLength,
                                    DownloadedSize = completeLength,
                                    Speed = speed
                                }
                            );
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("DownloadCombine Task error: " + e.Message);
                        callback?.Invoke(new DownloadCallbackInfo
                        {
                            DownloadStatus = DownloadCallbackInfo.Status.Failed
                        });
                    }
                });
                // The background loop enumerates this same list each round; modifying it while the
                // loop runs makes the foreach throw, which is then reported as Failed.
                return taskIds;
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownloadCombine error: " + e.Message);
                // Cancels the tasks that did start before the failure. If cancelling throws, that
                // exception leaves this method and the Failed callback is not sent.
                await CancelDownload(taskIds);
                callback?.Invoke(new DownloadCallbackInfo
                {
                    DownloadStatus = DownloadCallbackInfo.Status.Failed
                });
                // Holds the ids that were started and then cancelled; it may be empty.
                return taskIds;
            }
        }

        /// <summary>
        /// Cancels one task after another; an exception stops the loop, and the remaining tasks are
        /// not cancelled.
        /// </summary>
        public async ValueTask CancelDownload(List<int> taskIds)
        {
            foreach (var taskId in taskIds)
            {
                await _downloadCaller.CancelDownloadAsync(taskId);
            }
        }

        public async ValueTask CancelDownload(int taskId)
        {
            await _downloadCaller.CancelDownloadAsync(taskId);
        }

        /// <summary>
        /// Pauses in order; as with cancelling, a throw leaves the later tasks untouched.
        /// </summary>
        public async ValueTask PauseDownload(List<int> taskIds)
        {
            foreach (var taskId in taskIds)
            {
                await _downloadCaller.PauseDownloadAsync(taskId);
            }
        }

        public async ValueTask PauseDownload(int taskId)
        {
            await _downloadCaller.PauseDownloadAsync(taskId);
        }


        /// <summary>
        /// Only starts the tasks, with no monitoring; pair it with GetCombineDownloadInfosAsync. On
        /// a start failure it cancels the tasks already started and returns null.
        /// </summary>
        public async ValueTask<List<int>> StartCombineDownload(List<DownloadItem> items)
        {
            var taskIds = new List<int>();
            try
            {
                foreach (var item in items)
                {
                    var taskId = await _downloadCaller.StartDownloadAsync(item.Url, item.SavePath, 0, null);
                    taskIds.Add(taskId);
                }
                return taskIds;
            }
            catch (Exception e)
            {
                LogHelper.LogError("StartCombineDownload error: " + e.Message);
                await CancelDownload(taskIds);
            }

            // Reached only through the catch block, after the started tasks have been cancelled.
            return null;
        }

        /// <summary>
        /// Async-stream form of the DownloadCombine monitoring, with the same priority and summing.
        /// Exceptions propagate to the consumer instead of becoming a Failed item.
        /// </summary>
        public async IAsyncEnumerable<DownloadCallbackInfo> GetCombineDownloadInfosAsync(List<int> taskIds)
        {
            while (true)
            {
                //每秒更新一次状态
                await Task.Delay(TimeSpan.FromSeconds(1));
                var infos = new List<DownloadInfo>();
                foreach (var taskId in taskIds)
                {
                    var info = await _downloadCaller.GetDownloadInfoAsync(taskId);
                    infos.Add(info);
                }

                var isPause = infos.Any(n => n.DownloadType is DownloadType.Pause);
                if (infos.Any(n => n.DownloadType is DownloadType.Cancel))
                {
                    yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Cancel
                    };
                    break;
                }

                if (infos.Any(n => n.DownloadType is DownloadType.Fail or DownloadType.None))
                {
                    yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Failed
                    };
                    break;
                }

                var isComplete = infos.TrueForAll(n => n.DownloadType is DownloadType.Success);
                var totalLength = infos.Sum(n => n.TotalLength);
                var completeLength = infos.Sum(n => n.CompleteLength);
                var speed = infos.Sum(n => n.Speed);
                if (isComplete)
                {
                    yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Success,
                        TotalSize = totalLength,
                        DownloadedSize = completeLength,
                        Speed = speed
                    };
                    break;
                }

                if (isPause)
                {
                    yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Paused,
                        TotalSize = totalLength,
                        DownloadedSize = completeLength,
                        Speed = 0
                    };
                    // Unlike DownloadCombine, Paused does not end the stream. It yields Paused
                    // once a second until the status changes or the consumer stops enumerating.
                    continue;
                }

                yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Downloading,
                        TotalSize = totalLength,
                        DownloadedSize = completeLength,
                        Speed = speed
                    }
                ;
            }
        }

        /// <summary>
        /// Only starts the task; GetDownloadInfoAsync can then stream its progress by the returned
        /// id.
        /// </summary>
        public async ValueTask<int> StartDownload(string url, string savePath)
        {
            return await _downloadCaller.StartDownloadAsync(url, savePath, 0, null);
        }

        /// <summary>
        /// Streams one task's status once a second with the same mapping as DownloadFile:
        /// Downloading or Start continue the stream, and any other handled status ends it after one
        /// item.
        /// </summary>
        public async IAsyncEnumerable<DownloadCallbackInfo> GetDownloadInfoAsync(int taskId)
        {
            while (true)
            {
                //每秒更新一次状态
                await Task.Delay(TimeSpan.FromSeconds(1));
                var info = await _downloadCaller.GetDownloadInfoAsync(taskId);
                //下载中
                //解压中
                if (info.DownloadType is DownloadType.Downloading or DownloadType.Start)
                {
                    // Start is reported as Downloading, carrying whatever sizes and speed the
                    // client currently gives.
                    yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Downloading,
                        TotalSize = info.TotalLength,
                        DownloadedSize = info.CompleteLength,
                        Speed = info.Speed
                    };
                    continue;
                }
                //下载失败
                if (info.DownloadType is DownloadType.Fail or DownloadType.None)
                {
                    yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Failed
                    };
                    break;
                }
                
                //手动取消
                if (info.DownloadType is DownloadType.Cancel)
                {
                    yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Cancel
                    };
                    break;
                }
                //下载暂停
                if (info.DownloadType is DownloadType.Pause)
                {
                    // Pause ends this stream, unlike the combined stream, so resumed progress
                    // needs a new enumeration.
                    yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Paused,
                        TotalSize = info.TotalLength,
                        DownloadedSize = info.CompleteLength,
                        Speed = 0
                    };
                    break;
                }
                //下载成功
                if (info.DownloadType is DownloadType.Success)
                {
                    yield return new DownloadCallbackInfo
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Success,
                        TotalSize = info.TotalLength,
                        DownloadedSize = info.CompleteLength,
                        Speed = info.Speed
                    };
                    break;
                }
            }
        }
        
        /// <summary>
        /// Records are keyed by URL rather than task id, so this works without knowing any task id.
        /// </summary>
        public async ValueTask DeleteDownloadRecord(string url)
        {
            await _downloadCaller.DeleteDownloadRecordAsync(url);
        }

        /// <summary>
        /// Forwards the client's answer for this URL unchanged.
        /// </summary>
        public async ValueTask<bool> HaveDownloadRecord(string url)
        {
            return await _downloadCaller.HaveDownloadRecordAsync(url);
        }
    }
}
