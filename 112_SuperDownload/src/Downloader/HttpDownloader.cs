/*
 * Downloads one URL over HTTP into a temporary file and moves it to the save path once the body
 * ends. When a stored record and a partial temp file exist, it resumes through a Range request.
 * Start runs the work on a background task that enumerates DownloadFileAsync and copies each
 * yielded progress snapshot into a shared DownloadInfo, which GetInfo reads as a copy under the
 * same lock. Cancel, Pause, a run-time limit and an external token all stop the work through one
 * linked token, and the catch blocks tell them apart by which source was cancelled. Finished is
 * invoked with the URL when the task ends, whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using SuperDownload.Common;
using SuperDownload.Helpers;
using SuperDownload.Logging;
using SuperDownload.Models;
using SuperDownload.Report;

namespace SuperDownload.Downloader
{
    /// <summary>
    /// One instance drives one download, and its readonly cancellation sources are created once and
    /// never replaced.
    /// </summary>
    internal class HttpDownloader : IDownloader
    {
        /// <summary>
        /// Cancelled by Cancel and by the maxRunSeconds timer. The catch block checks this source
        /// first, so a timeout is reported as Cancel rather than Fail.
        /// </summary>
        private readonly CancellationTokenSource _cancelCts = new CancellationTokenSource();
        /// <summary>
        /// Supplied by the owner. When only this source fires, the run is reported as Fail.
        /// </summary>
        private readonly CancellationTokenSource _globalCts;
        /// <summary>
        /// Cancelled only by Pause. Unlike Cancel, it leaves the download record in place so a
        /// later run can resume from the temp file.
        /// </summary>
        private readonly CancellationTokenSource _pauseCts = new CancellationTokenSource();
        /// <summary>
        /// Shared progress state written by the background task and read by GetInfo. It is also the
        /// lock object guarding _url.
        /// </summary>
        private readonly DownloadInfo _downloadInfo = new DownloadInfo();
        public HttpDownloader(Action<string> finished, CancellationTokenSource globalCts, int taskId, int limitRuleId,
            string infoTag)
        {
            _globalCts = globalCts;
            Finished = finished;
            _taskId = taskId;
            _limitRuleId = limitRuleId;
            _downloadInfo.InfoTag = infoTag;
        }

        public Action<string> Finished { get; set; }

        /// <summary>
        /// 触发 Start 事件
        /// </summary>
        public void Start(string url, string savePath, long maxRunSeconds)
        {
            // The visible state is reset before the task starts, so GetInfo does not report the
            // lengths of an earlier run.
            lock (_downloadInfo)
            {
                _url = url;
                _downloadInfo.DownloadType = DownloadType.Start;
                _downloadInfo.TotalLength = 0;
                _downloadInfo.CompleteLength = 0;
            }

            Logger.TryGet(LogLevel.Info, "SuperDownload")
                ?.Log($"HttpDownloader Start: {url}, {savePath}, maxRunSeconds={maxRunSeconds}, RuleId = {_limitRuleId}");
            Metric.Instance?.DownloadReport(url, DownloaderType.HttpClient, ReportResult.Start, "",
                $"MaxRunSeconds: {maxRunSeconds}, taskId = {_taskId}");
            Task.Run(async () =>
            {
                try
                {
                    // This token fires when any of the three sources is cancelled, and it is
                    // disposed when the try block is left.
                    using var linkCts = CancellationTokenSource.CreateLinkedTokenSource(
                        _cancelCts.Token, _pauseCts.Token, _globalCts.Token);

                    // A value of -1 or lower means no time limit, while 0 requests cancellation at
                    // once.
                    if (maxRunSeconds > -1)
                    {
                        _cancelCts.CancelAfter(TimeSpan.FromSeconds(maxRunSeconds));
                    }

                    // Each snapshot overwrites the shared state field by field, and InfoTag keeps
                    // the value set in the constructor.
                    await foreach (var info in DownloadFileAsync(url, savePath, linkCts.Token))
                    {
                        lock (_downloadInfo)
                        {
                            _downloadInfo.DownloadType = info.DownloadType;
                            _downloadInfo.TotalLength = info.TotalLength;
                            _downloadInfo.CompleteLength = info.CompleteLength;
                            _downloadInfo.SavePath = info.SavePath;
                            _downloadInfo.Speed = info.Speed;
                        }
                    }

                    // On normal completion the record is no longer needed for resuming.
                    DownloadingRecord.RemoveDownloadRecord(url);
                    Metric.Instance?.DownloadReport(url, DownloaderType.HttpClient, ReportResult.Success, "",
                        $"taskId = {_taskId}");
                    Logger.TryGet(LogLevel.Info, "SuperDownload")
                        ?.Log($"HttpDownloader Success: {url}, {savePath}");
                }
                catch (OperationCanceledException e)
                {
                    // Pause and an external stop both report CancelByStop here, because only
                    // Cancel sets _isUserCancel.
                    Metric.Instance?.DownloadReport(url, DownloaderType.HttpClient,
                        _isUserCancel ? ReportResult.CancelByUser : ReportResult.CancelByStop, e.Message,
                        $"taskId = {_taskId}");
                    // The order of the checks matters: if both cancel and pause fired, the cancel
                    // branch wins.
                    if (_cancelCts.IsCancellationRequested)
                    {
                        Logger.TryGet(LogLevel.Warn, "SuperDownload")
                            ?.Log($"HttpDownloader Cancel: {url}, {savePath}, IsUserCancel = {_isUserCancel}");

                        lock (_downloadInfo)
                        {
                            _downloadInfo.DownloadType = _isUserCancel ? DownloadType.UserCancel : DownloadType.Cancel;
                            _downloadInfo.TotalLength = 0;
                            _downloadInfo.CompleteLength = 0;
                            _downloadInfo.SavePath = savePath;
                        }

                        // A timeout keeps the record so the temp file can be resumed, while a user
                        // cancel drops it.
                        if (_isUserCancel) DownloadingRecord.RemoveDownloadRecord(url);
                    }
                    else if (_pauseCts.IsCancellationRequested)
                    {
                        // When paused, the record and the temp file are both kept for a later
                        // resume.
                        Logger.TryGet(LogLevel.Info, "SuperDownload")
                            ?.Log($"HttpDownloader Pause: {url}, {savePath}");
                        lock (_downloadInfo)
                        {
                            _downloadInfo.DownloadType = DownloadType.Pause;
                            _downloadInfo.TotalLength = 0;
                            _downloadInfo.CompleteLength = 0;
                            _downloadInfo.SavePath = savePath;
                        }
                    }
                    else
                    {
                        // This branch runs when neither of this object's own sources was
                        // cancelled, such as when the external token fired, and the run ends as
                        // Fail.
                        Logger.TryGet(LogLevel.Warn, "SuperDownload")
                            ?.Log($"HttpDownloader OperationCanceledException: {url}, {savePath}, Error: {e.Message}");
                        lock (_downloadInfo)
                        {
                            _downloadInfo.DownloadType = DownloadType.Fail;
                            _downloadInfo.TotalLength = 0;
                            _downloadInfo.CompleteLength = 0;
                            _downloadInfo.SavePath = savePath;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any other error ends as Fail with the lengths cleared, including the
                    // exception thrown for an unexpected status code.
                    Logger.TryGet(LogLevel.Error, "SuperDownload")
                        ?.Log($"HttpDownloader Fail: {url}, {savePath}, {e.Message}");
                    Metric.Instance?.DownloadReport(url, DownloaderType.HttpClient, ReportResult.Fail, e.Message,
                        $"taskId = {_taskId}");
                    lock (_downloadInfo)
                    {
                        _downloadInfo.DownloadType = DownloadType.Fail;
                        _downloadInfo.TotalLength = 0;
                        _downloadInfo.CompleteLength = 0;
                        _downloadInfo.SavePath = savePath;
                    }
                }
                finally
                {
                    // This runs on every outcome, so the owner is always told through Finished
                    // that this URL is done.
                    Metric.Instance?.DownloadReport(url, DownloaderType.HttpClient, ReportResult.Finish, "",
                        $"taskId = {_taskId}");
                    Logger.TryGet(LogLevel.Info, "SuperDownload")
                        ?.Log($"HttpDownloader Finished: {url}, {savePath}");
                    Finished.Invoke(url);
                }
            });
        }

        /// <summary>
        /// Async iterator that yields one snapshot at the start offset, one after each chunk
        /// written and a final Success after the move. The ct parameter is the linked token from
        /// Start.
        /// </summary>
        private async IAsyncEnumerable<DownloadInfo> DownloadFileAsync(string url, string savePath,
            [EnumeratorCancellation] CancellationToken ct)
        {
            // The starting offset comes from the real temp file length, not from DownloadedSize,
            // which is saved only about once per second and can lag behind.
            long fileSize = 0; //已经下载的文件大小
            var record = await DownloadingRecord.GetDownloadRecord(url);
            // With no record the download starts fresh, and a stale temp file is deleted so
            // appended bytes begin at offset zero.
            if (record == null)
            {
                record = new DownloadRecord
                {
                    Url = url,
                    TempFilePath = DownloadingRecord.GetDownloadTempFilePath(url),
                    FileSize = 0,
                    DownloadedSize = 0
                };

                if (File.Exists(record.TempFilePath))
                {
                    File.Delete(record.TempFilePath);
                }

                await DownloadingRecord.SetDownloadRecord(url, record);
            }
            else
            {
                if (File.Exists(record.TempFilePath))
                {
                    // For example, a 1000-byte temp file gives fileSize 1000, and the request then
                    // asks for bytes from 1000 onward.
                    fileSize = new FileInfo(record.TempFilePath).Length;
                    Logger.TryGet(LogLevel.Info, "SuperDownload")
                        ?.Log($"HttpDownloader DownloadFileAsync Already Size: {url}, {fileSize}");
                }
            }

            using var client = new HttpClient();
            using var bytes = new PooledBytes(bufferSize);
            using var request = new HttpRequestMessage(HttpMethod.Get, url);
            // 断点续传核心,设置本地文件流的起始位置
            request.Headers.Range = new RangeHeaderValue(fileSize, null);
            // ResponseHeadersRead returns as soon as the headers arrive, so the body is streamed
            // instead of buffered.
            using var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, ct);
            switch (response.StatusCode)
            {
                // A 416 removes the record, but the next switch treats 416 as an unexpected code
                // and throws, so this run ends as Fail.
                case HttpStatusCode.RequestedRangeNotSatisfiable:
                    // 416 错误通常是因为文件已经下载完成,触发该错误
                    DownloadingRecord.RemoveDownloadRecord(url);
                    break;
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.PartialContent:
                {
                    long? contentLength;
                    // Content-Range Length is the full resource size. For "bytes 1000-4999/5000"
                    // contentLength is 5000, and an unknown size "*" gives -1.
                    if (response.Content.Headers.ContentRange != null)
                    {
                        contentLength = response.Content.Headers.ContentRange.Length ?? -1;
                    }
                    else
                    {
                        // Without Content-Range the server is sending the whole body, so the count
                        // restarts from 0 and the record is removed. The periodic save in the loop
                        // passes the same record to SetDownloadRecord again.
                        Logger.TryGet(LogLevel.Warn, "SuperDownload")?.Log(
                            $"HttpDownloader DownloadFileAsync Not Support Range: {url}");
                        contentLength = response.Content.Headers.ContentLength ?? -1;
                        DownloadingRecord.RemoveDownloadRecord(url);
                        fileSize = 0;
                    }

                    // contentLength is never null here, and -1 stands for an unknown size.
                    record.FileSize = contentLength.Value;

                    // The first snapshot reports where the download resumes, before any body byte
                    // is read.
                    yield return new DownloadInfo
                    {
                        DownloadType = DownloadType.Downloading,
                        CompleteLength = fileSize,
                        TotalLength = record.FileSize,
                        SavePath = savePath
                    };

                    var cacheSize = 0; // 本次读取的字节数
                    // The count includes bytes already on disk, so CompleteLength always refers to
                    // the whole file.
                    long totalReadSize = fileSize;
                    // Using MinValue makes the first chunk trigger a refresh immediately.
                    var lastRefreshInfoTime = DateTime.MinValue;
                    long lastDownloadedSize = 0;
                    long lastSpeed = 0;
                    await using var stream = await response.Content.ReadAsStreamAsync();
                    // Append mode writes after the bytes already in the temp file, which matches
                    // the Range offset.
                    await using var fileStream = new FileStream(record.TempFilePath, FileMode.Append, FileAccess.Write);
                    // ReadAsync returns 0 at the end of the body, which ends the loop. Each read
                    // fills at most bufferSize bytes.
                    while ((cacheSize = await stream.ReadAsync(bytes.BufferSegment, ct)) > 0)
                    {
                        // 限流控制
                        if (_limitRuleId > 1000)
                        {
                            // Only rule ids above 1000 are throttled, and this call is awaited
                            // before the chunk is written.
                            await LimitManager.Instance.FlowControlByRuleId(_limitRuleId, cacheSize, ct);
                        }

                        totalReadSize += cacheSize;
                        await fileStream.WriteAsync(bytes.BufferSegment.Slice(0, cacheSize), ct);
                        lastDownloadedSize += cacheSize;

                        // About once per second, Speed becomes the bytes counted since the last
                        // refresh, such as three 8192-byte chunks giving 24576. The record is then
                        // saved with the current total.
                        if (lastRefreshInfoTime.Add(TimeSpan.FromSeconds(1)) < DateTime.Now)
                        {
                            lastRefreshInfoTime = DateTime.Now;
                            lastSpeed = lastDownloadedSize;
                            lastDownloadedSize = 0;
                            
                            record.DownloadedSize = totalReadSize;
                            await DownloadingRecord.SetDownloadRecord(url, record);
                        }

                        yield return new DownloadInfo
                        {
                            DownloadType = DownloadType.Downloading,
                            CompleteLength = totalReadSize,
                            TotalLength = contentLength.Value,
                            SavePath = savePath,
                            Speed = lastSpeed
                        };
                    }

                    // Closing flushes and releases the file before the move, whereas the using
                    // declaration would dispose it only at the end of the block.
                    fileStream.Close();
                    // Passing true overwrites any existing file at savePath.
                    File.Move(record.TempFilePath, savePath, true);

                    yield return new DownloadInfo
                    {
                        DownloadType = DownloadType.Success,
                        CompleteLength = totalReadSize,
                        TotalLength = contentLength.Value,
                        SavePath = savePath
                    };
                }
                    break;
                // Any status other than 200 or 206 throws, and the general catch in Start turns it
                // into Fail.
                default:
                    throw new Exception($"The URL ({url}) returned an invalid HttpStatusCode. ({response.StatusCode})");
            }
        }

        /// <summary>
        /// 触发 Cancel 事件
        /// </summary>
        public void Cancel()
        {
            // The flag is set before Cancel so the catch block in Start reports UserCancel.
            _isUserCancel = true;
            _cancelCts.Cancel();
            lock (_downloadInfo)
            {
                // _url stays null until Start runs, so a Cancel before that skips removing the
                // record.
                if (!string.IsNullOrEmpty(_url))
                {
                    DownloadingRecord.RemoveDownloadRecord(_url);
                }
            }
        }

        /// <summary>
        /// 获取当前下载信息
        /// </summary>
        public DownloadInfo GetInfo()
        {
            lock (_downloadInfo)
            {
                // A new instance is returned, so callers never hold the shared object.
                return DownloadInfo.CreateInstance(_downloadInfo.DownloadType, _downloadInfo.TotalLength,
                    _downloadInfo.CompleteLength, _downloadInfo.SavePath, _downloadInfo.Speed, _downloadInfo.InfoTag);
            }
        }

        /// <summary>
        /// 触发 Pause 事件
        /// </summary>
        public void Pause()
        {
            // This only signals the token. The background task sets the Pause state once the
            // cancellation reaches it.
            _pauseCts.Cancel();
        }

        /// <summary>
        /// Size in bytes of the pooled buffer used for each read.
        /// </summary>
        private const int bufferSize = 8192;
        private readonly int _taskId;
        /// <summary>
        /// Written by Start and read by Cancel, both under the _downloadInfo lock.
        /// </summary>
        private string _url;
        private readonly int _limitRuleId;
        private bool _isUserCancel = false;
    }
}
