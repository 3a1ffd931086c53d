/*
 * Downloads advertisement media through the message bus and lets callers await the outcome. A
 * caller's request becomes a SecDownloadReq message, and the reply arrives later as raw bytes in
 * DownloadFinished. That method finds the pending task by resource id, records the result and
 * signals its event. Concurrent requests for one resource id share a single pending task and
 * posted message, with a reference count deciding when the entry is removed. Waiting happens on a
 * private four-thread scheduler with each wait capped at 30 seconds, and a resource that has
 * failed more than three times is refused from then on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.DiskCache;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using Wup;

namespace Zenterix.Advertise.ViewModel
{
    internal class FileDownloadHelper
    {
        /// <summary>
        /// Process-wide instance, created on the first use of Instance.
        /// </summary>
        private static readonly Lazy<FileDownloadHelper> Lazy = new(() => new FileDownloadHelper());

        /// <summary>
        /// 是否初始化
        /// </summary>
        private bool bInit;

        /// <summary>
        /// 文件下载线程
        /// </summary>
        private readonly SchedulerBase _downloadScheduler;

        /// <summary>
        /// 下载资源
        /// </summary>
        private readonly Dictionary<string, DownloadTask> _dicDownloadTasks = new();

        /// <summary>
        /// 资源下载失败次数
        /// </summary>
        private readonly Dictionary<string, int> _dicDownloadFail = new();

        /// <summary>
        /// 下载请求类
        /// </summary>
        public class DownloadTask
        {
            /// <summary>
            /// RefCount counts callers waiting on this task. Ret stays -1 until a reply arrives and
            /// then holds its iSucceed value, and Event is released by DownloadFinished. As a
            /// manual-reset event it stays set, so a caller joining after the reply returns at
            /// once.
            /// </summary>
            public int RefCount = 0;
            public int Ret = -1;
            public ManualResetEvent Event = new ManualResetEvent(false);
        }

        /// <summary>
        /// ctor
        /// </summary>
        public FileDownloadHelper()
        {
            // Four dedicated threads, so at most four download calls wait at once; a fifth call
            // queues until one of them returns or times out.
            _downloadScheduler = new SchedulerBase(4, ThreadPriority.Normal);
        }

        public static FileDownloadHelper Instance => Lazy.Value;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            if (!bInit)
            {
                // The cache is built over the ad media folder with a ten-day span, only on the
                // first call; later calls do nothing.
                new DiskCache(GetResCacheRootDir(), TimeSpan.FromDays(10));
                bInit = true;
            }
        }

        /// <summary>
        /// 获取广告资源缓存目录
        /// </summary>
        /// <returns></returns>
        private string GetResCacheRootDir()
        {
            try
            {
                return Path.Combine(BelvaTra.FXService.Instance!.AppResCache, "SeldaNo\\AdvMedia");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message, 2);
            }
            // An empty string comes back if the application cache path cannot be read.
            return "";
        }

        /// <summary>
        /// 下载资源反馈
        /// </summary>
        /// <param name="data"></param>
        public void DownloadFinished(List<byte> data)
        {
            try
            {
                lock (_dicDownloadTasks)
                {
                    // With nothing pending, the reply is not even decoded.
                    if (_dicDownloadTasks.Count <= 0)
                    {
                        return;
                    }

                    SecDownloadRsp? resp = WupHelper.ByteToResp<SecDownloadRsp>(data.ToArray());
                    if (resp == null)
                    {
                        return;
                    }

                    // Replies for ids with no pending entry are ignored, including ids whose
                    // waiters already timed out and removed it.
                    if (_dicDownloadTasks.ContainsKey(resp.sResId))
                    {
                        if (resp.iSucceed != 0)
                        {
                            // This takes the fail-count lock while holding the task lock; neither
                            // FailTooMuch nor AddFailCount takes them in the opposite order.
                            AddFailCount(resp.sResId);
                        }

                        _dicDownloadTasks[resp.sResId].Ret = resp.iSucceed;
                        // Ret is written before the event is set, so a released waiter sees the
                        // final result.
                        _dicDownloadTasks[resp.sResId].Event.Set();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "广告下载模块：" + ex.Message, 2);
            }
        }

        /// <summary>
        /// 图标下载多次失败
        /// </summary>
        /// <param name="resId"></param>
        private bool FailTooMuch(string resId)
        {
            lock (_dicDownloadFail)
            {
                if (_dicDownloadFail.ContainsKey(resId))
                {
                    // The test is strictly greater than 3: after one to three failures a resource
                    // is still tried, after the fourth it is refused. Nothing in this class resets
                    // the counts.
                    return _dicDownloadFail[resId] > 3;
                }
            }
            return false;
        }

        /// <summary>
        /// 添加资源下载失败次数
        /// </summary>
        /// <param name="resId"></param>
        private void AddFailCount(string resId)
        {
            lock (_dicDownloadFail)
            {
                if (_dicDownloadFail.ContainsKey(resId))
                {
                    _dicDownloadFail[resId] += 1;
                }
                else
                {
                    _dicDownloadFail.Add(resId, 1);
                }
            }
        }

        /// <summary>
        /// 开始下载任务
        /// </summary>
        /// <param name="resId"></param>
        /// <param name="md5"></param>
        /// <param name="url"></param>
        /// <param name="localPath"></param>
        /// <returns></returns>
        private async Task<bool> StartDownLoadTask(string resId, string md5, string url, string localPath, string fileType)
        {
            if (string.IsNullOrWhiteSpace(resId) || string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(localPath))
            {
                return false;
            }

            if (FailTooMuch(resId))
            {
                LogUtils.Error("Advertise", $"广告下载模块：{resId} FailTooMuch", 2);
                return false;
            }

            // The wait below blocks for up to 30 seconds, so it runs on the dedicated scheduler
            // instead of the caller's thread.
            var result = await Task.Factory.StartNew(() =>
            {
                try
                {
                    bool bRet = false;
                    DownloadTask? downloadTask = null;
                    lock (_dicDownloadTasks)
                    {
                        // The first caller for an id creates the task and posts the request. Later
                        // callers for the same id only join the existing task, so one download
                        // serves all of them.
                        if (!_dicDownloadTasks.ContainsKey(resId))
                        {
                            var req = new SecDownloadReq
                            {
                                sTaskGuid = resId,
                                sFileType = fileType,
                                sSavePath = localPath,
                                sDownloadUrl = url,
                                sFileMd5 = "",
                                sResId = resId,
                                sBusinessName = "Adv_Media",
                                lUid = FXService.Instance!.UserId().lUid,
                                sGuid = FXService.Instance!.UserId().sGuid,
                                sZenterixUA = FXService.Instance!.UserId().sZenteRixUA,
                            };
                            
                            downloadTask = new DownloadTask();
                            _dicDownloadTasks.Add(resId, downloadTask);
                            // Posted while the lock is held, so the entry already exists when
                            // DownloadFinished, which takes the same lock, handles the reply.
                            MsgService.PostMsg(req);

                            LogUtils.Log("Advertise", $"广告下载模块：download res id:{resId}, md5:{md5}", 2);
                        }
                        else
                        {
                            downloadTask = _dicDownloadTasks[resId];
                        }
                    }
                    
                    if (downloadTask == null)
                    {
                        LogUtils.Error("Advertise", $"广告下载模块：{resId} task is null", 2);
                    }
                    else
                    {
                        Interlocked.Increment(ref downloadTask.RefCount);
                        // 30000 ms is the longest a caller waits. On timeout bWaitRet is false,
                        // and the call returns false even if a reply arrives later.
                        bool bWaitRet = downloadTask.Event.WaitOne(30000);
                        lock (_dicDownloadTasks)
                        {
                            // The entry is only touched if it is still this same task; an entry
                            // replaced by a newer download for the id is left alone.
                            if (_dicDownloadTasks.ContainsKey(resId) && ReferenceEquals(_dicDownloadTasks[resId], downloadTask))
                            {
                                downloadTask = _dicDownloadTasks[resId];
                                if (downloadTask == null)
                                {
                                    _dicDownloadTasks.Remove(resId);
                                    LogUtils.Error("Advertise", $"广告下载模块：{resId} task is null, already removed", 2);
                                    return bRet;
                                }
                                
                                Interlocked.Decrement(ref downloadTask.RefCount);
                                // When the last waiter leaves, the entry is removed, so the next
                                // call for the id posts a fresh request. For example, two callers
                                // for one id raise the count to 2; after the reply each
                                // decrements, and the second, seeing 0, removes the entry. Both
                                // return true when Ret is 0.
                                if (Interlocked.CompareExchange(ref downloadTask.RefCount, 0, 0) == 0)
                                {
                                    _dicDownloadTasks.Remove(resId);
                                }
                            }
                        }

                        bool bExist = File.Exists(localPath);
                        string strMsg = $"downloaded path={localPath}, exists={bExist}, url={url}, resId={resId}, md5={md5}," +
                            $"download ret is {downloadTask.Ret}, waitRet is {bWaitRet}";
                        LogUtils.Log("Advertise", "广告下载模块：" + strMsg, 2);
                        // Success needs both a signalled event and a reply with iSucceed equal to
                        // 0; whether the file exists is only logged.
                        bRet = bWaitRet && downloadTask.Ret == 0;
                    }
                    
                    return bRet;
                }
                catch (Exception e)
                {
                    LogUtils.Error("Advertise", "广告下载模块：" + e.Message, 2);
                }

                return false;
            }, CancellationToken.None, TaskCreationOptions.None, _downloadScheduler);

            return result;
        }

        /// <summary>
        /// 下载活动资源
        /// </summary>
        /// <param name="sResId">资源ID</param>
        /// <param name="sUrl">资源URL</param>
        /// <param name="sResPath">资源编码路径</param>
        public async Task<bool> DownLoadResource(string sResId, string sUrl, string sResPath, string fileType)
        {
            if (string.IsNullOrWhiteSpace(sUrl))
            {
                LogUtils.Error("Advertise", "广告下载模块：url is empty", 2);
                return false;
            }
            
            LogUtils.Log("Advertise", "广告下载模块：Going to download activityprop res: fileType=" + fileType + ", sUrl=" + sUrl + ", sResPath=" + sResPath, 2);
            // md5 is passed empty, so it only appears in the log lines.
            return await StartDownLoadTask(sResId, "", sUrl, sResPath, fileType);
        }
    }
}
