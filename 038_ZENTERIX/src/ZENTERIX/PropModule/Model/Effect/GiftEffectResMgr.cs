using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.Model.Effect
{
    public class GiftEffectResMgr
    {
        static Lazy<GiftEffectResMgr> lazyInstance = new Lazy<GiftEffectResMgr>(() => new GiftEffectResMgr());
        public static GiftEffectResMgr Instance => lazyInstance.Value;
    }
}
