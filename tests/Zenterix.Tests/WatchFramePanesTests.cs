extern alias barrage;
using System.Collections.Generic;
using Xunit;
using BulletScreenFilterKeywords = barrage::Zenterix.ViewFrame.BarrageView.BulletScreenFilterKeywords;

namespace Zenterix.Tests
{
    /// <summary>
    /// The live-room frame's panes (070 barrage, ...): only their rules that touch no WPF type.
    /// </summary>
    public class WatchFramePanesTests
    {
        [Fact]
        public void Barrage_keyword_filter_ignores_case()
        {
            var filter = new BulletScreenFilterKeywords();
            filter.SetBulletScreenFilterKeywords(new List<string> { "SpAm" });

            Assert.True(filter.IsContainKeyword("buy SPAM here"));
            Assert.False(filter.IsContainKeyword("hello"));
        }

        [Fact]
        public void Barrage_keyword_filter_is_emptied_by_a_null_list()
        {
            var filter = new BulletScreenFilterKeywords();
            filter.SetBulletScreenFilterKeywords(new List<string> { "spam" });
            filter.SetBulletScreenFilterKeywords(null);

            Assert.False(filter.IsContainKeyword("spam"));
        }
    }
}
