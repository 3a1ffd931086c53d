/*
 * One banner entry for the UI. Item and byteData notify through ViewModelBase.Set, so bound views
 * update when banner data or image bytes change.
 */
using GalaSoft.MvvmLight;
using ZENTERIX;

namespace Zenterix.ViewFrame.LivesPage.ViewModel
{
    public class BannerImageInfo : ViewModelBase
    {
        private BannerItem _item;
        private byte[] _byteData;

        public BannerItem Item
        {
            get { return _item; }
            set { Set("Item", ref _item, value); }
        }

        public byte[] byteData
        {
            get { return _byteData; }
            set { Set("byteData", ref _byteData, value); }
        }
    }
}
