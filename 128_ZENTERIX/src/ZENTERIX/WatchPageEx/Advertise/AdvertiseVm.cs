// Stand-in for the page's ad view model: the ad services (and their SeldaNo.exe helper, part 022,
// not built) are not here, so no ad is ever served; it keeps the player's position and window
// mode for the ad helper and answers "no ad playing".
using System;
using System.Threading.Tasks;
using BelvaTra.Plugin.Interface;
using DaldeVio.Module.Advertise.Model;
using VelreNex.WelriVo;
using Zenterix.WatchPageEx.ViewModel;

namespace Zenterix.WatchPageEx.Advertise
{
    public class AdvertiseVm
    {
        private static readonly Lazy<AdvertiseVm> lazyVM = new Lazy<AdvertiseVm>(() => new AdvertiseVm());
        public static AdvertiseVm Instance => lazyVM.Value;

        internal PreRollAdvInfo advPreRollInfo = new PreRollAdvInfo();
        internal OfflineAdvInfo advOfflineInfo = new OfflineAdvInfo();

        /// <summary>The ad plug-in the helper's notices are handed to; none is loaded here.</summary>
        public IModulePlugin advProxyPlugin { get; private set; }

        public int iWndMode { get; private set; }
        public double dpiScale { get; private set; } = 1.0;

        public Task LoadAdvertiseDll()
        {
            return Task.CompletedTask;
        }

        public void SetAdvertise(BeginLiving beginLiving)
        {
            // With no ad service nothing is requested for the room; the old room's ads are dropped.
            ResetPreRollAdData();
            ResetOfflineAdData();
        }

        public bool IsPlayingPreRollAdv()
        {
            lock (advPreRollInfo)
            {
                return !string.IsNullOrEmpty(advPreRollInfo.sTraceId);
            }
        }

        public void ResetPreRollAdData()
        {
            lock (advPreRollInfo)
            {
                advPreRollInfo = new PreRollAdvInfo();
            }
        }

        public void ResetOfflineAdData()
        {
            advOfflineInfo = new OfflineAdvInfo();
        }

        public void SetWatchMode(int wndMode)
        {
            iWndMode = wndMode;
        }

        public void HandleAdvTreasureBoxMute(bool bMute)
        {
            LogHelper.LogInfo($"adv treasure box mute={bMute}, no ad playing");
        }

        public void VideoPlayerLocationChanged(double left, double top, double width, double height, double dpi, bool visible)
        {
            dpiScale = dpi;
            SeldaNoProxyService.Instance.LocationChanged((int)left, (int)top, (int)width, (int)height, visible);
        }
    }
}
