using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.TreasureMap.ViewModel
{
    public class TreasureMapViewModel : ViewModelBase
    {
        static Lazy<TreasureMapViewModel> lazyInstance = new Lazy<TreasureMapViewModel>(() => new TreasureMapViewModel());
        public static TreasureMapViewModel Instance => lazyInstance.Value;
    }
}
