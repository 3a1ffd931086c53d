extern alias watchroom;

using Xunit;
using GetLivingInfoRsp = ZENTERIX.GetLivingInfoRsp;
using BeginLiveNotice = ZENTERIX.BeginLiveNotice;
using LiveInfoVM = watchroom::Zenterix.RoomInfo.LiveInfoVM;

namespace Zenterix.Tests
{
    // 017's live room: its info slot shows the living info the room is entered with.
    public class WatchRoomTests
    {
        [Fact]
        public void EnteringARoomShowsItsLiveNoticeAndLeavingClearsIt()
        {
            LiveInfoVM vm = new LiveInfoVM();
            GetLivingInfoRsp rsp = new GetLivingInfoRsp()
            {
                tNotice = new BeginLiveNotice() { sNick = "anchor", sLiveDesc = "title", sGameName = "game", lAttendeeCount = 321 }
            };

            vm.EnterRoom(rsp, true);
            Assert.Equal("anchor", vm.sNick);
            Assert.Equal("title", vm.sLiveDesc);
            Assert.Equal("game", vm.sGameName);
            Assert.Equal(321, vm.lAttendeeCount);

            vm.EnterRoom(rsp, false);
            Assert.Equal("", vm.sNick);
            Assert.Equal(0, vm.lAttendeeCount);
        }
    }
}
