// The page's ad view model, in part: the ad plug-in (Zenterix.Advertise.dll, 008) and the ad
// helper's pipe (SeldaNo.exe, 022) are joined, and the ad views' clicks are handed to the plug-in;
// the room's ad requests and the handling of their answers are not in the code, so no ad is
// served here.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using PriviZa;
using PriviZa.Landing;
using PriviZa.Report;
using VelreNex.WelriVo;
using Wup.Jce;
using Zenterix.WatchPageEx.Advertise.Model;
using Zenterix.WatchPageEx.Advertise.View;
using Zenterix.WatchPageEx.ViewModel;
using BaseAdvInfo = DaldeVio.Module.Advertise.Model.BaseAdvInfo;

namespace Zenterix.WatchPageEx.Advertise
{
    public class AdvertiseVm
    {
        private static readonly Lazy<AdvertiseVm> lazyVM = new Lazy<AdvertiseVm>(() => new AdvertiseVm());
        public static AdvertiseVm Instance => lazyVM.Value;

        internal PreRollAdvInfo advPreRollInfo = new PreRollAdvInfo();
        internal OfflineAdvInfo advOfflineInfo = new OfflineAdvInfo();

        private readonly object _pluginLock = new object();

        /// <summary>The ad plug-in the helper's notices and the ad views' clicks are handed to.</summary>
        public IModulePlugin advProxyPlugin { get; private set; }

        /// <summary>The off-air ad's view, which registers itself here.</summary>
        public OfflineAdvView offlineAdvView { get; set; }

        /// <summary>The kind of ad the room shows: the pre-roll while it is living, else the off-air ad.</summary>
        public EAdvertiseType eAdvViewType { get; private set; }

        private bool bAdvMute;

        public int iWndMode { get; private set; }
        public double dpiScale { get; private set; } = 1.0;

        /// <summary>
        /// Loads the ad plug-in once, as the main client's AdvertiseVm does, and opens the ad
        /// helper's pipe, so SeldaNo.exe's messages reach the plug-in.
        /// </summary>
        public Task LoadAdvertiseDll()
        {
            return Task.Run(() =>
            {
                lock (_pluginLock)
                {
                    if (advProxyPlugin == null)
                    {
                        advProxyPlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                    }
                }
                SeldaNoProxyService.Instance.InitProxy();
            });
        }

        public void SetAdvertise(BeginLiving beginLiving)
        {
            eAdvViewType = beginLiving.iLiving > 0 ? EAdvertiseType.PreRollReq : EAdvertiseType.OfflineReq;
            // The room's ad requests and the handling of their answers are not in the page's code; the
            // old room's ads are dropped.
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

        public bool IsPlayingOfflineAdv()
        {
            lock (advOfflineInfo)
            {
                return !string.IsNullOrEmpty(advOfflineInfo.sTraceId);
            }
        }

        /// <summary>The off-air ad of that trace has ended; a later trace's ad is kept.</summary>
        public void OnOfflineAdvPlayFinish(string sTraceId)
        {
            lock (advOfflineInfo)
            {
                if (advOfflineInfo.sTraceId == sTraceId)
                {
                    advOfflineInfo.sTraceId = "";
                }
            }
        }

        /// <summary>The ad's sound is turned off or back to the room's volume.</summary>
        public void AdvMuteChange()
        {
            bAdvMute = !bAdvMute;
            WatchVM.Instance.exeMgr?.NoticeVolume(bAdvMute ? 0 : WatchVM.Instance.iVolume);
        }

        public void AdvertiseLanding(BaseAdvInfo adv)
        {
            HandOn(new AdvertiseLandingMsg
            {
                LandingUrl = adv.sLandingUrl,
                LandingType = adv.LandingType,
                AdvertiseId = adv.sId,
                ShowType = (int)adv.eAdvShowType,
                adenvReqUniqId = adv.sAdenvReqUniqId
            });
        }

        public void ReportTrack(BaseAdvInfo adv, ETrackType reportType, bool bMeIsThirdReport, NewHsReportInfo hs, int iCurrentProgress, int iPlayProgress, string sPlayAmsJson)
        {
            HandOn(new AdvertiseTrackNotice
            {
                ShowType = (int)adv.eAdvShowType,
                LandingUrl = adv.sLandingUrl,
                TrackType = (int)reportType,
                Id = adv.sId,
                AdPlayInfo = new PlayInfo { CurrentProgress = iCurrentProgress, Voice = bAdvMute ? 0 : 1, PlayProgress = iPlayProgress },
                PlayAmsJson = sPlayAmsJson,
                IsThirdReport = bMeIsThirdReport,
                AdHsReportInfo = hs
            });
        }

        /// <summary>Hands a message to the ad plug-in under its type name, as SeldaNoProxyService does.</summary>
        private void HandOn(JceStruct msg)
        {
            advProxyPlugin?.SetBusData(new Dictionary<string, object> { { msg.GetType().ToString(), msg } });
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
