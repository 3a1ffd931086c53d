using System;
using System.Collections.ObjectModel;
using BelvaTra.UI;

namespace Zenterix.OrderModule.ViewModel
{
    /// <summary>
    /// The order bubbles shown over the room; init clears what a previous room left.
    /// </summary>
    public class GuruOrderBubbleManagerVM : ViewModelBase
    {
        private static readonly Lazy<GuruOrderBubbleManagerVM> lazy = new Lazy<GuruOrderBubbleManagerVM>(() => new GuruOrderBubbleManagerVM());
        public static GuruOrderBubbleManagerVM Instance { get { return lazy.Value; } }

        public ObservableCollection<ZENTERIX.ACOrderInfo> vBubbles { get; } = new ObservableCollection<ZENTERIX.ACOrderInfo>();

        public void init()
        {
            vBubbles.Clear();
        }
    }
}
