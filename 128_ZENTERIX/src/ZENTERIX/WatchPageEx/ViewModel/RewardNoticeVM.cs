using System;
using BelvaTra.Log;
using Wup.Jce;

namespace Zenterix.WatchPageEx.ViewModel
{
    /// <summary>
    /// The reward-ad notice of the room page (RewardNotice): it counts iNoticeDuration seconds down,
    /// then hands the reward ad to the ad helper, SeldaNo.exe, which plays it.
    /// </summary>
    public class RewardNoticeVM : BelvaTra.UI.ViewModelBase
    {
        private static readonly Lazy<RewardNoticeVM> lazyInstance = new Lazy<RewardNoticeVM>(() => new RewardNoticeVM());
        public static RewardNoticeVM Instance => lazyInstance.Value;

        /// <summary>Set by the first loaded RewardNotice: start and stop its countdown.</summary>
        public Action _startReward;
        public Action _stopNotice;
        public bool bInitReward { get; set; }

        public int iNoticeDuration { get; set; }

        private bool _bNotice;
        public bool bNotice
        {
            get { return _bNotice; }
            set { Set(nameof(bNotice), ref _bNotice, value); }
        }

        /// <summary>The reward ad the notice counts down for: the ad plug-in's last AdvertiseRewardMsg.</summary>
        internal JceStruct advReward;

        public void SendRewardAdTask()
        {
            if (advReward == null)
            {
                LogUtils.Log("Advertise", "SendRewardAdTask: no reward ad");
                return;
            }
            SeldaNoProxyService.Instance.PlayAvVideo(advReward);
        }
    }
}
