extern alias giftbanner;
extern alias login;
using System.Collections.Generic;
using System.Linq;
using Wup.Jce;
using Xunit;
using EffectViewModel = giftbanner::Zenterix.WatchFrame.GiftWorldBanner.Effect.EffectViewModel;
using GiftWorldBannerImpl = giftbanner::Zenterix.WatchFrame.GiftWorldBanner.GiftWorldBannerImpl;
using GiftWorldBannerModel = giftbanner::Zenterix.WatchFrame.GiftWorldBanner.ViewModel.GiftWorldBannerModel;
using GiftWorldBannerViewModel = giftbanner::Zenterix.WatchFrame.GiftWorldBanner.ViewModel.GiftWorldBannerViewModel;
using NobleBase = login::ZENTERIX.NobleBase;
using NobleEffectModel = giftbanner::Zenterix.WatchFrame.GiftWorldBanner.Effect.NobleEffectModel;
using PropertyImpl = Zenterix.Converter.Interface.PropertyImpl;
using PropExternalInfo = Zenterix.Converter.Interface.PropExternalInfo;

namespace Zenterix.Tests
{
    /// <summary>
    /// The gift banner pane (181, Zenterix.WatchFrame.GiftWorldBanner): the gift broadcasts it
    /// registers go into the banner queue of its view model; the layouts and the horse race need WPF.
    /// </summary>
    public class GiftWorldBannerTests
    {
        private const long kUriItemConsumTopNotice = 6502;

        public GiftWorldBannerTests()
        {
            global::MsgBus.CenterInfo.Instance().bFilterVideoEffect = false;
            global::MsgBus.CenterInfo.Instance().bRoomFreezed = false;
            global::MsgBus.CenterInfo.Instance().iUpdatePropBannerWaitNum = 100;
            PropertyImpl.ResetPropExternalInfo();
            Drain();
        }

        private static List<object> Drain()
        {
            var queued = new List<object>();
            object item;
            while ((item = GiftWorldBannerViewModel.Instance().GetOneGiftWorldBannerData()) != null)
            {
                queued.Add(item);
            }
            return queued;
        }

        private static void Push(int propId, long senderUid, int upgradeLevel = 0)
        {
            var pack = new ZENTERIX.SendItemNoticeWordBroadcastPacket
            {
                iItemType = propId, iItemCount = 1, lSenderUid = senderUid, sSenderNick = "sender",
                lPresenterUid = 300, sPresenterNick = "presenter", lSid = 100, lSubSid = 200, iUpgradeLevel = upgradeLevel
            };
            var os = new JceOutputStream();
            pack.WriteTo(os);
            GiftWorldBannerImpl.GetRegisterList()[kUriItemConsumTopNotice](kUriItemConsumTopNotice, os.toByteArray().ToList());
        }

        [Fact]
        public void AGiftBroadcastIsQueuedAsABannerWithTheRoomOfThePresenter()
        {
            Push(12, 7);

            var model = Assert.IsType<GiftWorldBannerModel>(Assert.Single(Drain()));
            Assert.Equal(12, model.PropId);
            Assert.Equal(7, model.lSenderId);
            Assert.Equal("presenter", model.PresenterNick);
            Assert.Equal(100, model.lTid);
            Assert.Equal(200, model.lSid);
            Assert.Equal(300, model.lPid);
            Assert.False(model.bUpdateState);
        }

        [Fact]
        public void PlainBannersOfAnUpgradableGiftGiveWayToItsUpgradeOnceTooManyWait()
        {
            var info = new PropExternalInfo();
            info.dictUpdatePropertyIds.Add(20, 1);
            PropertyImpl.SetPropertyExternalInfo(info);
            global::MsgBus.CenterInfo.Instance().iUpdatePropBannerWaitNum = 2;

            Push(20, 7);
            Push(20, 7);
            Push(20, 7, 1);

            var model = Assert.IsType<GiftWorldBannerModel>(Assert.Single(Drain()));
            Assert.True(model.bUpdateState);
        }

        [Fact]
        public void TheQueueHoldsAtMostTwoHundredGiftBanners()
        {
            for (int i = 0; i < 201; ++i)
            {
                Push(12, i);
            }

            Assert.Equal(200, Drain().Count);
        }

        [Fact]
        public void NobleLightingAndLevelUpBroadcastsQueueNobleEffectsInFullScreen()
        {
            var center = global::MsgBus.CenterInfo.Instance();
            bool bFullScreen = center.bRoomFullScreen;
            center.bRoomFullScreen = true;
            try
            {
                while (EffectViewModel.Instance().GetOneEffectModel() != null)
                {
                }
                var lighting = new giftbanner::ZENTERIX.NobleNotice
                {
                    tNobleInfo = new NobleBase { lUid = 7, iOpenFlag = 1, lPid = center.lRoomPid, tLevel = new ZENTERIX.NobleLevelInfo { iNobleLevel = 3 } }
                };
                var levelUp = new giftbanner::ZENTERIX.NobleLevelNotice
                {
                    tNobleInfo = new NobleBase { lUid = 8, lPid = center.lRoomPid, tLevel = new ZENTERIX.NobleLevelInfo { iNobleLevel = 6, iAttrType = 66 } }
                };
                foreach (var (lUri, pack) in new (long, JceStruct)[] { (1001, lighting), (1006, levelUp) })
                {
                    var os = new JceOutputStream();
                    pack.WriteTo(os);
                    GiftWorldBannerImpl.GetRegisterList()[lUri](lUri, os.toByteArray().ToList());
                }

                // The level-up (attribute 66) goes to the front of the queue.
                Assert.Equal(6, Assert.IsType<NobleEffectModel>(EffectViewModel.Instance().GetOneEffectModel()).NobleLevel);
                Assert.Equal(3, Assert.IsType<NobleEffectModel>(EffectViewModel.Instance().GetOneEffectModel()).NobleLevel);
            }
            finally
            {
                center.bRoomFullScreen = bFullScreen;
            }
        }

        [Fact]
        public void NoBannerIsQueuedWhileVideoEffectsAreFiltered()
        {
            global::MsgBus.CenterInfo.Instance().bFilterVideoEffect = true;

            Push(12, 7);

            Assert.Empty(Drain());
        }
    }
}
