extern alias calrolia;
using System;
using System.Collections.Generic;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using Wup;
using Wup.Jce;
using Xunit;
using BoxItem = calrolia::CalroLia.Model.BoxItem;
using GrayFilterManager = calrolia::CalroLia.Helper.GrayFilterManager;
using WelfareVm = calrolia::CalroLia.ViewModel.WelfareVm;
using Zx = calrolia::ZENTERIX;

namespace Zenterix.Tests
{
    public class WelfareTests
    {
        private static TafRsp Answer<T>(T rsp, object context = null, int retCode = 0) where T : JceStruct
        {
            var pack = WupHelper.MakeupPacket(rsp, "wupui", "test", "tRsp");
            return new TafRsp { rspPack = WupHelper.MakeupPacket(pack.Encode()), retCode = retCode, reqContext = context };
        }

        private static Zx.LiveBoxInfo Box(int id, int bizType, int status, int timeWait)
        {
            return new Zx.LiveBoxInfo { iId = id, iBizType = bizType, iStatus = status, iTimeWait = timeWait, vAward = new List<Zx.LiveBoxAward>() };
        }

        [Fact]
        public void BoxListAnswerBecomesTheRoomsBoxes()
        {
            var vm = WelfareVm.Instance;
            var rsp = new Zx.GetLiveBoxGrowthTimingBoxRsp
            {
                tModule = new Zx.LiveBoxGrowthTimingBoxModule
                {
                    sTitle = "room boxes",
                    vBox = new List<Zx.LiveBoxInfo> { Box(1, 0, 0, 125), Box(2, 105, 1, 0), Box(3, 102, 0, 0) }
                }
            };
            vm.OnGetLiveBoxGrowthTimingBox(Answer(rsp));

            Assert.Equal("room boxes", vm.BoxTitle);
            Assert.Equal(new[] { 1, 2, 3 }, new[] { vm.BoxItems[0].TaskId, vm.BoxItems[1].TaskId, vm.BoxItems[2].TaskId });
            Assert.Equal("02:05", vm.BoxItems[0].ButtonText);
            Assert.Equal("领取", vm.BoxItems[1].ButtonText);
            Assert.Equal("看视频", vm.BoxItems[2].ButtonText);
            // One claimable box lights the entrance's red point.
            Assert.Equal(1, vm.TaskFinishCount);
            Assert.True(vm.IsRedPoint);

            // The countdown moves the timing box only; the ad box waits for its video.
            vm.BoxTimerTick();
            Assert.Equal(124, vm.BoxItems[0].TimeWait);
            Assert.Equal("02:04", vm.BoxItems[0].ButtonText);
            Assert.Equal(0, vm.BoxItems[2].TimeWait);

            // A failed answer keeps the boxes shown.
            vm.OnGetLiveBoxGrowthTimingBox(Answer(rsp, null, 500));
            Assert.Equal(3, vm.BoxItems.Count);
        }

        [Fact]
        public void LeavingTheRoomEndsTheRoomsBoxes()
        {
            var vm = WelfareVm.Instance;
            vm.OnEnterRoom(new VelreNex.WelriVo.BeginLiving { bEnter = true, lPid = 9, iGameId = 2 });
            vm.OnGetLiveBoxGrowthTimingBox(Answer(new Zx.GetLiveBoxGrowthTimingBoxRsp
            {
                tModule = new Zx.LiveBoxGrowthTimingBoxModule { vBox = new List<Zx.LiveBoxInfo> { Box(1, 0, 0, 125) } }
            }));

            // The room's leave comes as BeginLiving with bEnter false, as the page hands it to the box plug-in.
            vm.OnEnterRoom(new VelreNex.WelriVo.BeginLiving { bEnter = false, lPid = 9 });

            Assert.Equal(0, vm.AnchorPid);
            Assert.Empty(vm.BoxItems);
        }

        [Fact]
        public void ATaskAddressWithoutAnActionOpensInTheBrowserWithTheWebToken()
        {
            // 089's task button (OnTaskClick) compiles against WPF (its QR code), so 096's action it
            // hands the address to is called here; throwing in the token hook keeps the browser shut.
            string asked = null;
            LoginService.Instance.FuncWebtokenUri = url => { asked = url; throw new InvalidOperationException(); };
            try
            {
                DaldeVio.Module.Welfare.ViewModel.WelfareVm.OnCallZenterixAction("https://hd.streamsite.example/h5/task?id=4");

                Assert.Equal("https://hd.streamsite.example/h5/task?id=4", asked);
            }
            finally
            {
                LoginService.Instance.FuncWebtokenUri = null;
            }
        }

        [Fact]
        public void AwardAnswerShowsTheAwardOnlyWhenTheBoxWasGiven()
        {
            var vm = WelfareVm.Instance;
            var box = new BoxItem { TaskId = 7, BoxType = 105, Status = 1 };
            vm.AwardVisible = false;

            var refused = new Zx.AwardLiveBoxRsp { iBoxStatus = 0, tAuth = new Zx.LiveBoxAuthInfo { iId = 3, sContent = "verify first" } };
            vm.OnAwardLiveBox(Answer(refused, box));
            Assert.False(vm.AwardVisible);
            Assert.Equal(1, box.Status);
            Assert.Equal("verify first", vm.PopupToastInfo.ToastText);

            vm.OnAwardLiveBox(Answer(refused, box, 927));
            Assert.Equal("绑定手机后才能继续领取宝箱哦~", vm.PopupToastInfo.ToastText);

            var given = new Zx.AwardLiveBoxRsp
            {
                iBoxStatus = 0,
                tAuth = new Zx.LiveBoxAuthInfo { iId = 0 },
                vAward = new List<Zx.LiveBoxAward> { new Zx.LiveBoxAward { iType = 8, iCount = 20, sName = "silver" } }
            };
            vm.OnAwardLiveBox(Answer(given, box));
            Assert.True(vm.AwardVisible);
            Assert.Equal(2, box.Status);
            Assert.Equal("已领取", box.ButtonText);
            Assert.Equal(20, Assert.Single(vm.AwardInfo).Count);
        }

        [Fact]
        public void GrayFilterNoticeOnTheBusGreysTheWindowAboveLevelTwo()
        {
            Assert.NotNull(WelfareVm.Instance);
            MsgService.PostMsg(new VelreNex.HYShader.GrayFilterNotice { GrayFilterLevel = 3 });
            Assert.True(GrayFilterManager.Instance.GetWelfareCenterActGrayFilter());
            MsgService.PostMsg(new VelreNex.HYShader.GrayFilterNotice { GrayFilterLevel = 2 });
            Assert.False(GrayFilterManager.Instance.GetWelfareCenterActGrayFilter());
        }
    }
}
