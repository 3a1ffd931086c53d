/*
 * Multi-binding converter that turns a prop id (values[0]) and a flag (values[1]) into an image.
 * The id 88888 returns a bundled fragment image; other ids go to
 * PropertyImpl.GetPropertyImageById, and if that yields null a default gift image is chosen by the
 * flag. The two default images and the fragment image live in instance fields and load on the
 * first call.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media.Imaging;
using System.Windows;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    class PropIdToImgEx : IMultiValueConverter
    {
        /// <summary>
        /// Slot 0 is used when the flag is 0, slot 1 for any other flag value.
        /// </summary>
        private BitmapImage[] defaultImage = new BitmapImage[2];//默认图片
        private BitmapImage fragmentImage = null;//碎片

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Only slot 0 is tested because the loop fills both slots in one pass.
                if (defaultImage[0] == null)
                {                    
                    for (int i = 0; i < 2; i++)
                    {
                        string willUri = string.Format("pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/defaultGift/{0}.png", i);
                        defaultImage[i] = new BitmapImage(new Uri(willUri));
                    }
                }

                if (fragmentImage == null)
                {
                    string willUri = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/common/giftFragment.png";
                    fragmentImage = new BitmapImage(new Uri(willUri));
                }

                // Each of the two bindings may still deliver null or UnsetValue before its source
                // resolves; either case gives no image.
                if (values == null || values.Length < 2 || values[0] == null || values[1] == null ||
                    values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
                {
                    return null;
                }

                // There is no non-positive check here, so such ids reach the property lookup and
                // fall back to a default image if it returns null.
                int iPid = System.Convert.ToInt32(values[0]);
                int IsBackG = System.Convert.ToInt32(values[1]);
                if (System.Convert.ToInt32(iPid) == 88888) { return fragmentImage; }
                BitmapImage bImg =  Zenterix.Converter.Interface.PropertyImpl.GetPropertyImageById(iPid);
                if (bImg == null)
                {
                    // Example: id 123 with no image and flag 0 returns defaultGift/0.png; the same
                    // id with flag 2 returns defaultGift/1.png.
                    return 0 == IsBackG ? defaultImage[0] : defaultImage[1];
                }
                return bImg;
            }
            catch (Exception)
            {
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
