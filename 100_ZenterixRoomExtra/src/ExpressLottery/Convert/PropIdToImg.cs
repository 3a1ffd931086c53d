/*
 * Turns a prop id into an image. The id 88888 maps to a bundled fragment image, non-positive ids
 * map to null, and any other id is looked up through PropertyImpl.GetPropertyImageById. The
 * fragment image is loaded on first use into a static field shared by all instances.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    class PropIdToImg : IValueConverter
    {
        private static BitmapImage fragmentImage =null;//碎片

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Both null and an empty string give no image.
                if (value == null || value.ToString() == "")
                {
                    return null;
                }
                // Loaded even when the id turns out not to be 88888, so the first call always
                // creates it.
                if (fragmentImage == null)
                {
                    string willUri = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/common/giftFragment.png";
                    fragmentImage = new BitmapImage(new Uri(willUri));
                }

                // A non-numeric string throws here and the catch returns null.
                int iPid = System.Convert.ToInt32(value);
                // Checked before the non-positive test, so 88888 never reaches the property
                // lookup.
                if (System.Convert.ToInt32(value) == 88888)
                {
                    return fragmentImage;
                }
                if (iPid <= 0)
                {
                    return null;
                }

                return Zenterix.Converter.Interface.PropertyImpl.GetPropertyImageById(iPid);
            }
            catch
            {
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
