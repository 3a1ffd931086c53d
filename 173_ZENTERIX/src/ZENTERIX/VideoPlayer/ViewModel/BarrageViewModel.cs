using System;
using BelvaTra.UI;

namespace Zenterix.VideoPlayer.ViewModel
{
    /// <summary>
    /// The barrage hint's state: which line it shows, the player's width it slides over, and the
    /// room change that hides it.
    /// </summary>
    public class BarrageViewModel : ViewModelBase
    {
        private static readonly Lazy<BarrageViewModel> LazyInstance = new Lazy<BarrageViewModel>(() => new BarrageViewModel());

        public static BarrageViewModel Instance()
        {
            return LazyInstance.Value;
        }

        public BarrageEffectHint barrageHint;
        public BarrageView barrageView;
        public Action EnterRoom;
        public Action OutRoom;
        public Action playHint;
        public Action<long> changePidHint;

        public bool bBarVis { get; set; }
        public bool bBarNotVis { get; set; }
        public bool bBarEffNotVis { get; set; }
        public double PlayerWidth { get; set; }

        private BarrageViewModel()
        {
        }

        /// <summary>
        /// The barrage layer shows in a room, when the player's barrage switch (168) is on.
        /// </summary>
        public bool IsVisable()
        {
            return PlayerVM.Instance.bEnterRoom && Zenterix.PlayerModel.ViewModel.VideoVM.Instance().bBarrageVisible;
        }
    }
}
