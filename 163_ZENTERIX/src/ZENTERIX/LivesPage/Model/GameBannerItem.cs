using BelvaTra.UI;
using ZENTERIX;

namespace Zenterix.LivesPage.Model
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
