/*
 * Banner item contract: build a control for an index with a control-and-index callback, then
 * animate.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.Banner.Model
{
    public interface BannerItemBase
    {
        public abstract UserControl InitItemLayout(int bannerIndex, Action<UserControl, int> callBack);
        public abstract bool BeginAnimation();
    }
}
