extern alias chatview;
extern alias order;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using DaldeVio.Module.Advertise.Model;
using PriviZa.Config;
using PriviZa.Rsp;
using VelreNex.WelriVo;
using Xunit;
using ChatVM = chatview::Zenterix.ChatView.ViewModel.ChatViewVM;
using ETrackType = chatview::PriviZa.ETrackType;
using NewHsReportInfo = order::PriviZa.Report.NewHsReportInfo;

namespace Zenterix.Tests
{
    public class ChatTopBannerAdvTests
    {
        private static BannerAdvInfo Banner(long lPid)
        {
            // The banner as 096's BannerAdvVM fills it from the ad answer.
            var info = new BannerAdvInfo();
            var advInfo = new AdvertiseInfo { Id = "ad-1", RoomPid = lPid, AdvUuid = "uuid-1", LandingUrl = "https://example.com/land", ActionTxt = "go", ImageUrl = "https://example.com/a.png", ShowSec = 12, TemplateId = 2024 };
            info.advInfo = advInfo;
            info.sRspTraceId = "rsp-trace";
            info.SetMediaInfo(new AdvertiseVideoInfo(), advInfo, null, new AdvertiseSoundInfo());
            return info;
        }

        [Fact]
        public void AnImageBannerShowsOnTopOfTheChatForItsRoomAndItsClickIsReported()
        {
            var vm = ChatVM.Instance;
            long shownFor = 0;
            vm.OnMeShowMediaAdv = pid => shownFor = pid;
            try
            {
                vm.ShowBannerAdv(Banner(5005));

                Assert.Equal(5005, shownFor);
                Assert.True(vm.AdChatViewTop);
                Assert.False(vm.bMeVideoAdv);
                Assert.Equal(12, vm.iMeShowSec);
                Assert.Equal("https://example.com/land", vm.sMeLandingUrl);

                vm.iMePlayProgress = 3500;
                var notice = vm.MakeTrackNotice(ETrackType.Click, true, new NewHsReportInfo { AdStyle = "bigarea", AdClickArea = "body" });
                Assert.Equal((int)ETrackType.Click, notice.TrackType);
                Assert.Equal("ad-1", notice.Id);
                Assert.Equal("https://example.com/land", notice.LandingUrl);
                Assert.Equal(3500, notice.AdPlayInfo.PlayProgress);
                Assert.Equal("body", notice.NewAdHsReportInfo.AdClickArea);
                Assert.False(notice.CloseNeedEnv);

                vm.CloseBanner();
                Assert.False(vm.AdChatViewTop);
            }
            finally
            {
                vm.OnMeShowMediaAdv = null;
            }
        }

        [Fact]
        public void ThePreRollAwardIsClaimedByItsTaskOnlyWhenThePlayerHandedOne()
        {
            var vm = ChatVM.Instance;
            vm.ShowBannerAdv(Banner(5005));

            vm.SetBusData(new Dictionary<string, object> { { "PreRollAwardUpdate", null } });
            Assert.Null(vm.MakePreRollAwardReq());

            vm.SetBusData(new Dictionary<string, object> { { "PreRollAwardUpdate", new AdAwardInfo { sTraceId = "rsp-trace", TaskId = "task-8", iBusiness = 8 } } });
            var req = vm.MakePreRollAwardReq();
            Assert.Equal("task-8", req.TaskId);
            Assert.Equal(8, req.iBusiness);
            Assert.Equal("uuid-1", req.ADuUid);
            Assert.Equal((int)chatview::PriviZa.EAdvertiseType.PreRollReq, req.ReqAdvType);

            vm.SetBusData(new Dictionary<string, object> { { "PreRollAwardUpdate", null } });
        }
    

        [Fact]
        public void EnteringAnotherRoomDropsTheBannerButTheSameRoomKeepsIt()
        {
            var vm = ChatVM.Instance;
            int dropped = 0;
            vm.OnMeRefreshRoom = () => dropped++;
            try
            {
                MsgService.PostMsg(new BeginLiving { bEnter = true, lPid = 6006, iRoomId = 1 });
                Assert.Equal(1, dropped);
                MsgService.PostMsg(new BeginLiving { bEnter = true, lPid = 6006, iRoomId = 1 });
                Assert.Equal(1, dropped);
            }
            finally
            {
                vm.OnMeRefreshRoom = null;
                MsgService.PostMsg(new BeginLiving { bEnter = false, lPid = 6006 });
            }
        }
}
}
