using System;
using BelvaTra.UI;

namespace Zenterix.PropModule.ViewModel
{
    /// <summary>
    /// Settings of the horse-race lamp (the scrolling notices above the video): filtered by the
    /// effect filter, hidden in the mini window.
    /// </summary>
    public class HorseRaceVM : ViewModelBase
    {
        static Lazy<HorseRaceVM> lazyInstance = new Lazy<HorseRaceVM>(() => new HorseRaceVM());
        public static HorseRaceVM Instance => lazyInstance.Value;

        public bool bEffectFilter { get; set; }

        private bool _bIsMiniWnd;
        public bool bIsMiniWnd
        {
            get { return _bIsMiniWnd; }
            set { SetProperty(ref _bIsMiniWnd, value); }
        }
    }
}
