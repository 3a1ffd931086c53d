/*
 * Wraps a PropsItem with a bIsWeekStart flag, a free count and a picture URL. Only iFreeCount goes
 * through Set; the other properties are plain auto-properties.
 */
using ZENTERIX;
using BelvaTra.UILibrary.Helper;
using System.Runtime.CompilerServices;

namespace Zenterix.PropertyView.ViewModel
{
    public class UIPorpertyItem : ViewModelBase
    {
        private int _iFreeCount;
        public PropsItem propertyItem { get; set; }

        public bool bIsWeekStart { get; set; }

        public int iFreeCount
        {
            get { return _iFreeCount; }
            set { base.Set("iFreeCount", ref _iFreeCount, value); }
        }

        public string giftPicUrl { get; set; } = "";
    }
}
