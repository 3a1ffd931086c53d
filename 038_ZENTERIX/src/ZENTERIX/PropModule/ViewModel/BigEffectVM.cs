using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.ViewModel
{
    public class BigEffectVM : ViewModelBase
    {
        static Lazy<BigEffectVM> lazyInstance = new Lazy<BigEffectVM>(() => new BigEffectVM());
        public static BigEffectVM Instance => lazyInstance.Value;
    }
}
