using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropModule.Model.BarrageAdd
{
    public class BarrageAddItem
    {
    }
}
