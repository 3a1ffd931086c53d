/*
 * Bindable state for one game module tile. Selection and the two images are set through
 * SetProperty, while the index and the two URL strings are plain properties. Nothing here loads an
 * image from ThumbnailUrl, so both BitmapImage properties stay null until they are assigned.
 */
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.HomePageEx2.Model.Banner
{
    public class GameModuleInfo : ViewModelBase
    {
        public int Index { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        public string LandingUrl { get; set; } = "";
        public string ThumbnailUrl { get; set; } = "";

        private BitmapImage _coverImage;
        public BitmapImage CoverImage
        {
            get { return _coverImage; }
            set { SetProperty(ref _coverImage, value); }
        }

        private BitmapImage _thumbnailImage;
        public BitmapImage ThumbnailImage
        {
            get { return _thumbnailImage; }
            set { SetProperty(ref _thumbnailImage, value); }
        }
    }
}
