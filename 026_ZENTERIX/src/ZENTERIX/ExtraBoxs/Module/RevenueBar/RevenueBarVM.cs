/*
 * Exposes one process-wide view model for the revenue bar, created on first access to Instance;
 * its two boolean flags are written through ViewModelBase.Set with their property names.
 */
using BelvaTra.UI;
using System;

namespace Zenterix.ExtraBoxs.Module.RevenueBar
{
    public class RevenueBarVM : ViewModelBase
    {
        /// <summary>
        /// Lazy with a factory delays construction until Instance is first read and then builds
        /// exactly one instance.
        /// </summary>
        static Lazy<RevenueBarVM> lazyVM = new Lazy<RevenueBarVM>(() => new RevenueBarVM());
        public static RevenueBarVM Instance { get => lazyVM.Value; }
        private bool _bShowSmallCar;
        public bool bShowSmallCar
        {
            get => _bShowSmallCar;
            set => Set("bShowSmallCar", ref _bShowSmallCar, value);
        }
        private bool _bShowAnchorRecommend;
        public bool bShowAnchorRecommend
        {
            get => _bShowAnchorRecommend;
            set => Set("bShowAnchorRecommend", ref _bShowAnchorRecommend, value);
        }
    }
}
