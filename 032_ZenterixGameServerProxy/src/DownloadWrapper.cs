/*
 * Wraps one download engine instance and lets callers start downloads by URL and follow them by
 * the integer task id the engine returns. Every way of following a download works the same way:
 * wait a fixed interval, ask the engine for the task's status, and stop on a final status. Results
 * come back in one of three forms: an awaited bool, a callback fired from a background task, or an
 * async stream the caller pulls. The combine variants track several task ids as one group and
 * report summed sizes and speeds. Pausing and cancelling go through the same engine by task id,
 * and the trackers then report those statuses as final.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Zenterix.GameServerProxy.Models;
using BelvaTra;
using SuperDownloadCaller;
using SuperDownloadCaller.Models;

namespace Zenterix.GameServerProxy
{
    public class DownloadWrapper
    {
        /// <summary>
        /// Lazy&lt;T&gt; with its default mode runs the constructor at most once, on first read of
        /// Instance; the constructor is still public, so code that calls it directly gets a
        /// separate engine with its own task ids.
        /// </summary>
        private static readonly Lazy<DownloadWrapper> Lazy =
            new Lazy<DownloadWrapper>(() => new DownloadWrapper());

        public static DownloadWrapper Instance => Lazy.Value;

        /// <summary>
        /// The single engine that every method here talks to; task ids returned by one instance
        /// mean nothing to another.
        /// </summary>
        private readonly Main _downloadCaller;

        public DownloadWrapper()
        {
            var isDev = FXService.Instance.bDevEnv;
            // Logs go to a per-day folder under the app log path, named from the local date in
            // year_month_day order.
            var log = Path.Combine(FXService.Instance.AppLogPath, DateTime.Now.ToString("yyyy_MM_dd"));
            // The user identity is read once here, and its fields are copied into the object
            // handed to the engine at construction.
            var tmpUid = FXService.Instance.UserId(false);
            var id = new ZenterixUserId()
            {
                Uid = tmpUid.lUid,
                Guid = tmpUid.sGuid,
                ZenterixUa = tmpUid.sZenteRixUA,
                Token = tmpUid.sToken,
                TokenType = tmpUid.iTokenType,
                QiMeiId = tmpUid.sQIMEI,
                DeviceInfo = tmpUid.sDeviceInfo
            };
            _downloadCaller = new Main(isDev, log, id, new DownloaderLog());
        }

        /// <summary>
        /// Awaits one download to its end and reduces the outcome to a bool; only Success yields
        /// true, so a paused or cancelled task reads the same as a failed one.
        /// </summary>
        public async ValueTask<bool> DownloadPlugin(string url, string savePath)
        {
            int taskid;
            // Unlike DownloadFile, a throw from starting or polling is not caught here and reaches
            // the awaiting caller.
            taskid = await _downloadCaller.StartDownloadAsync(url, savePath, 0,
                    infoTag: null, -1);
            // The loop has no time limit or cancellation token; it ends only when a polled status
            // maps to a return, and a status matching no case just leads to another poll.
            while (true)
            {
                await Task.Delay(TimeSpan.FromSeconds(1));
                var info = await _downloadCaller.GetDownloadInfoAsync(taskid);
                switch (info.DownloadType)
                {
                    case DownloadType.Downloading:
                    // Start is treated as still in progress, so the loop waits for a later
                    // Success rather than returning here.
                    case DownloadType.Start:
                        continue;

                    case DownloadType.Fail:
                    case DownloadType.Cancel:
                    case DownloadType.None:
                    case DownloadType.Pause:
                        return false;

                    case DownloadType.Success:
                        return true;
                }
            }
        }

        /// <summary>
        /// Same as DownloadPlugin but polls every 1.5 seconds and reports whole-number progress
        /// percentages between polls.
        /// </summary>
        public async ValueTask<bool> DownloadPluginWithProgressCallback(string url, string savePath,
            System.Action<int> callback)
        {
            int taskid;
            taskid = await _downloadCaller
                .StartDownloadAsync(url, savePath, 0, infoTag: null, -1);
            while (true)
            {
                await Task.Delay(TimeSpan.FromSeconds(1.5));
                var info = await _downloadCaller.GetDownloadInfoAsync(taskid);
                switch (info.DownloadType)
                {
                    case DownloadType.Downloading:
                    case DownloadType.Start:
                        // The size check skips reports while the total is not above zero, which
                        // keeps the division meaningful; e.g. 30 of 120 bytes gives 0.25 * 100 =
                        // 25, and 199 of 200 gives 99.5, which the int cast truncates to 99.
                        if (callback != null && info.TotalLength > 0)
                        {
                            callback((int) ((double) info.CompleteLength / info.TotalLength * 100d));
                        }

                        continue;

                    case DownloadType.Fail:
                    case DownloadType.Cancel:
                    case DownloadType.None:
                    case DownloadType.Pause:
                        return false;

                    // No callback runs on Success, so the last value the caller saw may be below
                    // 100.
                    case DownloadType.Success:
                        return true;
                }
            }
        }


        /// <summary>
        /// Starts one download and returns its task id at once, while a background task reports
        /// status through the callback; if starting throws, the callback gets Failed and the return
        /// value is -1.
        /// </summary>
        public async ValueTask<int> DownloadFile(DownloadItem item,
            System.Action<DownloadCallbackInfo> callback)
        {
            try
            {
                var taskid = await _downloadCaller
                    .StartDownloadAsync(item.Url, item.SavePath, 0, infoTag: null,
                        -1);
                // The monitor is not awaited, so the callback runs on a thread-pool thread, and
                // this method returns before any status is seen.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        // Declared outside the loop so the values from the Success poll are still
                        // available after the break.
                        DownloadInfo info;
                        while (true)
                        {
                            await Task.Delay(TimeSpan.FromSeconds(1));
                            info = await _downloadCaller.GetDownloadInfoAsync(taskid);
                            // Downloading and Start both produce a progress callback on each
                            // one-second poll; every other status below ends the monitor after one
                            // final callback.
                            if (info.DownloadType == DownloadType.Downloading ||
                                info.DownloadType == DownloadType.Start)
                            {
                                callback?.Invoke(new DownloadCallbackInfo()
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Downloading,
                                    TotalSize = info.TotalLength,
                                    DownloadedSize = info.CompleteLength,
                                    Speed = info.Speed,
                                });
                                continue;
                            }

                            if (info.DownloadType == DownloadType.Fail ||
                                info.DownloadType == DownloadType.None)
                            {
                                callback?.Invoke(new DownloadCallbackInfo()
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Failed
                                });
                                return;
                            }

                            if (info.DownloadType == DownloadType.Cancel)
                            {
                                callback?.Invoke(new DownloadCallbackInfo()
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Cancel
                                });
                                return;
                            }

                            // Pause ends this monitor for good; if the same task later moves on,
                            // this callback hears nothing more about it.
                            if (info.DownloadType == DownloadType.Pause)
                            {
                                callback?.Invoke(new DownloadCallbackInfo()
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Paused,
                                    TotalSize = info.TotalLength,
                                    DownloadedSize = info.CompleteLength,
                                    Speed = 0
                                });
                                return;
                            }

                            // A status matching none of the checks above falls through to another
                            // poll.
                            if (info.DownloadType == DownloadType.Success)
                            {
                                break;
                            }
                        }

                        callback?.Invoke(new DownloadCallbackInfo()
                        {
                            DownloadStatus = DownloadCallbackInfo.Status.Success,
                            TotalSize = info.TotalLength,
                            DownloadedSize = info.CompleteLength,
                            Speed = info.Speed,
                        });
                    }
                    catch (Exception e)
                    {
                        // Any throw while polling, including one raised inside the caller's own
                        // callback, ends up here as a single Failed report.
                        LogHelper.LogError($"DownloadFile Task error: {e.Message}");
                        callback?.Invoke(new DownloadCallbackInfo()
                        {
                            DownloadStatus = DownloadCallbackInfo.Status.Failed
                        });
                    }
                });

                // The caller can pass this id to PauseDownload or CancelDownload, and the monitor
                // will then report Paused or Cancel.
                return taskid;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"DownloadFile error: {e.Message}");
                callback?.Invoke(new DownloadCallbackInfo()
                {
                    DownloadStatus = DownloadCallbackInfo.Status.Failed
                });
                return -1;
            }
        }

        /// <summary>
        /// Starts every item in list order, then one background task follows the whole group and
        /// reports it through the callback as a single download.
        /// </summary>
        public async ValueTask<List<int>> DownloadCombine(List<DownloadItem> items,
            System.Action<DownloadCallbackInfo> callback)
        {
            var taskIds = new List<int>();
            try
            {
                foreach (var item in items)
                {
                    // This start passes 3600 as its last argument, while every other start in this
                    // class passes -1.
                    var taskid = await _downloadCaller
                        .StartDownloadAsync(item.Url, item.SavePath, 0,
                            infoTag: null,
                            3600);
                    taskIds.Add(taskid);
                }

                // Every pass polls each task in turn, then picks one status for the group: Cancel
                // first, then Fail or None, then all Success, then any Pause, and otherwise
                // Downloading.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        while (true)
                        {
                            await Task.Delay(TimeSpan.FromSeconds(1));
                            var infos = new List<DownloadInfo>();
                            foreach (var taskId in taskIds)
                            {
                                var tmpinfo = await _downloadCaller.GetDownloadInfoAsync(taskId);
                                infos.Add(tmpinfo);
                            }

                            // Computed early but only used after the Success check, so a group
                            // where every task has succeeded never reports Paused.
                            var isPause = infos.Any(n => n.DownloadType == DownloadType.Pause);
                            if (infos.Any(n => n.DownloadType == DownloadType.Cancel))
                            {
                                callback?.Invoke(new DownloadCallbackInfo()
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Cancel
                                });
                                return;
                            }

                            // A single failed task ends the group report as Failed while the other
                            // tasks stay in the engine untouched; e.g. with one task Fail and
                            // another Cancel, the Cancel check above wins.
                            if (infos.Any(n => n.DownloadType == DownloadType.Fail ||
                                               n.DownloadType == DownloadType.None))
                            {
                                callback?.Invoke(new DownloadCallbackInfo()
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Failed
                                });
                                return;
                            }

                            // Success needs every item to report Success. An empty list
                            // passes TrueForAll, so an empty group reports Success on its first
                            // poll with all sums at zero.
                            var isDownloadSuccess = infos.TrueForAll(n => n.DownloadType == DownloadType.Success);
                            // Sizes and speeds are plain sums over the tasks; e.g. totals 100 and
                            // 300 with 50 and 300 done report 400 total and 350 downloaded.
                            var totalLength = infos.Sum(n => n.TotalLength);
                            var completeLength = infos.Sum(n => n.CompleteLength);
                            var speed = infos.Sum(n => n.Speed);

                            if (isDownloadSuccess)
                            {
                                callback?.Invoke(new DownloadCallbackInfo()
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Success,
                                    TotalSize = totalLength,
                                    DownloadedSize = completeLength,
                                    Speed = speed,
                                });
                                break;
                            }

                            // e.g. one task Paused and one Downloading: not all succeeded, so the
                            // group reports Paused with the summed sizes and speed 0, and
                            // monitoring stops.
                            if (isPause)
                            {
                                callback?.Invoke(new DownloadCallbackInfo()
                                {
                                    DownloadStatus = DownloadCallbackInfo.Status.Paused,
                                    TotalSize = totalLength,
                                    DownloadedSize = completeLength,
                                    Speed = 0
                                });
                                return;
                            }

                            callback?.Invoke(new DownloadCallbackInfo()
                            {
                                DownloadStatus = DownloadCallbackInfo.Status.Downloading,
                                TotalSize = totalLength,
                                DownloadedSize = completeLength,
                                Speed = speed,
                            });
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError($"DownloadCombine Task error: {e.Message}");
                        callback?.Invoke(new DownloadCallbackInfo()
                        {
                            DownloadStatus = DownloadCallbackInfo.Status.Failed
                        });
                    }
                });
                return taskIds;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"DownloadCombine error: {e.Message}");
                // The partially started group is cancelled before Failed is reported; if
                // cancelling throws here, the exception leaves this method before the callback
                // runs.
                await CancelDownload(taskIds);
                callback?.Invoke(new DownloadCallbackInfo()
                {
                    DownloadStatus = DownloadCallbackInfo.Status.Failed
                });
                // The returned list may be shorter than items, and every id in it has been sent a
                // cancel.
                return taskIds;
            }
        }

        /// <summary>
        /// Cancels one by one in list order; a throw on one id stops the rest from being cancelled.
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
        /// Pauses one by one in list order; a throw on one id leaves the remaining tasks running.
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
        /// Starts the same group as DownloadCombine but without a monitor, for use with
        /// GetCombineDownloadInfosAsync; on a failed start it cancels the tasks already started and
        /// returns null rather than a partial list.
        /// </summary>
        public async ValueTask<List<int>> StartCombineDownload(List<DownloadItem> items)
        {
            var taskIds = new List<int>();
            try
            {
                foreach (var item in items)
                {
                    var taskid = await _downloadCaller
                        .StartDownloadAsync(item.Url, item.SavePath, 0,
                            infoTag: null, -1);
                    taskIds.Add(taskid);
                }

                return taskIds;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"StartCombineDownload error: {e.Message}");
                await CancelDownload(taskIds);
            }

            return null;
        }

        /// <summary>
        /// Pull-based form of the DownloadCombine monitor with the same status order and sums.
        /// Polling happens only while the consumer iterates. Engine exceptions reach the consumer
        /// instead of becoming Failed. A null list, such as the one StartCombineDownload returns on
        /// failure, throws at the first poll.
        /// </summary>
        public async IAsyncEnumerable<DownloadCallbackInfo> GetCombineDownloadInfosAsync(List<int> taskIds)
        {
            while (true)
            {
                await Task.Delay(TimeSpan.FromSeconds(1));
                var infos = new List<DownloadInfo>();
                foreach (var taskId in taskIds)
                {
                    var tmpinfo = await _downloadCaller.GetDownloadInfoAsync(taskId);
                    infos.Add(tmpinfo);
                }

                var isPause = infos.Any(n => n.DownloadType == DownloadType.Pause);

                // Cancel and Failed items carry no sizes; the consumer should read totals only
                // from Downloading, Paused or Success items.
                if (infos.Any(n => n.DownloadType == DownloadType.Cancel))
                {
                    yield return new DownloadCallbackInfo()
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Cancel
                    };
                    yield break;
                }

                if (infos.Any(n => n.DownloadType == DownloadType.Fail ||
                                   n.DownloadType == DownloadType.None))
                {
                    yield return new DownloadCallbackInfo()
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Failed
                    };
                    yield break;
                }

                var isDownloadSuccess = infos.TrueForAll(n => n.DownloadType == DownloadType.Success);
                var totalLength = infos.Sum(n => n.TotalLength);
                var completeLength = infos.Sum(n => n.CompleteLength);
                var speed = infos.Sum(n => n.Speed);

                // With an empty id list, TrueForAll is true, so the stream yields Success with all
                // sums at zero on its first poll and then ends.
                if (isDownloadSuccess)
                {
                    yield return new DownloadCallbackInfo()
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Success,
                        TotalSize = totalLength,
                        DownloadedSize = completeLength,
                        Speed = speed,
                    };
                    yield break;
                }

                if (isPause)
                {
                    yield return new DownloadCallbackInfo()
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Paused,
                        TotalSize = totalLength,
                        DownloadedSize = completeLength,
                        Speed = 0,
                    };
                    yield break;
                }

                // The stream ends only after a Cancel, Failed, Success or Paused item, so a
                // consumer looping to the end always sees exactly one of these last.
                yield return new DownloadCallbackInfo()
                {
                    DownloadStatus = DownloadCallbackInfo.Status.Downloading,
                    TotalSize = totalLength,
                    DownloadedSize = completeLength,
                    Speed = speed,
                };
            }
        }

        /// <summary>
        /// Pairs with GetDownloadInfoAsync: start here, keep the id, then iterate the stream for
        /// status.
        /// </summary>
        public async ValueTask<int> StartDownload(string url, string savePath)
        {
            var taskId = await _downloadCaller
                .StartDownloadAsync(url, savePath, 0, infoTag: null, -1);
            return taskId;
        }

        /// <summary>
        /// Single-task stream with the same status mapping as DownloadFile's monitor; nothing is
        /// polled until the consumer starts iterating, and a status matching no check just leads to
        /// another poll.
        /// </summary>
        public async IAsyncEnumerable<DownloadCallbackInfo> GetDownloadInfoAsync(int taskId)
        {
            while (true)
            {
                await Task.Delay(TimeSpan.FromSeconds(1));

                var info = await _downloadCaller.GetDownloadInfoAsync(taskId);

                if (info.DownloadType == DownloadType.Downloading || info.DownloadType == DownloadType.Start)
                {
                    yield return new DownloadCallbackInfo()
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Downloading,
                        TotalSize = info.TotalLength,
                        DownloadedSize = info.CompleteLength,
                        Speed = info.Speed,
                    };
                    continue;
                }

                if (info.DownloadType == DownloadType.Fail || info.DownloadType == DownloadType.None)
                {
                    yield return new DownloadCallbackInfo()
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Failed
                    };
                    yield break;
                }

                if (info.DownloadType == DownloadType.Cancel)
                {
                    yield return new DownloadCallbackInfo()
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Cancel
                    };
                    yield break;
                }

                if (info.DownloadType == DownloadType.Success)
                {
                    yield return new DownloadCallbackInfo()
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Success,
                        TotalSize = info.TotalLength,
                        DownloadedSize = info.CompleteLength,
                        Speed = info.Speed,
                    };
                    yield break;
                }

                if (info.DownloadType == DownloadType.Pause)
                {
                    yield return new DownloadCallbackInfo()
                    {
                        DownloadStatus = DownloadCallbackInfo.Status.Paused,
                        TotalSize = info.TotalLength,
                        DownloadedSize = info.CompleteLength,
                        Speed = 0
                    };
                    yield break;
                }
            }
        }

        /// <summary>
        /// Records are keyed by URL rather than task id, so this acts on whatever the engine holds
        /// for that URL.
        /// </summary>
        public async ValueTask DeleteDownloadRecord(string url)
        {
            await _downloadCaller.DeleteDownloadRecordAsync(url);
        }

        /// <summary>
        /// Forwards the engine's URL-keyed record lookup and returns its answer unchanged.
        /// </summary>
        public async ValueTask<bool> HaveDownloadRecord(string url)
        {
            return await _downloadCaller.HaveDownloadRecordAsync(url);
        }
    }
}
