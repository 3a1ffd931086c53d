/*
 * Pairs a BannerItem with its index for binding; only replacing Item raises a property-changed
 * notice, while changes to iIndex raise none.
 */
using ZENTERIX;
using BelvaTra.UI;

namespace Zenterix.HomePageEx2.Model
{
    public class GameBannerItem : ViewModelBase
    {
        private BannerItem _item;
        
        public int iIndex { get; set; }
        
        public BannerItem Item
        {
            get { return _item; }
            set
            {
                _item = value;
                RaisePropertyChanged("Item");
            }
        }
    }
}
