using System.Collections.Generic;
using System.Linq;
using MsgBus;
using Wup;
using Xunit;
using ZENTERIX;
using Zenterix.ReplayBar.Model;
using Zenterix.ReplayBar.ViewModel;

namespace Zenterix.Tests
{
    public class ReplayBarTests
    {
        static List<byte> Notice(long lPid, params int[] times)
        {
            var notice = new MatchPlaybackPointNotice
            {
                lPid = lPid,
                vPoint = times.Select(t => new MatchPlaybackPoint
                {
                    iTime = t,
                    vEvent = new List<MatchPlaybackEventInfo>
                    {
                        new MatchPlaybackEventInfo { iEventTemplate = 1, sBarIcon = "other" },
                        new MatchPlaybackEventInfo { iEventTemplate = 2, sBarIcon = "icon" + t },
                    },
                }).ToList(),
            };
            return WupHelper.RespToBytes(notice).ToList();
        }

        [Fact]
        public void LivePointNoticesOfTheRoomArePlacedOnTheBarAndOldOnesDropOut()
        {
            CenterInfo.Instance().lRoomPid = 7;
            var vm = ReplayVM.Instance();
            vm.lStartTime = 1000;
            List<ReplayPointInfo> shown = null;
            vm.UpdatePosAction = (points, start, end) => shown = points;

            vm.DoReplayPointUpdateNotice(0, Notice(8, 1));
            vm.DoReplayPointUpdateNotice(0, Notice(7, 5, 20));
            vm.NotifyUIUpdatePos();
            Assert.Equal(new long[] { 1005, 1020 }, shown.Select(p => p.lTimeTick));
            Assert.Equal("icon20", shown[1].sBarIcon);

            vm.lStartTime = 1010;
            vm.NotifyUIUpdatePos();
            Assert.Equal(new long[] { 1020 }, shown.Select(p => p.lTimeTick));
        }
    }
}
