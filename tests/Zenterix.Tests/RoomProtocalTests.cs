using Wup.Jce;
using Xunit;
using ZENTERIX;

namespace Zenterix.Tests
{
    public class RoomProtocalTests
    {
        private static T RoundTrip<T>(JceStruct src) where T : JceStruct, new()
        {
            JceOutputStream os = new JceOutputStream();
            src.WriteTo(os);
            T dst = new T();
            dst.ReadFrom(new JceInputStream(os.toByteArray()));
            return dst;
        }

        [Fact]
        public void LivingInfoReqCarriesUserId()
        {
            GetLivingInfoReq req = new GetLivingInfoReq();
            req.tId = new UserId { lUid = 1234567890123L, sGuid = "guid", sToken = "token", sZenteRixUA = "pc&1.0", iTokenType = 2 };
            req.lTopSid = 77;
            req.lSubSid = 78;
            req.lPresenterUid = 99;
            req.sPassword = "pw";

            GetLivingInfoReq got = RoundTrip<GetLivingInfoReq>(req);

            Assert.Equal(1234567890123L, got.tId.lUid);
            Assert.Equal("guid", got.tId.sGuid);
            Assert.Equal("token", got.tId.sToken);
            Assert.Equal("pc&1.0", got.tId.sZenteRixUA);
            Assert.Equal(2, got.tId.iTokenType);
            Assert.Equal("", got.tId.sCookie);
            Assert.Equal(77, got.lTopSid);
            Assert.Equal(78, got.lSubSid);
            Assert.Equal(99, got.lPresenterUid);
            Assert.Equal("pw", got.sPassword);
        }
    }
}
