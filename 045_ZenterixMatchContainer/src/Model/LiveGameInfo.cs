/*
 * Holds the display data for one live room and hands its two image URLs to the UI in a paced
 * batch. Each constructed instance joins a static queue, and its video and avatar URLs start as
 * bundled placeholder images. The real URLs wait in sVideoTemp and sAvatarTemp until UpdateDict
 * drains the queue on a thread-pool thread and copies them into the notifying properties.
 */
using GalaSoft.MvvmLight;
using Zenterix.MatchContainer.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Zenterix.MatchContainer.Model
{
    public class LiveGameInfo : ViewModelBase
    {
        /// <summary>
        /// Instances whose image URLs have not yet been applied. slimLock guards it because the
        /// UpdateDict worker removes items on a thread-pool thread while constructors add them.
        /// </summary>
        private static List<LiveGameInfo> vLiving = new List<LiveGameInfo>();
        public string sVideoTemp { get; set; } = "";
        public string sAvatarTemp { get; set; } = "";
        private string _sVideoCaptureUrl = "pack://application:,,,/Zenterix.MatchContainer;Component/Resources/default_video_icon.png";
        /// <summary>
        /// Set raises PropertyChanged only when the value changes, so bindings see the swap from
        /// placeholder to real URL.
        /// </summary>
        public string sVideoCaptureUrl
        {
            get { return _sVideoCaptureUrl; }
            set { base.Set(() => sVideoCaptureUrl, ref _sVideoCaptureUrl, value); }
        }

        private string _sAvatarUrl = "pack://application:,,,/Zenterix.MatchContainer;Component/Resources/header.png";
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { base.Set(() => sAvatarUrl, ref _sAvatarUrl, value); }
        }

        public string sLiveDesc { get; set; } = "";
        public string sNick { get; set; } = "";
        public string sAudienceCount { get; set; } = "";
        public string sOrginalAudienceCount { get; set; } = "";
        public string sBlueRayMBitRate { get; set; } = "";
        public string sBlueRayText { get; set; } = "";
        public string sRecommendTag { get; set; } = "";
        public long lChannelId { get; set; }
        public long lSubChannelId { get; set; }
        public long lPresenterId { get; set; }
        public bool bShowGamingIcon { get; set; }
        public bool bShowRecommendTag { get; set; }
        public bool bShowBlueRay { get; set; }

        private static ReaderWriterLockSlim slimLock = new ReaderWriterLockSlim();
        public LiveGameInfo()
        {
            AddDict(this);
        }

        static void AddDict(LiveGameInfo it)
        {
            slimLock.EnterWriteLock();
            vLiving.Add(it);
            slimLock.ExitWriteLock();
        }

        public static void UpdateDict()
        {
            // Items are taken one at a time, with the write lock held only while the head is
            // removed, so instances constructed during a drain join the same run. Each instance is
            // updated once and then leaves the list. The 80 ms sleep spaces the updates, so 50
            // pending items take about 4 seconds.
            ThreadPool.QueueUserWorkItem((st) =>
            {
                try
                {
                    bool needWork = true;
                    while (needWork)
                    {
                        LiveGameInfo dataUpdate= null;
                        slimLock.EnterWriteLock();
                        if (vLiving.Count > 0)
                        {
                            dataUpdate = vLiving.ElementAt(0);
                            vLiving.RemoveAt(0);
                        }
                        else
                        {
                            needWork = false;
                        }
                        slimLock.ExitWriteLock();
                        //更新图片
                        if (needWork)
                        {
                            dataUpdate.sVideoCaptureUrl = dataUpdate.sVideoTemp;
                            dataUpdate.sAvatarUrl = dataUpdate.sAvatarTemp;
                            Thread.Sleep(80);
                        }
                    }
                }
                catch
                {

                }
            });
        }

    }
}
