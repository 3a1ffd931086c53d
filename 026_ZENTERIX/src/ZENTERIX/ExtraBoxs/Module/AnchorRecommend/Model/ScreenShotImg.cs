/*
 * Bindable screenshot item for CardInfo.ImageInfo, holding one image and its display width.
 */
using BelvaTra.UI;
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.AnchorRecommend.Model
{
    public class ScreenShotImg : ViewModelBase
    {
        private BitmapImage _img;
        public BitmapImage Img
        {
            get { return _img; }
            set
            {
                SetProperty(ref _img, value);
            }
        }

        /// <summary>
        /// Defaults to 76; setting it raises a change notification.
        /// </summary>
        private double _imageWidth = 76;
        public double ImageWidth
        {
            get => _imageWidth;
            set
            {
                SetProperty(ref _imageWidth, value);
            }
        }
    }
}
