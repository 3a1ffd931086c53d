/*
 * Holds one live stream's display data for binding and changes its cover and avatar images in
 * batches. Each instance adds itself to a shared static list when it is constructed. UpdateDict
 * later empties that list on a thread-pool thread. For each entry it copies the temporary URLs
 * into the bound image properties, then pauses 80 ms, so the change notifications are spread out
 * over time. A reader-writer lock guards the shared list, since constructors and the draining
 * thread both change it.
 */
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

namespace Zenterix.MatchModel.Model
{
    public class LiveGameInfo : ViewModelBase
    {
        //封面
        private string _sVideoCaptureUrl = "pack://application:,,,/Zenterix.MatchModel;Component/Resources/default_video_icon.png";

        /// <summary>
        /// The setter always raises the change notification, even when the value is unchanged.
        /// UpdateDict sets this from a pool thread, not the UI thread.
        /// </summary>
        public string sVideoCaptureUrl
        {
            get
            {
                return _sVideoCaptureUrl;
            }

            set
            {
                _sVideoCaptureUrl = value;
                RaisePropertyChanged("sVideoCaptureUrl");
            }
        }

        //封面临时值
        public string sVideoTemp { get; set; } = "";

        //头像
        private string _sAvatarUrl = "pack://application:,,,/Zenterix.MatchModel;Component/Resources/header.png";

        public string sAvatarUrl
        {
            get
            {
                return _sAvatarUrl;
            }

            set
            {
                _sAvatarUrl = value;
                RaisePropertyChanged("sAvatarUrl");
            }
        }

        //头像临时值
        public string sAvatarTemp { get; set; } = "";

        //直播描述
        public string sLiveDesc { get; set; } = "";

        //游戏Id
        public int iGameId { get; set; }

        public long lChannelId { get; set; }

        public long lSubChannelId { get; set; }

        //主播Id
        public long lPresenterId { get; set; }

        public string sNick { get; set; } = "";

        //观众人数
        public string sAudienceCount { get; set; } = "";

        //在线人数原始值
        public string sOrginalAudienceCount { get; set; } = "";

        public bool bShowGamingIcon { get; set; } = false;//游戏视频图标

        public bool bShowRecommendTag { get; set; } = false;//推荐视频图标

        public bool bShowBlueRay { get; set; } = false;//蓝光视频图标

        public string sBlueRayMBitRate { get; set; } = "";//蓝光视频码率

        public string sBlueRayText { get; set; } = "";//蓝光视频显示文案

        public string sRecommendTag { get; set; } = "";//推荐视频tag

        /// <summary>
        /// Holds every instance built since the last drain. The list keeps each entry referenced
        /// until UpdateDict removes it.
        /// </summary>
        private static List<LiveGameInfo> vLiving = new List<LiveGameInfo>();

        private static ReaderWriterLockSlim slimLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Takes the write lock because UpdateDict removes items from the same list on another
        /// thread.
        /// </summary>
        private static void AddDict(LiveGameInfo it)
        {
            slimLock.EnterWriteLock();
            vLiving.Add(it);
            slimLock.ExitWriteLock();
        }

        public LiveGameInfo()
        {
            AddDict(this);
        }

        /// <summary>
        /// Returns at once; the work runs on the thread pool. Entries are taken from the front, so
        /// they are updated in the order they were constructed. The lock is held only for the take,
        /// so new instances can be added while draining is under way, and the loop ends only when
        /// it finds the list empty. With 10 queued entries the drain takes about 800 ms. An
        /// exception ends the loop silently, and any entries still in the list wait for the next
        /// call.
        /// </summary>
        public static void UpdateDict()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback((object st) =>
            {
                try
                {
                    bool bConti = true;
                    while (bConti)
                    {
                        LiveGameInfo live = null;

                        slimLock.EnterWriteLock();
                        if (vLiving.Count > 0)
                        {
                            live = vLiving[0];
                            vLiving.RemoveAt(0);
                        }
                        else
                        {
                            bConti = false;
                        }

                        slimLock.ExitWriteLock();

                        // bConti is still true here only when an entry was taken, so live is not
                        // null.
                        if (bConti)
                        {
                            live.sVideoCaptureUrl = live.sVideoTemp;
                            live.sAvatarUrl = live.sAvatarTemp;
                            Thread.Sleep(80);
                        }
                    }
                }
                catch
                {
                }
            }));
        }
    }
}
