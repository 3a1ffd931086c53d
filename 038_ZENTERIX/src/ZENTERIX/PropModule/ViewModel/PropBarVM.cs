using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.ViewModel
{
    public class PropBarVM : ViewModelBase
    {
        static Lazy<PropBarVM> lazyInstance = new Lazy<PropBarVM>(() => new PropBarVM());
        public static PropBarVM Instance => lazyInstance.Value;
    }
}
