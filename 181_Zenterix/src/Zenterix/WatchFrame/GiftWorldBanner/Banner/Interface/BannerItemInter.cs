using System;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.GiftWorldBanner.Banner.Interface
{
    /// <summary>
    /// A banner of the top banner layout: InitItemLayout places it in channel bannerIndex with the
    /// callback for its end and gives the control to add; BeginAnimation starts it.
    /// </summary>
    public interface BannerItemInter
    {
        UserControl InitItemLayout(int bannerIndex, Action<UserControl, int> callBack);

        bool BeginAnimation();
    }
}
