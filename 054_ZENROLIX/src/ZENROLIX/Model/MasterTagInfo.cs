/*
 * Holds the bindable look of one tag badge; the properties go through ViewModelBase.Set, so bound
 * views refresh when a value changes.
 */
using System.Windows;
using System.Windows.Media.Imaging;

namespace ZENROLIX.Model
{
    public class MasterTagInfo : ViewModelBase
    {
        private int _iType;
        private bool _bShowTag;
        private string _sTagText = "";
        private BitmapImage _imgIcon;
        public int iType { get => _iType; set => this.Set("iType", ref _iType, value); }
        public bool bShowTag { get => _bShowTag; set => this.Set("bShowTag", ref _bShowTag, value); }
        public string sTagText { get => _sTagText; set => this.Set("sTagText", ref _sTagText, value); }

        public BitmapImage imgIcon { get => _imgIcon; set => this.Set("imgIcon", ref _imgIcon, value); }
        /// <summary>
        /// These two are public fields, not properties, so they raise no change notification and
        /// WPF bindings cannot read them; their default is an ARGB colour that is almost fully
        /// transparent.
        /// </summary>
        public string sTagBgStart = "#01000000";
        public string sTagBgEnd = "#01000000";

        private string _sTagLinearGradientBg = "";
        public string sTagLinearGradientBg { get => _sTagLinearGradientBg; set => this.Set("sTagLinearGradientBg", ref _sTagLinearGradientBg, value); }
        private string _sTagTextForeground = "#FFFFFF";
        public string sTagTextForeground { get => _sTagTextForeground; set => this.Set("sTagTextForeground", ref _sTagTextForeground, value); }

        /// <summary>
        /// The backing Thickness fields are public, so writing them directly bypasses Set and no
        /// change notification is raised.
        /// </summary>
        public Thickness _TagTextMargin = new Thickness(0);
        public Thickness TagTextMargin { get => _TagTextMargin; set => this.Set("TagTextMargin", ref _TagTextMargin, value); }

        public Thickness _TagTextLeftOffset = new Thickness(0);
        public Thickness TagTextLeftOffset { get => _TagTextLeftOffset; set => this.Set("TagTextLeftOffset", ref _TagTextLeftOffset, value); }
    }
}
