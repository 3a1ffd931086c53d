using System.Collections.Generic;
using System.Threading;
using GalaSoft.MvvmLight;

namespace Zenterix.LiveInfoContainer.Model
{
    /// <summary>
    /// One recommended room. Its images are shown only when UpdateDict runs over the new list, one
    /// room at a time, as the match list's LiveGameInfo (045) does, so a list's images load spread out.
    /// </summary>
    public class LivingItem : ViewModelBase
    {
        private static readonly List<LivingItem> vPending = new List<LivingItem>();

        public long lPid { get; set; }
        public long lChannelId { get; set; }
        public long lSubchannel { get; set; }
        public int iGameId { get; set; }
        public string sNick { get; set; } = "";
        public string sLiveDesc { get; set; } = "";
        public string sPopularity { get; set; } = "";
        public string sVideoCaptureUrl { get; set; } = "";
        public string sAvatar { get; set; } = "";

        public LivingItem()
        {
            lock (vPending)
            {
                vPending.Add(this);
            }
        }

        public static void UpdateDict()
        {
            ThreadPool.QueueUserWorkItem((st) =>
            {
                try
                {
                    while (true)
                    {
                        LivingItem item;
                        lock (vPending)
                        {
                            if (vPending.Count == 0)
                            {
                                return;
                            }
                            item = vPending[0];
                            vPending.RemoveAt(0);
                        }
                        item.RaisePropertyChanged("sVideoCaptureUrl");
                        item.RaisePropertyChanged("sAvatar");
                        Thread.Sleep(80);
                    }
                }
                catch
                {
                }
            });
        }
    }
}
