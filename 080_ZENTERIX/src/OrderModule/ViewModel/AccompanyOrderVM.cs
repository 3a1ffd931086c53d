using System;
using BelvaTra.UI;

namespace Zenterix.OrderModule.ViewModel
{
    /// <summary>
    /// The order state the room keeps between windows: whether the last click opened an order.
    /// </summary>
    public class AccompanyOrderVM : ViewModelBase
    {
        private static readonly Lazy<AccompanyOrderVM> lazy = new Lazy<AccompanyOrderVM>(() => new AccompanyOrderVM());
        public static AccompanyOrderVM Instance { get { return lazy.Value; } }

        private bool _bLastClick2Order = false;
        public bool bLastClick2Order
        {
            get => _bLastClick2Order;
            set => Set("bLastClick2Order", ref _bLastClick2Order, value);
        }

        public void init()
        {
            ResetData();
        }

        /// <summary>
        /// Leaving a room forgets the click made there.
        /// </summary>
        public void ResetData()
        {
            bLastClick2Order = false;
        }

        public void SetLastClick2Order(bool bOrder)
        {
            bLastClick2Order = bOrder;
        }
    }
}
