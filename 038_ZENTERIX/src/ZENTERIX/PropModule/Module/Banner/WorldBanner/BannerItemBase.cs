using System;
using System.Windows.Controls;

namespace Zenterix.PropModule.Module.Banner.WorldBanner
{
    /// <summary>
    /// A banner of the world-banner row: InitItemLayout builds it for a row (1 top, else lower)
    /// and the callback hands the row back when its animation ends.
    /// </summary>
    public interface BannerItemBase
    {
        UserControl InitItemLayout(int bannerIndex, Action<UserControl, int> callBack);

        bool BeginAnimation();
    }
}
