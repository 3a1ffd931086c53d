using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule
{
    public class SpecialEffectLayoutInstance
    {
        static Lazy<SpecialEffectLayoutInstance> lazyInstance = new Lazy<SpecialEffectLayoutInstance>(() => new SpecialEffectLayoutInstance());
        public static SpecialEffectLayoutInstance Instance => lazyInstance.Value;
    }
}
