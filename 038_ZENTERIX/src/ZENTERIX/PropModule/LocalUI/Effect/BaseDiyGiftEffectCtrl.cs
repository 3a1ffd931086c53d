using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropModule.LocalUI.Effect
{
    public class BaseDiyGiftEffectCtrl : UserControl
    {
    }
}
