/*
 * View-model wrapper for one banner entry, raising a change notification when its item is
 * replaced.
 */
using BelvaTra.UILibrary.Helper;
using ZENTERIX;

namespace Zenterix.LivesModel.ViewModel
{
    /* GAMeBanner控件的item
     * 
     */
    public class GameBannerItem : ViewModelBase
    {
        private BannerItem _item;

        /// <summary>
        /// 1、2、3 一栏放3个
        /// </summary>
        public int iIndex { get; set; }

        /// <summary>
        /// bannner信息
        /// </summary>
        public BannerItem Item
        {
            get { return _item; }

            set
            {
                _item = value;
                // Notifies only when Item is replaced, not when fields inside the BannerItem
                // change.
                RaisePropertyChanged("Item");
            }
        }
    }
}
