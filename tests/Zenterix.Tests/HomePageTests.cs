extern alias homepage;
using System.Collections.Generic;
using System.Threading;
using Xunit;
using CategoryGameItemInfo = homepage::Zenterix.HomePage.Model.CategoryGameItemInfo;
using GameCategoryManager = homepage::Zenterix.HomePage.Model.GameCategoryManager;

namespace Zenterix.Tests
{
    /// <summary>
    /// The home page's (156) game search: the index built from the category list, searched by keyword.
    /// </summary>
    public class HomePageTests
    {
        [Fact]
        public void GameSearch_FindsNamesByTrimmedLoweredKeyword()
        {
            var manager = GameCategoryManager.Instance;
            manager.InitSearchInfoList(new List<CategoryGameItemInfo>
            {
                new CategoryGameItemInfo { sGameName = "Dota2", iGameId = 7 },
                new CategoryGameItemInfo { sGameName = "英雄联盟", iGameId = 1 },
                new CategoryGameItemInfo { sGameName = "   ", iGameId = 9 },
            });

            // The index is rebuilt on a worker thread.
            List<CategoryGameItemInfo> found = manager.SearchGameByKeyword(" DOTA ");
            for (int i = 0; i < 100 && found.Count == 0; i++)
            {
                Thread.Sleep(20);
                found = manager.SearchGameByKeyword(" DOTA ");
            }

            Assert.Single(found);
            Assert.Equal(7, found[0].iGameId);
            Assert.Equal("Dota2", found[0].sGameName);

            var chinese = manager.SearchGameByKeyword("联盟");
            Assert.Single(chinese);
            Assert.Equal(1, chinese[0].iGameId);

            Assert.Empty(manager.SearchGameByKeyword("   "));
            Assert.Empty(manager.SearchGameByKeyword("csgo"));
        }
    }
}
