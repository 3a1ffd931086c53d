using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.ViewModel
{
    public class BarrageEasterEggVM : ViewModelBase
    {
        static Lazy<BarrageEasterEggVM> lazyInstance = new Lazy<BarrageEasterEggVM>(() => new BarrageEasterEggVM());
        public static BarrageEasterEggVM Instance => lazyInstance.Value;
    }
}
