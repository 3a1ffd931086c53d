extern alias extraboxs;

using System.Collections.Generic;
using System.Linq;
using VelreNex.WelriVo;
using Xunit;
using ExtraBtnsMgrModel = extraboxs::Zenterix.ExtraBoxs.Module.MoreButton.ViewModel.ExtraBtnsMgrModel;
using ExtraBtnsData = extraboxs::Zenterix.ExtraBoxs.Module.MoreButton.ViewModel.ExtraBtnsData;
using ExtraBtnsType = extraboxs::Zenterix.ExtraBoxs.Module.MoreButton.ExtraBtnsType;
using DIYActivityModel = extraboxs::Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel.DIYActivityModel;

namespace Zenterix.Tests
{
    // The box plug-in (026): the buttons of its panel (which types it takes, their order, what a
    // room change clears) and the room that its DIY activities read.
    public class ExtraBoxsTests
    {
        private static ExtraBtnsMgrModel Panel()
        {
            var panel = ExtraBtnsMgrModel.Instance;
            panel.LoadActivityCtrls();
            panel.vButtonListSave = new List<ExtraBtnsData>();
            return panel;
        }

        private static List<ExtraBtnsType> Order(ExtraBtnsMgrModel panel)
        {
            return panel.vButtonListSave.Select(b => b.ExtraBtnsType).ToList();
        }

        [Fact]
        public void ButtonsStandByWeightThenId()
        {
            var panel = Panel();
            panel.ShowExtraButton(1, true, "百宝箱", 50, 3);
            panel.ShowExtraButton(2, true, "玩种豆", 80, 7);
            panel.ShowExtraButton(6, true, "下单", 80, 2);

            Assert.Equal(new List<ExtraBtnsType> { ExtraBtnsType.kExtraAccompanyOrder, ExtraBtnsType.kExtraGamble, ExtraBtnsType.kExtraTreasureBox }, Order(panel));
        }

        [Fact]
        public void AnUnregisteredTypeIsDroppedAndAHideRemovesTheButton()
        {
            var panel = Panel();
            panel.ShowExtraButton((int)ExtraBtnsType.kExtraTVView, true, "上电视", 90, 1);
            panel.ShowExtraButton(2, true, "玩种豆", -1);
            Assert.Equal(new List<ExtraBtnsType> { ExtraBtnsType.kExtraGamble }, Order(panel));

            panel.ShowExtraButton(2, true, "玩种豆", -1);
            Assert.Single(panel.vButtonListSave);

            panel.ShowExtraButton(2, false, "玩种豆", -1);
            Assert.Empty(panel.vButtonListSave);
        }

        [Fact]
        public void ARoomChangeClearsOnlyTheTreasureBox()
        {
            var panel = Panel();
            panel.ShowExtraButton(1, true, "百宝箱", -1);
            panel.ShowExtraButton(8, true, "接待数据", -1);

            panel.HandleBeginLiving(new BeginLiving { bEnter = true, lPid = 1001, iRoomId = 77, iGameId = 2336 });

            Assert.Equal(new List<ExtraBtnsType> { ExtraBtnsType.kExtraJiaoYouReceptionCtrl }, Order(panel));
            Assert.Equal(1001, panel.lRoomPid);
        }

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
    }
}
