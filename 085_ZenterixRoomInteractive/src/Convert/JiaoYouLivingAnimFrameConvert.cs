/*
 * Maps a frame index to one of seven preloaded animation images, so a binding that steps an
 * integer through 0 to 6 plays the animation. The static constructor loads 0.png to 6.png from the
 * resources into a list. Convert returns the frame at the given index, or null when the index is
 * out of range or cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.Convert
{
    class JiaoYouLivingAnimFrameConvert : IValueConverter
    {
        /// <summary>
        /// This stays null if loading any frame throws, because the list is only assigned after the
        /// loop. Convert then fails on Count, and the catch makes it return null.
        /// </summary>
        static List<BitmapImage> _livingAnimImgs;
        static int kLivingAnimFrameCount = 7;
        static JiaoYouLivingAnimFrameConvert()
        {
            try
            {
                if (_livingAnimImgs == null)
                {
                    List<BitmapImage> _listLivingImgs = new List<BitmapImage>();
                    for (int nIndex = 0; nIndex < kLivingAnimFrameCount; ++nIndex)
                    {
                        BitmapImage bmp = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/anim_living/" + nIndex.ToString() + @".png"));
                        _listLivingImgs.Add(bmp);
                    }
                    _livingAnimImgs = _listLivingImgs;
                }
            }
            catch (Exception) { }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (null != value)
                {
                    // The value goes through its string form. "2" returns frame 2. "7" and "-1"
                    // fall outside the range check and give null, and "abc" throws and is caught.
                    int nVal = System.Convert.ToInt32(value.ToString());
                    if (nVal >= 0 && nVal < _livingAnimImgs.Count)
                    {
                        return _livingAnimImgs[nVal];
                    }
                }
            }
            catch (Exception) { }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
