using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using BelvaTra;
using BelvaTra.UI;
using PriviZa.Config;
using PriviZa.SeldaNo;
using SeldaNo.Advertisement.Module;
using VelreNex.NORRORIA;
using VelreNex.WelriVo;
using Wup;

namespace SeldaNo.Advertisement.ViewModel
{
    /// <summary>
    /// The helper's hub for the ads the live room sends: it keeps the live room's window handles (the
    /// ad windows sit over its video), shows the ad each message asks for and passes the live room's
    /// events to the open ad windows.
    /// </summary>
    public class AdvertiseViewModel
    {
        private static readonly Lazy<AdvertiseViewModel> lazyInstance = new Lazy<AdvertiseViewModel>(() => new AdvertiseViewModel());
        public static AdvertiseViewModel Instance => lazyInstance.Value;

        public IntPtr mainWindow;
        public IntPtr topWindow;
        public IntPtr toolWindow;
        public IntPtr videoWindow;

        /// <summary>The ads whose window is open, by name ("TreasureBox").</summary>
        public HashSet<string> mAdvertiseSet = new HashSet<string>();

        public Action LoginStateChanged;
        public Action<BeginLiving> BeginLivingChanged;
        /// <summary>Called with the resource id of each download the live room reports finished.</summary>
        public Action<string> downloadCallback;

        private TreasureBoxWnd treasureBoxWnd;

        /// <summary>The ad media cache the client's ad plug-in keeps for this helper.</summary>
        public static string GetResCacheRootDir()
        {
            return Path.Combine(FXService.Instance.AppResCache, @"SeldaNo\" + "AdvMedia");
        }

        /// <summary>
        /// Asks the live room to download an ad resource: it hands the request to its ad plug-in, whose
        /// SecDownloadRsp (sResId) comes back to downloadCallback.
        /// </summary>
        public static void DownLoadResource(string sUrl, string sResPath, string sFileType, string sResId)
        {
            var req = new AdvertiseDownloadRes { sResId = sResId, sUrl = sUrl, sResPath = sResPath, sFileType = sFileType };
            AppletClient.Instance.SendToServer(req, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        public IntPtr GetMainWindow() => mainWindow;
        public IntPtr GetTopWindow() => topWindow;
        public IntPtr GetToolWindow() => toolWindow;

        public void ShowTreasureBoxWnd(TreasureBoxAdvMsg data)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                var vm = TreasureBoxViewModle.Instance;
                vm.bPlayFinish = false;
                SetVideoPosition(vm, data.videoPosition);
                SetTreasureBoxAd(vm, data);
                if (treasureBoxWnd == null || !mAdvertiseSet.Contains("TreasureBox"))
                {
                    treasureBoxWnd = new TreasureBoxWnd();
                    mAdvertiseSet.Add("TreasureBox");
                    treasureBoxWnd.Show();
                }
                treasureBoxWnd.UpdateMedia();
            });
        }

        /// <summary>An award-only box: no video to show, the request is over.</summary>
        public void GetTresureBoxAward(TreasureBoxAdvMsg data)
        {
            TreasureBoxViewModle.Instance.bRequesting = false;
        }

        public void ShowRewardWnd(RewardAdvList data)
        {
            RewardViewModle.Instance.bPlayFinish = false;
            Helper.InvokeOnUIAsync(() => RewardViewModle.Instance.ShowAdv?.Invoke());
        }

        public void ShowSmallWindmillWnd(SmallWindmillMsg data)
        {
            SmallWindmillViewModle.Instance.bPlayFinish = false;
            Helper.InvokeOnUIAsync(() => SmallWindmillViewModle.Instance.ShowAdv?.Invoke());
        }

        public void HideReward()
        {
            RewardViewModle.Instance.bPlayFinish = true;
        }

        public void HideSmallWindmill()
        {
            SmallWindmillViewModle.Instance.bPlayFinish = true;
        }

        /// <summary>The live room's volume, which the treasure box video follows.</summary>
        public void SetTreasureBoxSound(double sound)
        {
            var vm = TreasureBoxViewModle.Instance;
            if (vm.SoundInfo == null)
                vm.SoundInfo = new AdvertiseSoundInfo();
            vm.SoundInfo.SoundOutput = sound;
            Helper.InvokeOnUIAsync(() => vm.OnVolumeChanged?.Invoke());
        }

        /// <summary>Windows 7 (6.1), where the ad video is drawn in software.</summary>
        public bool IsWin7CompatibilityMode()
        {
            Version ver = Environment.OSVersion.Version;
            return ver.Major == 6 && ver.Minor == 1;
        }

        public void SetTopWndAsOwner(Window wnd) => new WindowInteropHelper(wnd).Owner = topWindow;
        public void SetToolWndAsOwner(Window wnd) => new WindowInteropHelper(wnd).Owner = toolWindow;
        public void SetZeroAsOwner(Window wnd) => new WindowInteropHelper(wnd).Owner = IntPtr.Zero;

        /// <summary>
        /// Keeps the box's task, award and ad for the window: VideoInfo.Bytes holds the ad and its video
        /// (AdvertiseTrBoxVideoMsg), whose URL the window plays.
        /// </summary>
        internal static void SetTreasureBoxAd(TreasureBoxViewModle vm, TreasureBoxAdvMsg data)
        {
            vm.sAdenvReqUniqId = data.adenvReqUniqId;
            var video = data.VideoInfo;
            if (video != null)
            {
                vm.sTaskId = video.sTaskId;
                vm.bLucky = video.iLucky != 0;
                vm.mExArgs = video.mExArgs;
                vm.sTreasureBoxImage = video.TreasureBoxImage;
                vm.bTreasureBoxImage = !string.IsNullOrEmpty(video.TreasureBoxImage);
                var ad = video.Bytes == null || video.Bytes.Length == 0 ? null : WupHelper.ByteToResp<PriviZa.Rsp.AdvertiseTrBoxVideoMsg>(video.Bytes);
                if (ad?.AdvInfo != null)
                {
                    vm.sId = ad.AdvInfo.Id;
                    vm.sTraceId = ad.AdvInfo.TraceId;
                    vm.sBrand = ad.AdvInfo.Brand;
                    vm.sTitle = ad.AdvInfo.Title;
                    vm.sIconUrl = ad.AdvInfo.IconUrl;
                    vm.sImageUrl = ad.AdvInfo.ImageUrl;
                    vm.sActionTxt = ad.AdvInfo.ActionTxt;
                    vm.sLandingUrl = ad.AdvInfo.LandingUrl;
                    vm.TrBoxLandingType = ad.AdvInfo.LandingType;
                    vm.iTemplateId = ad.AdvInfo.TemplateId;
                    vm.lElementId = ad.AdvInfo.ElementId;
                }
                if (ad?.AdvVideoInfo != null)
                {
                    vm.sVideoUrl = ad.AdvVideoInfo.VideoUrl;
                    vm.iDuration = ad.AdvVideoInfo.VideoDuration;
                }
            }
            var award = data.AwardInfo;
            if (award != null)
            {
                vm.iRound = award.Round;
                vm.iRoundMax = award.RoundMax;
                vm.sAwardDesc = award.AwardDesc;
                vm.vAward.Clear();
                if (award.AwardGiftMap != null)
                {
                    foreach (var gift in award.AwardGiftMap.Values)
                        vm.vAward.Add(new TreasureBoxViewModle.Award { imgUri = gift.AwardImgUrl, num = gift.AwardNum });
                }
            }
        }

        private static void SetVideoPosition(TreasureBoxViewModle vm, VideoPosition pos)
        {
            if (pos == null)
                return;
            vm.iLeft = pos.iLeft;
            vm.iTop = pos.iTop;
            vm.iVideoWidth = pos.iVideoWidth;
            vm.iVideoHeight = pos.iVideoHeight;
            vm.bVideoPlayerVisible = pos.bVideoPlayerVisible;
            vm.iWndMode = pos.iWndMode;
            if (pos.dpiScale > 0)
                vm.dpiScale = pos.dpiScale;
        }
    }
}
