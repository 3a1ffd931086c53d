extern alias mainframe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using PriviZa;
using PriviZa.Landing;
using PriviZa.Report;
using PriviZa.Req;
using PriviZa.Rsp;
using VelreNex.NORRORIA.SecPack;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;
using Zenterix.WatchPageEx.Advertise.Model;
using Zenterix.WatchPageEx.Advertise.View;
using Zenterix.WatchPageEx.ViewModel;
using AWatchMode = mainframe::VelreNex.WelriVo.AWatchMode;
using BaseAdvInfo = DaldeVio.Module.Advertise.Model.BaseAdvInfo;

namespace Zenterix.WatchPageEx.Advertise
{
    /// <summary>
    /// The page's ads: the room's pre-roll or off-air ad is asked of the ad plug-in
    /// (Zenterix.Advertise.dll, 008), whose answers come back on the bus; the ad helper SeldaNo.exe
    /// (022) gets the room's window mode, login state and downloads.
    /// </summary>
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
        private int _iAdvReqId;
        private AdvReq _advReq = new AdvReq();
        private MsgBusImpl _msgBus;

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
                    if (_msgBus == null)
                    {
                        _msgBus = new MsgBusImpl { InvokeBusRecv = OnInvokeBusRecv };
                        _msgBus.vRegisters.AddRange(new[]
                        {
                            typeof(AdvertisePreRollMsg).ToString(), typeof(AdvertiseOfflineMsg).ToString(), typeof(AdvertiseRewardMsg).ToString(),
                            typeof(AWatchMode).ToString(), typeof(LoginStateChangeNotcie).ToString(), typeof(SecDownloadRsp).ToString()
                        });
                        MsgService.Register(_msgBus);
                    }
                }
                SeldaNoProxyService.Instance.InitProxy();
            });
        }

        public void SetAdvertise(BeginLiving beginLiving)
        {
            eAdvViewType = beginLiving.iLiving > 0 ? EAdvertiseType.PreRollReq : EAdvertiseType.OfflineReq;
            ResetPreRollAdData();
            ResetOfflineAdData();
            _advReq = new AdvReq
            {
                AnchorPid = beginLiving.lPid,
                AnchorName = beginLiving.sPNick,
                GameId = beginLiving.iGameId,
                GameName = beginLiving.sGameName,
                LiveDesc = beginLiving.sLiveDesc
            };
            // The plug-in answers under the request id: the answer to an older request is dropped.
            int iReqId = Interlocked.Increment(ref _iAdvReqId);
            JceStruct req;
            if (eAdvViewType == EAdvertiseType.PreRollReq)
            {
                advPreRollInfo.sTraceId = iReqId.ToString();
                req = new PreRollReq { iReqId = iReqId, TraceId = iReqId.ToString(), AdvReqInfo = _advReq };
            }
            else
            {
                advOfflineInfo.sTraceId = iReqId.ToString();
                req = new OfflineReq { iReqId = iReqId, TraceId = iReqId.ToString(), AdvReqInfo = _advReq };
            }
            HandOn(new AdvReqBusData
            {
                MsgBusName = req.GetType().ToString(),
                vData = WupHelper.RespToBytes(req).ToList(),
                ReqAdvType = (int)eAdvViewType
            });
        }

        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(AdvertisePreRollMsg).ToString())
                {
                    var msg = WupHelper.ByteToResp<AdvertisePreRollMsg>(data.ToArray());
                    lock (advPreRollInfo)
                    {
                        if (msg == null || advPreRollInfo.sTraceId != msg.TraceId)
                            return;
                        // An answer without an ad ends the wait.
                        if (msg.AdvInfo == null || msg.AdvVideoInfo == null)
                        {
                            advPreRollInfo.sTraceId = "";
                            return;
                        }
                        advPreRollInfo.eAdvShowType = EAdvertiseType.PreRollReq;
                        advPreRollInfo.advInfo = msg.AdvInfo;
                        advPreRollInfo.advVideoInfo = msg.AdvVideoInfo;
                        advPreRollInfo.qrCodeInfo = msg.QrCodeInfo;
                        advPreRollInfo.SoundInfo = msg.SoundInfo;
                        advPreRollInfo.UpdateAdvInfo();
                        advPreRollInfo.bShowAdv = true;
                    }
                }
                else if (uri == typeof(AdvertiseOfflineMsg).ToString())
                {
                    var msg = WupHelper.ByteToResp<AdvertiseOfflineMsg>(data.ToArray());
                    lock (advOfflineInfo)
                    {
                        if (msg == null || advOfflineInfo.sTraceId != msg.TraceId)
                            return;
                        if (msg.AdvInfo == null || msg.AdvVideoInfo == null)
                        {
                            advOfflineInfo.sTraceId = "";
                            return;
                        }
                        advOfflineInfo.eAdvShowType = EAdvertiseType.OfflineReq;
                        advOfflineInfo.advMsg = msg;
                        advOfflineInfo.advInfo = msg.AdvInfo;
                        advOfflineInfo.advVideoInfo = msg.AdvVideoInfo;
                        advOfflineInfo.qrCodeInfo = msg.QrCodeInfo;
                        advOfflineInfo.SoundInfo = msg.SoundInfo;
                        advOfflineInfo.UpdateAdvInfo();
                        advOfflineInfo.bShowAdv = true;
                    }
                }
                else if (uri == typeof(AdvertiseRewardMsg).ToString())
                {
                    RewardNoticeVM.Instance.advReward = WupHelper.ByteToResp<AdvertiseRewardMsg>(data.ToArray());
                }
                else if (uri == typeof(AWatchMode).ToString())
                {
                    SeldaNoProxyService.Instance.DoAWatchModeMsg(data);
                }
                else if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    SeldaNoProxyService.Instance.DoLoginStateChangeNotcie(uri, data);
                }
                else if (uri == typeof(SecDownloadRsp).ToString())
                {
                    SeldaNoProxyService.Instance.DoResDownloadFinished(WupHelper.ByteToResp<SecDownloadRsp>(data.ToArray()));
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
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
            // Cleared in place: the ad views hold this instance.
            lock (advPreRollInfo)
            {
                advPreRollInfo.sTraceId = "";
                advPreRollInfo.bShowAdv = false;
                advPreRollInfo.bBeginPlayingAdv = false;
            }
        }

        public void ResetOfflineAdData()
        {
            lock (advOfflineInfo)
            {
                advOfflineInfo.sTraceId = "";
                advOfflineInfo.bShowAdv = false;
                advOfflineInfo.bBeginPlayingAdv = false;
            }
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
            // The treasure box's ad hands the room its sound back (OpenLiveRoomSoundMsg) or takes it.
            WatchVM.Instance.exeMgr?.NoticeVolume(bMute ? 0 : WatchVM.Instance.iVolume);
        }

        public void VideoPlayerLocationChanged(double left, double top, double width, double height, double dpi, bool visible)
        {
            dpiScale = dpi;
            SeldaNoProxyService.Instance.LocationChanged((int)left, (int)top, (int)width, (int)height, visible);
        }
    }
}
