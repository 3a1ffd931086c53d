extern alias homepage;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using BelvaTra.Net;
using Wup;
using Xunit;
using CategoryGameItemInfo = homepage::Zenterix.HomePage.Model.CategoryGameItemInfo;
using GameCategoryManager = homepage::Zenterix.HomePage.Model.GameCategoryManager;
using Zx = homepage::ZENTERIX;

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

        // The getAllCategoryGame reply handled by a fresh manager, so the shared search index is left alone.
        private static GameCategoryManager AllCategories(Zx.AllGameMd5Info games, params string[] names)
        {
            var rsp = new Zx.GetAllCategoryGameRsp { vCategoryInfo = new List<Zx.CategoryInfo>(), tAllGameMd5Info = games };
            foreach (string name in names)
            {
                rsp.vCategoryInfo.Add(new Zx.CategoryInfo { sCategoryName = name, vCategoryGameList = new List<Zx.GameChangeInfo> { new Zx.GameChangeInfo { iGameId = 5 } } });
            }
            var manager = new GameCategoryManager();
            var pack = WupHelper.MakeupPacket(rsp, "liveui", "getAllCategoryGame", "tRsp");
            typeof(GameCategoryManager).GetMethod("OnReqAllClassDataFinish", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager, new object[] { new TafRsp { rspPack = WupHelper.MakeupPacket(pack.Encode()) } });
            return manager;
        }

        [Fact]
        public void AllCategories_RecommendAGameOfTwoCategoriesOnce()
        {
            var games = new Dictionary<int, Zx.GameFixInfo> { { 5, new Zx.GameFixInfo { iGameId = 5, sGameFullName = "Dota2" } } };
            var manager = AllCategories(new Zx.AllGameMd5Info { tMapGameFixInfo = new Zx.MapGameFixInfo { mGameFixInfo = games } }, "MOBA", "Hot");

            Assert.Equal(2, manager.GetAllGameCategoryList().Count);
            Assert.Single(manager.GetRecommendGameClassList());
        }

        [Fact]
        public void AllCategories_WithoutGameMapAreStillListed()
        {
            var manager = AllCategories(null, "MOBA");

            Assert.True(manager.HasFetched());
            Assert.Single(manager.GetAllGameCategoryList());
        }
    }
}
