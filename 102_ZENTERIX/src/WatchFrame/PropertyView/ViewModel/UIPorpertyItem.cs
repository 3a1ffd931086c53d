/*
 * Wraps a PropsItem with display state for one list entry. Only iFreeCount raises change
 * notifications through Set, so changes to the other properties after binding do not refresh the
 * view.
 */
using GalaSoft.MvvmLight;
using ZENTERIX;

namespace Zenterix.WatchFrame.PropertyView.ViewModel
{
    public class UIPorpertyItem : ViewModelBase
    {
        public PropsItem propertyItem { get; set; } //属性Item数据类型

        public bool bIsWeekStart { get; set; }
        public int iFreeCount
        {
            get { return _iFreeCount; }
            set
            {
                Set<int>("iFreeCount", ref _iFreeCount, value, false);
            }
        }
        private int _iFreeCount;

        public string giftPicUrl { get; set;} = "";
    }
}
