using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.ViewModel
{
    /// <summary>
    /// The queue of the big-effect layer: effect models wait here until BigEffectLayout is free
    /// to play the next one. Filtered effects are not queued.
    /// </summary>
    public class BigEffectVM : ViewModelBase
    {
        static Lazy<BigEffectVM> lazyInstance = new Lazy<BigEffectVM>(() => new BigEffectVM());
        public static BigEffectVM Instance => lazyInstance.Value;

        // Effects waiting beyond this are dropped, oldest first.
        internal const int kMaxWaitCount = 100;

        private readonly Queue<object> _waitEffects = new Queue<object>();

        public BigEffectLayout effectLayut { get; set; }

        private bool _bEffectFifter;
        /// <summary>Gift effects filtered: turning it on drops what waits and what plays.</summary>
        public bool bEffectFifter
        {
            get { return _bEffectFifter; }
            set
            {
                if (value && !_bEffectFifter)
                {
                    CleanEffect();
                }
                _bEffectFifter = value;
            }
        }

        public bool bEffectEnterFifter { get; set; }
        public bool bDiyGiftEffectFifter { get; set; }
        public bool bHasVapCfg { get; set; }

        /// <summary>0 applet not connected, 1 connected, 2 its play thread ended.</summary>
        public int iExternalGiftPlayState { get; set; }

        public Action<bool> ExternalAppletDisconneted { get; set; }

        public Dictionary<string, bool> _dictVapFailUrl { get; } = new Dictionary<string, bool>();

        public void AddEffectModel(object model)
        {
            if (model == null || bEffectFifter)
            {
                return;
            }
            lock (_waitEffects)
            {
                _waitEffects.Enqueue(model);
                while (_waitEffects.Count > kMaxWaitCount)
                {
                    _waitEffects.Dequeue();
                }
            }
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => effectLayut?.UpdateEffectLayout());
        }

        public object GetOneEffectModel()
        {
            lock (_waitEffects)
            {
                return _waitEffects.Count > 0 ? _waitEffects.Dequeue() : null;
            }
        }

        public void CleanEffect()
        {
            lock (_waitEffects)
            {
                _waitEffects.Clear();
            }
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => effectLayut?.CleanEffect());
        }
    }
}
