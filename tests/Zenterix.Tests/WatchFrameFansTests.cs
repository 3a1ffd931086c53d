extern alias chatview;
extern alias fansview;
using System.Collections.Generic;
using Wup.Jce;
using Xunit;
using Zenterix.Converter.Interface;
using BadgeInfo = chatview::ZENTERIX.BadgeInfo;
using BadgeScoreChanged = chatview::ZENTERIX.BadgeScoreChanged;
using FansImpl = fansview::Zenterix.WatchFrame.FansView.FansImpl;
using FansViewModel = fansview::Zenterix.WatchFrame.FansView.ViewModel.FansViewModel;

namespace Zenterix.Tests
{
    /// <summary>
    /// The fans pane (106) and the badge widths it shares with the chat panes (126's SpecialFansImpl).
    /// </summary>
    public class WatchFrameFansTests
    {
        [Fact]
        public void Badge_is_shown_on_the_normal_or_the_super_plate()
        {
            Assert.Equal(58, SpecialFansImpl.GetBageShowWidth(42, 3, 0, 0));
            Assert.Equal(72, SpecialFansImpl.GetBageShowWidth(42, 3, 1, 0));
            Assert.Equal(72, SpecialFansImpl.GetBageShowWidth(42, 3, 2, 1));
        }

        [Fact]
        public void No_badge_has_no_width()
        {
            Assert.Equal(0, SpecialFansImpl.GetBageShowWidth(0, 3, 1, 0));
            Assert.Equal(0, SpecialFansImpl.GetBageShowWidth(42, 0, 0, 0));
        }

        [Fact]
        public void Score_notice_of_the_worn_badge_updates_its_width_and_progress()
        {
            var vm = FansViewModel.Instance();
            vm.CurBadgeInfo = new BadgeInfo { lBadgeId = 777 };
            var changed = new BadgeScoreChanged
            {
                tBadgeInfo = new BadgeInfo
                {
                    lBadgeId = 777, iBadgeLevel = 5, iScore = 37, iNextScore = 120
                }
            };
            var os = new JceOutputStream();
            changed.WriteTo(os);

            FansImpl.GetRegisterList()[6232](6232, new List<byte>(os.toByteArray()));

            Assert.Equal(58 + 8, vm.FansPhotoCtrlWidth);
            Assert.Equal(30, vm.iCurBadgeScorePercentage);
            Assert.Equal(3, vm.iCurBadgeSuperFansState);
        }

        [Fact]
        public void Using_badge_notice_is_dropped_while_logged_out()
        {
            var vm = FansViewModel.Instance();
            var worn = new BadgeInfo { lBadgeId = 777 };
            vm.CurBadgeInfo = worn;
            var notice = new BadgeInfo { lBadgeId = 888, iBadgeLevel = 2 };
            var os = new JceOutputStream();
            notice.WriteTo(os);

            FansImpl.GetRegisterList()[6231](6231, new List<byte>(os.toByteArray()));

            Assert.Same(worn, vm.CurBadgeInfo);
        }
    }
}
