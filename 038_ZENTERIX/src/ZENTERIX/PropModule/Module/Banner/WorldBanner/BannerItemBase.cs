using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropModule.Module.Banner.WorldBanner
{
    public interface BannerItemBase
    {
    }
}
