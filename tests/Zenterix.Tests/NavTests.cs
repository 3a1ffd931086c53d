extern alias navview;
extern alias navibar;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Wup.Jce;
using Xunit;
using GameGroup = navview::Zenterix.NavContainer.NavCfg.GameGroup;
using GameItem = navview::Zenterix.NavContainer.NavCfg.GameItem;
using HistoryItem = navibar::Zenterix.NaviBar.LocalProtocal.HistoryItem;
using LocalHistoryRecord = navibar::Zenterix.NaviBar.LocalProtocal.LocalHistoryRecord;
using NavViewCfg = navview::Zenterix.NavContainer.NavCfg.NavViewCfg;

namespace Zenterix.Tests
{
    public class NavTests
    {
        private static T RoundTrip<T>(JceStruct st) where T : JceStruct, new()
        {
            var os = new JceOutputStream();
            st.WriteTo(os);
            var back = new T();
            back.ReadFrom(new JceInputStream(os.toByteArray()));
            return back;
        }

        /// <summary>The nav layout pushed as PCNavCfgData (base64 of a NavViewCfg) decodes to its groups and games.</summary>
        [Fact]
        public void NavConfigDecodesGroupsAndGames()
        {
            var cfg = new NavViewCfg
            {
                vGroupList = new List<GameGroup>
                {
                    new GameGroup
                    {
                        sName = "网游竞技",
                        vGameList = new List<GameItem> { new GameItem { sGameName = "英雄联盟", iGameId = 1, iIsHot = 1 } }
                    }
                }
            };
            var os = new JceOutputStream();
            cfg.WriteTo(os);
            var pushed = Convert.ToBase64String(os.toByteArray());

            var decoded = new NavViewCfg();
            decoded.ReadFrom(new JceInputStream(Convert.FromBase64String(pushed)));

            var group = Assert.Single(decoded.vGroupList);
            Assert.Equal("网游竞技", group.sName);
            var game = Assert.Single(group.vGameList);
            Assert.Equal("英雄联盟", game.sGameName);
            Assert.Equal(1, game.iGameId);
            Assert.Equal(1, game.iIsHot);
        }

        /// <summary>The navigation bar's saved history keeps each user's rooms with avatar and game id.</summary>
        [Fact]
        public void SavedHistoryKeepsRoomsPerUser()
        {
            var record = new LocalHistoryRecord
            {
                vHistory = new Dictionary<long, ObservableCollection<HistoryItem>>
                {
                    [42] = new ObservableCollection<HistoryItem>
                    {
                        new HistoryItem { lUid = 7, sNick = "n", sAvtar = "a.png", sGame = "g", sLiveDesc = "d", iGameId = 393 }
                    }
                }
            };

            var back = RoundTrip<LocalHistoryRecord>(record);

            var item = Assert.Single(back.vHistory[42]);
            Assert.Equal(7, item.lUid);
            Assert.Equal("a.png", item.sAvtar);
            Assert.Equal(393, item.iGameId);
        }
    }
}
