using System;
using BelvaTra.UI;

namespace Zenterix.PropModule.TreasureMap.ViewModel
{
    /// <summary>
    /// The treasure map's award tip: AwardTipWindow shows while showAwardTip is set.
    /// </summary>
    public class TreasureMapViewModel : ViewModelBase
    {
        static Lazy<TreasureMapViewModel> lazyInstance = new Lazy<TreasureMapViewModel>(() => new TreasureMapViewModel());

        public static TreasureMapViewModel Instance()
        {
            return lazyInstance.Value;
        }

        private bool _showAwardTip;
        public bool showAwardTip
        {
            get { return _showAwardTip; }
            set { SetProperty(ref _showAwardTip, value); }
        }
    }
}
