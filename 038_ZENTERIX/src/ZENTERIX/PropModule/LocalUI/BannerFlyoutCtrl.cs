using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropModule.LocalUI
{
    public class BannerFlyoutCtrl : UserControl
    {
    }
}
