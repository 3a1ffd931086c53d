using System;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel
{
    /// <summary>
    /// The barrage state WatchVM reads: whether barrage effects are shown (they need the player's
    /// stream times) and the clearing of the barrage when the decoder changes.
    /// </summary>
    public class BarrageViewModel
    {
        private static readonly Lazy<BarrageViewModel> lazyVM = new Lazy<BarrageViewModel>(() => new BarrageViewModel());
        public static BarrageViewModel Instance => lazyVM.Value;

        public bool bBarrageEffect { get; set; }

        public Action OnCleanBarrage { get; set; }

        public bool HasBarrageEffect()
        {
            return bBarrageEffect;
        }

        public void CleanBarrage()
        {
            OnCleanBarrage?.Invoke();
        }
    }
}
