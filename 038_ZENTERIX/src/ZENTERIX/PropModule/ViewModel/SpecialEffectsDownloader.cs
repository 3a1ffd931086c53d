using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.MsgBus;
using VelreNex.NORRORIA.SecPack;
using Zenterix.PropModule.Model.Effect;
using Zenterix.PropModule.Model.WorldBanner;

namespace Zenterix.PropModule.ViewModel
{
    /// <summary>
    /// Downloads effect packages through the download plug-in: a SecDownloadReq goes out on the
    /// bus and its SecDownloadRsp (matched by task guid) ends the wait.
    /// </summary>
    public class SpecialEffectsDownloader
    {
        static Lazy<SpecialEffectsDownloader> lazyInstance = new Lazy<SpecialEffectsDownloader>(() => new SpecialEffectsDownloader());
        public static SpecialEffectsDownloader Instance => lazyInstance.Value;

        internal static readonly TimeSpan kDownloadTimeout = TimeSpan.FromSeconds(60);

        private readonly Dictionary<string, TaskCompletionSource<bool>> _tasks = new Dictionary<string, TaskCompletionSource<bool>>();

        public Task<bool> DownLoadBannerPropResource(int propId, bool bIsGod, string sMd5)
        {
            string sUrl = PropBarVM.SplitUrl(PropBarVM.Instance.GetWorldBannerPropUrl(propId, bIsGod), out _);
            if (string.IsNullOrEmpty(sUrl) || string.IsNullOrEmpty(sMd5))
            {
                return Task.FromResult(false);
            }
            return Download(sUrl, sMd5, GiftEffectResMgr.CachePath(BannerResMgr.kBannerFolder, sMd5));
        }

        internal async Task<bool> Download(string sUrl, string sMd5, string sSavePath)
        {
            string sTaskId = "PropEffectDownloadTask_" + Guid.NewGuid().ToString("N");
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (_tasks)
            {
                _tasks[sTaskId] = tcs;
            }
            try
            {
                var userId = FXService.Instance.UserId(false);
                MsgService.PostMsg(new SecDownloadReq()
                {
                    sTaskGuid = sTaskId,
                    sFileType = "zip",
                    sSavePath = sSavePath,
                    sDownloadUrl = sUrl,
                    sFileMd5 = sMd5,
                    sBusinessName = "propAndEffect",
                    lUid = userId.lUid,
                    sGuid = userId.sGuid,
                    sZenterixUA = userId.sZenteRixUA,
                });
                Task done = await Task.WhenAny(tcs.Task, Task.Delay(kDownloadTimeout));
                return done == tcs.Task && tcs.Task.Result;
            }
            finally
            {
                lock (_tasks)
                {
                    _tasks.Remove(sTaskId);
                }
            }
        }

        internal void OnDownloadFinish(SecDownloadRsp rsp)
        {
            if (rsp == null || string.IsNullOrEmpty(rsp.sTaskGuid))
            {
                return;
            }
            TaskCompletionSource<bool> tcs;
            lock (_tasks)
            {
                _tasks.TryGetValue(rsp.sTaskGuid, out tcs);
            }
            tcs?.TrySetResult(rsp.iSucceed == 0);
        }
    }
}
