extern alias chatview;
using System.Collections.Generic;
using Wup;
using Xunit;
using ZENTERIX;
using BadgeInfo = chatview::ZENTERIX.BadgeInfo;
using BadgeInfoListRsp = chatview::ZENTERIX.BadgeInfoListRsp;
using FansBadgeVM = chatview::Zenterix.ChatView.Module.FansBadge.FansBadgeVM;
using UseBadgeReq = chatview::ZENTERIX.UseBadgeReq;

namespace Zenterix.Tests
{
    public class ChatFansBadgeTests
    {
        [Fact]
        public void ChosenBadgeIsWornOnlyWhenListedAndTakingOffWearsNone()
        {
            var vm = FansBadgeVM.Instance;
            var badge = new BadgeInfo { lBadgeId = 7001, iBadgeType = 0 };
            vm.FansBadgeList = new BadgeInfoListRsp { vBadgeInfo = new List<BadgeInfo> { new BadgeInfo { lBadgeId = 7000 }, badge } };

            vm.ChangeFansBadgeToWearAsync(7001);
            Assert.Same(badge, vm.CurBadgeInfo);

            vm.ChangeFansBadgeToWearAsync(9999);
            Assert.Same(badge, vm.CurBadgeInfo);

            vm.ChangeFansBadgeToWearAsync(-1);
            Assert.Equal(0, vm.CurBadgeInfo.lBadgeId);
        }

        [Fact]
        public void WearingABadgeAsksLiveuiUseBadgeV2WithItsIdAndType()
        {
            var req = FansBadgeVM.MakeUseBadgeReq(new UserId { lUid = 42 }, new BadgeInfo { lBadgeId = 7001, iBadgeType = 1 }, null);

            Assert.Equal("liveui", req.reqPack.ServantName);
            Assert.Equal("useBadgeV2", req.reqPack.FuncName);
            UseBadgeReq sent = WupHelper.PacketToReq<UseBadgeReq>(req.reqPack);
            Assert.Equal(42, sent.tUserId.lUid);
            Assert.Equal(7001, sent.lBadgeId);
            Assert.Equal(1, sent.iBadgeType);
        }
    }
}
