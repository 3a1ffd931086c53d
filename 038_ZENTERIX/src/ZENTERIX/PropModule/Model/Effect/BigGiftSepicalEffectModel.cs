using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenterix.PropModule.Model.Effect
{
    public class BigGiftSepicalEffectModel : BelvaTra.UI.ViewModelBase
    {
    }
}
