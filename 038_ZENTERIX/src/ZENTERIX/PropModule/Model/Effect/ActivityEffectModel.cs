using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenterix.PropModule.Model.Effect
{
    public class ActivityEffectModel : BelvaTra.UI.ViewModelBase
    {
    }
}
