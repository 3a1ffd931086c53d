using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenterix.PropModule.Model.Effect
{
    public class ExternalEffectModel : BelvaTra.UI.ViewModelBase
    {
    }
}
