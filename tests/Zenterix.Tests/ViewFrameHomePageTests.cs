extern alias homepage;
extern alias viewhome;
using System.Collections.Generic;
using Xunit;
using CategoryInfo = homepage::ZENTERIX.CategoryInfo;
using GameChangeInfo = homepage::ZENTERIX.GameChangeInfo;
using GameFixInfo = homepage::ZENTERIX.GameFixInfo;
using GetAllCategoryGameRsp = homepage::ZENTERIX.GetAllCategoryGameRsp;
using AllGameMd5Info = homepage::ZENTERIX.AllGameMd5Info;
using MapGameFixInfo = homepage::ZENTERIX.MapGameFixInfo;
using UserRecItem = homepage::ZENTERIX.UserRecItem;
using UserRecListRsp = homepage::ZENTERIX.UserRecListRsp;
using GameItemGroup = viewhome::Zenterix.ViewFrame.HomePage.Model.GameItemGroup;
using HomeListReader = viewhome::Zenterix.ViewFrame.HomePage.ViewModel.HomeListReader;

namespace Zenterix.Tests
{
    public class ViewFrameHomePageTests
    {
        [Fact]
        public void HomePage_MatchAnswer_ReadsHotLives()
        {
            string sResponse = "{\"status\":\"200\",\"data\":{\"hotLivedataLs\":[{\"nick\":\"a\",\"uid\":\"11\",\"channel\":\"22\",\"liveChannel\":\"33\",\"totalCount\":\"5\"}]}}";

            var vLives = HomeListReader.ParseMatchLives(sResponse);

            Assert.Single(vLives);
            Assert.Equal("a", vLives[0].sNick);
            Assert.Equal(11, vLives[0].lUid);
            Assert.Equal(22, vLives[0].lChannelId);
            Assert.Equal(33, vLives[0].lSubchannel);
            Assert.Equal("5", vLives[0].sAudienceCount);
        }

        [Fact]
        public void HomePage_MatchAnswer_OtherStatusIsDropped()
        {
            Assert.Null(HomeListReader.ParseMatchLives("{\"status\":\"500\",\"data\":{}}"));
            Assert.Null(HomeListReader.ParseMatchLives(""));
        }

        [Fact]
        public void HomePage_GameLives_KeepLivesWithRoomAndBadges()
        {
            var rsp = new UserRecListRsp();
            rsp.vItems = new List<UserRecItem>
            {
                new UserRecItem { iContentType = 2, sTitle = "ad" },
                new UserRecItem
                {
                    iContentType = 1, sTitle = "x\ny", sNickName = "n", sAction = "live?channelid=7&subid=8&liveuid=9&bad",
                    vCornerMarks = new List<ZENTERIX.CornerMark>
                    {
                        new ZENTERIX.CornerMark { iPos = 4, sText = "1.2万" },
                        new ZENTERIX.CornerMark { iPos = 2, sText = "蓝光4M" },
                        new ZENTERIX.CornerMark { iPos = 1, sText = "new" },
                    },
                },
            };

            var vLives = HomeListReader.ToLiveItems(rsp, 1);

            Assert.Single(vLives);
            Assert.Equal("x y", vLives[0].sLiveDesc);
            Assert.Equal(7, vLives[0].lChannelId);
            Assert.Equal(8, vLives[0].lSubchannel);
            Assert.Equal(9, vLives[0].lUid);
            Assert.Equal("1.2万", vLives[0].sAudienceCount);
            Assert.Equal("蓝光4M", vLives[0].sBlueLight);
            Assert.Equal("", vLives[0].sRightTopNormal);
            Assert.Equal("new", vLives[0].sLeftTopNormal);
        }

        [Fact]
        public void HomePage_Categories_FillGroupsInOrderWithNamedGamesOnly()
        {
            var rsp = new GetAllCategoryGameRsp();
            rsp.vCategoryInfo = new List<CategoryInfo>
            {
                new CategoryInfo { iCategoryId = 1, sCategoryName = "online", vCategoryGameList = new List<GameChangeInfo> { new GameChangeInfo { iGameId = 10 }, new GameChangeInfo { iGameId = 99 } } },
                new CategoryInfo { iCategoryId = 2, sCategoryName = "single", vCategoryGameList = new List<GameChangeInfo> { new GameChangeInfo { iGameId = 20 } } },
            };
            rsp.tAllGameMd5Info = new AllGameMd5Info { tMapGameFixInfo = new MapGameFixInfo { mGameFixInfo = new Dictionary<int, GameFixInfo>
            {
                { 10, new GameFixInfo { iGameId = 10, sGameFullName = "ten" } },
                { 20, new GameFixInfo { iGameId = 20, sGameFullName = "twenty" } },
            } } };
            var online = new GameItemGroup();
            var single = new GameItemGroup();

            HomeListReader.FillGroups(rsp, online, single, new GameItemGroup());

            Assert.Single(online.vHotLiveItems);
            Assert.Equal("ten", online.vHotLiveItems[0].sGameName);
            Assert.Equal(10, online.iCurHotGameId);
            Assert.Equal("single", single.sGameName);
            Assert.Equal(20, single.vHotLiveItems[0].iGameID);
        }
    }
}
