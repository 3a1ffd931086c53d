/*
 * Bindable data for one diamond position in a banner. Title, subtitle and icon are set through
 * SetProperty, while OpenUrl, Index and CategoryId are plain properties that do not use that
 * helper. Both strings start empty and the icon starts null.
 */
using BelvaTra.UI;
using System.Windows.Media.Imaging;

namespace Zenterix.HomePageEx2.Model.Banner
{
    public class DiamondPosition : ViewModelBase
    {
        private string _titleText = "";

        private string _subTitleText = "";
        private BitmapImage _iconImage;

        public string TitleText
        {
            get { return _titleText; }
            set { SetProperty(ref _titleText, value); }
        }

        public string SubTitleText
        {
            get { return _subTitleText; }
            set { SetProperty(ref _subTitleText, value); }
        }

        public string OpenUrl { get; set; } = "";

        public BitmapImage IconImage
        {
            get { return _iconImage; }
            set { SetProperty(ref _iconImage, value); }
        }

        public int Index { get; set; }

        public int CategoryId { get; set; }
    }
}
