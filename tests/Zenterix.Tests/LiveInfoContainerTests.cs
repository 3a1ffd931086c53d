extern alias liveinfo;
using Xunit;
using GuildTypeUtil = liveinfo::Zenterix.LiveInfoContainer.Util.GuildTypeUtil;

namespace Zenterix.Tests
{
    /// <summary>
    /// The live info container (Zenterix.LiveInfoContainer): the guild name its association pane
    /// shows from the guild's type bits. Its view models dispatch to the UI thread or build views,
    /// which do not run here.
    /// </summary>
    public class LiveInfoContainerTests
    {
        [Fact]
        public void GuildName_DiamondBitWinsOverPlatinum_NoBitIsCommon()
        {
            Assert.Equal("钻石公会", GuildTypeUtil.GetGuildTypeName(2 | 4));
            Assert.Equal("白金公会", GuildTypeUtil.GetGuildTypeName(2));
            Assert.Equal("普通公会", GuildTypeUtil.GetGuildTypeName(1));
        }
    }
}
