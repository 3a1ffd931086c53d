using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropModule.Model.WorldBanner
{
    public class GiftWorldBannerItem
    {
    }
}
