extern alias extraboxs;

using System.Collections.Generic;
using VelreNex.WelriVo;
using Xunit;
using DIYActivityModel = extraboxs::Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel.DIYActivityModel;
using TVViewModel = extraboxs::Zenterix.ExtraBoxs.Module.TVView.ViewModel.TVViewModel;

namespace Zenterix.Tests
{
    // The box plug-in (026): the room its DIY activities and its TV panel take from SetBusData. The
    // button panel's rules (order, registration, room change) have no test: ExtraBtnsMgrModel loads
    // WindowsBase as soon as it is touched.
    public class ExtraBoxsTests
    {
        [Fact]
        public void TheDiyActivitiesFollowTheRoomAndTheAnchorsLivingState()
        {
            var model = DIYActivityModel.Instance;
            model.SetBusData(new Dictionary<string, object>
            {
                { typeof(BeginLiving).ToString(), new BeginLiving { bEnter = true, iLiving = 1, lPid = 2002, iRoomId = 88, iGameId = 1663, sPNick = "anchor" } },
            });
            Assert.Equal(2002, model.lPid);
            Assert.Equal(88, model.iRoomId);
            Assert.Equal("anchor", model.sPresenterNick);
            Assert.True(model.bAnchorStartLive);

            model.SetBusData(new Dictionary<string, object> { { "AnchorLivingEvent", new BeginLiving { bEnter = false } } });
            Assert.False(model.bAnchorStartLive);
            Assert.Equal(2002, model.lPid);
        }

        [Fact]
        public void TheTvPanelTakesTheRoomAndDropsItOnLeaving()
        {
            var tv = TVViewModel.Instance();
            tv.SetBusData(new Dictionary<string, object> { { typeof(BeginLiving).ToString(), new BeginLiving { bEnter = true, lPid = 3003, iGameId = 2336 } } });
            Assert.Equal(3003, tv.lRoomPid);
            Assert.Equal(2336, tv.iRoomGameId);

            tv.SetBusData(new Dictionary<string, object> { { typeof(BeginLiving).ToString(), new BeginLiving { bEnter = false, lPid = 3003 } } });
            Assert.Equal(0, tv.lRoomPid);
        }
    }
}
