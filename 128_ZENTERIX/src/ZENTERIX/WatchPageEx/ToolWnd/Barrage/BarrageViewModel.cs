using System;
using Zenterix.WatchPageEx.ViewModel;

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

        public BarrageView barrageView;
        public BarrageViewCtrl barrageViewCtrl;
        public BarrageEffectHint barrageHint;
        public Action EnterRoom;
        public Action OutRoom;
        public Action playHint;
        public Action<long> changePidHint;

        public bool bBarVis { get; set; }
        public bool bBarNotVis { get; set; }
        public bool bBarEffNotVis { get; set; }
        public double PlayerWidth { get; set; }

        /// <summary>
        /// The barrage layer shows in a room while the barrage is switched on.
        /// </summary>
        public bool IsVisable()
        {
            return WatchVM.Instance.bWatch && WatchVM.Instance.bShowBarrage;
        }

        /// <summary>
        /// The room's barrage effects: 173 holds GetEffectsMessengerListReq/Rsp, but no code names
        /// the servant that answers them, so nothing is asked and the new room starts without effects.
        /// </summary>
        public void getEffectsMessengerList(long lPid)
        {
            bBarrageEffect = false;
            LogHelper.LogInfo("barrage effects of room " + lPid + ": none");
        }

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
