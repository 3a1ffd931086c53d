extern alias videoplayer;
extern alias homepage2;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelvaTra.MsgBus;
using Wup;
using Wup.Jce;
using Xunit;
using AdvertiseTrackNotice = homepage2::VelreNex.TeldaTix.AdvertiseTrackNotice;
using AdvertiseViewModel = videoplayer::Zenterix.VideoPlayer.Module.Advertise.AdvertiseViewModel;
using ETrackType = homepage2::VelreNex.TeldaTix.ETrackType;
using OfflineAdvViewModel = videoplayer::Zenterix.VideoPlayer.Module.OfflineAdv.OfflineAdvViewModel;
using PlayerVM = videoplayer::Zenterix.VideoPlayer.ViewModel.PlayerVM;

namespace Zenterix.Tests
{
    // The plug-in's PluginImpl needs WPF to load; these go through PlayerVM, to which it hands the
    // watch page's keys, and the ad view models. The view models are single instances.
    [Collection("VideoPlayer")]
    public class VideoPlayerTests
    {
        private class TrackListener : IMsgBus
        {
            public readonly TaskCompletionSource<AdvertiseTrackNotice> Received = new TaskCompletionSource<AdvertiseTrackNotice>();

            public override List<string> AllRegisters()
            {
                return new List<string> { typeof(AdvertiseTrackNotice).ToString() };
            }

            public override void BusRecv(JceStruct jce, IMsgBus sender)
            {
                Received.TrySetResult(WupHelper.JceToResp<AdvertiseTrackNotice>(jce));
            }
        }

        [Fact]
        public void WatchPageEnteringARoomGivesThePlayerItsRoomAndWindow()
        {
            // As 183's PlayerVM sends them: the window handle, then the room under BeginLiving's type name
            // (no living info yet, so nothing is played).
            var living = new VelreNex.WelriVo.BeginLiving { bEnter = true, lPid = 77, iGameId = 3, iRoomId = 5005 };
            PlayerVM.Instance.SetBusData(new Dictionary<string, object> { { "VideoWindowHandle", 4242L } });
            PlayerVM.Instance.SetBusData(new Dictionary<string, object> { { living.GetType().ToString(), living } });

            Assert.Equal(4242L, PlayerVM.Instance.lVideoWindowHandle);
            Assert.True(PlayerVM.Instance.bEnterRoom);
            Assert.Equal(77, PlayerVM.Instance.lPid);
            Assert.Equal(3, PlayerVM.Instance.GetGameId());
            Assert.Equal(5005, PlayerVM.Instance.GetRoomId());
        }

        [Fact]
        public void VolumeChangeOnTheBusReachesThePlayer()
        {
            PlayerVM.Instance.iVolume = 50;
            MsgService.PostMsg(new VelreNex.SolvoVo.ChangeVolume { Changed = -20 }, MsgBusCrossMode.Local);
            Assert.Equal(30, PlayerVM.Instance.iVolume);
            MsgService.PostMsg(new VelreNex.SolvoVo.ChangeVolume { Changed = 90 }, MsgBusCrossMode.Local);
            Assert.Equal(100, PlayerVM.Instance.iVolume);
        }

        [Fact]
        public void PageOfflineAdMessagesShowMuteAndEndTheAd()
        {
            var vm = OfflineAdvViewModel.Instance;
            int shown = 0, finished = 0;
            Action onShow = () => shown++;
            Action onFinish = () => finished++;
            vm.ShowFirstPageAnimationEvent += onShow;
            vm.VideoFinishEvent += onFinish;
            try
            {
                PlayerVM.Instance.SetBusData(new Dictionary<string, object> { { "OfflineAdvToClient", new Dictionary<string, object>
                    { { "TransferVideoUrl", "http://ad/v.mp4" }, { "FirstFrameUrl", "http://ad/f.png" }, { "lUid", 1L }, { "lPid", 77L } } } });
                Assert.True(vm.bShowAdv);
                Assert.Equal("http://ad/v.mp4", vm.sTransferVideoUrl);
                Assert.Equal(77, vm.lPid);
                Assert.Equal(1, shown);

                PlayerVM.Instance.SetBusData(new Dictionary<string, object> { { "OfflineAdvToClient", new Dictionary<string, object> { { "mute", true } } } });
                Assert.True(vm.bVolumeMute);

                // The page closed the ad: its bShowAdv comes with the finish.
                PlayerVM.Instance.SetBusData(new Dictionary<string, object> { { "OfflineAdvToClient", new Dictionary<string, object> { { "finish", true }, { "bShowAdv", false } } } });
                Assert.False(vm.bShowAdv);
                Assert.Equal(1, finished);
            }
            finally
            {
                vm.ShowFirstPageAnimationEvent -= onShow;
                vm.VideoFinishEvent -= onFinish;
            }
        }

        [Fact]
        public async Task AdClickPostsItsTrackWithThePlayState()
        {
            var listener = new TrackListener();
            MsgService.Register(listener);
            try
            {
                var vm = AdvertiseViewModel.Instance;
                vm.sId = "ad-9";
                vm.sLandingUrl = "http://landing";
                vm.iCurrentProgress = 200;
                vm.bVolumeMute = true;
                vm.FirstPageLoaded(11);

                vm.ReportTrack(ETrackType.Click, true);

                var track = await listener.Received.Task.WaitAsync(TimeSpan.FromSeconds(10));
                Assert.Equal((int)ETrackType.Click, track.TrackType);
                Assert.Equal(11, track.ShowType);
                Assert.Equal("ad-9", track.Id);
                Assert.Equal("http://landing", track.LandingUrl);
                Assert.Equal(200, track.AdPlayInfo.CurrentProgress);
                Assert.Equal(0, track.AdPlayInfo.Voice);
            }
            finally
            {
                MsgService.UnRegister(listener);
            }
        }

        [Fact]
        public void BrokenKeyIsLoggedAndTheOthersStillApply()
        {
            // A handle that is no number fails alone; the room in the same call is still taken.
            var living = new VelreNex.WelriVo.BeginLiving { bEnter = true, lPid = 88, iGameId = 4, iRoomId = 6 };
            PlayerVM.Instance.SetBusData(new Dictionary<string, object>
            {
                { "VideoWindowHandle", "not a handle" },
                { living.GetType().ToString(), living }
            });

            Assert.Equal(88, PlayerVM.Instance.lPid);
        }
    }
}
