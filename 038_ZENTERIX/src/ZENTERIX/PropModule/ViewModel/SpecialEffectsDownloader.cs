using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.ViewModel
{
    public class SpecialEffectsDownloader
    {
        static Lazy<SpecialEffectsDownloader> lazyInstance = new Lazy<SpecialEffectsDownloader>(() => new SpecialEffectsDownloader());
        public static SpecialEffectsDownloader Instance => lazyInstance.Value;
    }
}
