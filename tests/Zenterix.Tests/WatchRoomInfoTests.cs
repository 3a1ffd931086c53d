using System.Collections.Generic;
using Xunit;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdRoomMgr;
using Zenterix.PlayerModel.VideoFunc;

namespace Zenterix.Tests
{
    public class WatchRoomInfoTests
    {
        // The room's tool bar sets the keywords on WatchRoomInfo; the player filters with the one list.
        [Fact]
        public void KeywordsSetOnTheRoomAreTheOnesThePlayerFiltersWith()
        {
            var room = Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo;
            room.BulletScreenFilterKeywords.SetBulletScreenFilterKeywords(new List<string> { "Spam" });
            try
            {
                Assert.True(BulletScreenFilterKeywords.Instance().IsContainKeyword("no SPAM here"));
                Assert.False(BulletScreenFilterKeywords.Instance().IsContainKeyword("hello"));
            }
            finally
            {
                room.BulletScreenFilterKeywords.SetBulletScreenFilterKeywords(new List<string>());
            }
        }

        [Fact]
        public void SpeakingFollowsTheRoomManagersAnswerAndIsRefusedWithoutOne()
        {
            var role = Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo.UserRoomRole;
            Assert.False(role.IsUserCanSpeak());

            bool bAllowed = false;
            CommImpl.Impl.RegisterFunc(typeof(IsUserCanSpeakReq), obj =>
                ((IsUserCanSpeakReq)obj).act(new IsUserCanSpeakRsp { bCanSpeak = bAllowed }));
            try
            {
                Assert.False(role.IsUserCanSpeak());
                bAllowed = true;
                Assert.True(role.IsUserCanSpeak());
            }
            finally
            {
                CommImpl.Impl.UnregisterFunc(typeof(IsUserCanSpeakReq));
            }
        }
    }
}
