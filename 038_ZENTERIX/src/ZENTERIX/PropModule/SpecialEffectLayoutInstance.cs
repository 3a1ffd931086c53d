using System;
using Zenterix.PropModule.LocalUI.Effect;

namespace Zenterix.PropModule
{
    /// <summary>
    /// The effect controls the big-effect layer shares with the page that hosts them; one not
    /// hosted stays null and its effects are skipped.
    /// </summary>
    public class SpecialEffectLayoutInstance
    {
        static Lazy<SpecialEffectLayoutInstance> lazyInstance = new Lazy<SpecialEffectLayoutInstance>(() => new SpecialEffectLayoutInstance());
        public static SpecialEffectLayoutInstance Instance => lazyInstance.Value;

        public SuperBigGiftEffectCtrl SuperBigGift { get; set; }
        public DoodleGiftEffectCtrl DoodleGift { get; set; }
        public DiyGiftEffectCtrl DiyGift { get; set; }
        public DiyMountsEffectCtrl DiyMounts { get; set; }
        public NewActivityEffect NewActivity { get; set; }
        public ExternalEffectCtrl ExternalGift { get; set; }
    }
}
