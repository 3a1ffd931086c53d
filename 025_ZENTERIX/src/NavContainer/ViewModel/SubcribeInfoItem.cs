/*
 * Bindable view model for one subscription entry: three ids, an avatar string, a name, a marker
 * for the all-subscriptions entry, a checked state and a loaded image.
 */
using GalaSoft.MvvmLight.Command;


namespace Zenterix.NavContainer.ViewModel
{
    public class SubcribeInfoItem : GalaSoft.MvvmLight.ViewModelBase
    {
        public long lPid { set; get; }
        public long lTid { set; get; }
        public long lSid { set; get; }

        public string sAvatar { set; get; } = "";

        public string sName { set; get; } = "";

        /// <summary>
        /// 是否是全部订阅
        /// </summary>
        public bool bIsAllSubcribe { set; get; }


        private bool _bIsChecked;
        /// <summary>
        /// Only bIsChecked and ImagePic raise PropertyChanged through Set. The auto-properties do
        /// not, so bindings do not see later changes to them.
        /// </summary>
        public bool bIsChecked
        {
            get
            {
                return _bIsChecked;
            }
            set
            {
                Set("bIsChecked", ref _bIsChecked, value);
            }
        }

        private System.Windows.Media.Imaging.BitmapImage _ImagePic;
        public System.Windows.Media.Imaging.BitmapImage ImagePic
        {
            get
            {
                return _ImagePic;
            }
            set
            {
                Set("ImagePic", ref _ImagePic, value);
            }
        }
    }
}
