extern alias jaltenix;
using System.Linq;
using Wup;
using Xunit;
using UserBarDecoration = jaltenix::ZENTERIX.UserBarDecoration;
using UserBarReq = jaltenix::ZENTERIX.UserBarReq;
using UserBarRsp = jaltenix::ZENTERIX.UserBarRsp;

namespace Zenterix.Tests
{
    // YYVM itself holds WPF-typed members and cannot load here; these go through the structs it sends and reads.
    public class TeamRoomTests
    {
        [Fact]
        public void ChannelUserBarRequestIsPackedAndItsPushIsRead()
        {
            var req = new UserBarReq { tId = new ZENTERIX.UserId { lUid = 5 }, lTid = 11, lSid = 22 };
            var pack = WupHelper.MakeupPacket(WupHelper.MakeupPacket(req, "ActivityUIServer", "getUserBar").Encode());

            Assert.Equal("getUserBar", pack.FuncName);
            var sent = pack.Get<UserBarReq>("tReq");
            Assert.Equal(new long[] { 5, 11, 22 }, new[] { sent.tId.lUid, sent.lTid, sent.lSid });

            // Push 6051 hands the bar over as bare struct bytes.
            var rsp = new UserBarRsp
            {
                lUid = 5, sNickName = "nick", iUserLevel = 7, iGuardLv = 3,
                tInfo = new ZENTERIX.NobleInfo { iNobleLevel = 4 },
                tDecoration = new UserBarDecoration { sTitle = "t", sUrl = "u" }
            };
            var read = rsp.RespToBytes().ByteToResp<UserBarRsp>();

            Assert.Equal("nick", read.sNickName);
            Assert.Equal(new[] { 7, 3, 4 }, new[] { read.iUserLevel, read.iGuardLv, read.tInfo.iNobleLevel });
            Assert.Equal("u", read.tDecoration.sUrl);
        }
    }
}
