using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.ViewModel
{
    public class HorseRaceVM : ViewModelBase
    {
        static Lazy<HorseRaceVM> lazyInstance = new Lazy<HorseRaceVM>(() => new HorseRaceVM());
        public static HorseRaceVM Instance => lazyInstance.Value;
    }
}
