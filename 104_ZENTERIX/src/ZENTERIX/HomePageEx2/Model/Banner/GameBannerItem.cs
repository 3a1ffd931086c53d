/*
 * Wraps one ZENTERIX.BannerItem together with its index for list display.
 */
using BelvaTra.UI;

namespace Zenterix.HomePageEx2.Model.Banner
{
    public class GameBannerItem : ViewModelBase
    {
        public int iIndex { get; set; }

        /// <summary>
        /// 导航条 Listbox 用法
        /// </summary>
        private ZENTERIX.BannerItem _item;

        public ZENTERIX.BannerItem Item
        {
            get { return _item; }
            set
            {
                _item = value;
                // The change is raised on every assignment, even when the same object is assigned
                // again.
                RaisePropertyChanged("Item");
            }
        }
    }
}
