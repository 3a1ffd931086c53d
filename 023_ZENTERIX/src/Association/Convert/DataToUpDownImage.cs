/*
 * Chooses an up or down arrow image for a numeric value, using a second pair of images whenever a
 * converter parameter is given. The four bitmaps live in static fields that the constructor fills
 * through LoadImages, so they are first loaded when Instance is first read. Every further
 * construction loads them again into the same shared fields. Convert only picks among the bitmaps
 * already loaded.
 */
using BelvaTra.UI;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.Association.Convert
{
    public class DataToUpDownImage : IValueConverter
    {
        private static readonly Lazy<DataToUpDownImage> Lazy = new Lazy<DataToUpDownImage>(() => { return new DataToUpDownImage(); });

        public static DataToUpDownImage Instance
        {
            get { return Lazy.Value; }
        }

        private static BitmapImage DataUpImage = null;
        private static BitmapImage DataDownImage = null;
        private static BitmapImage DataUpSelImage = null;
        private static BitmapImage DataDownSelImage = null;

        public DataToUpDownImage()
        {
            LoadImages();
        }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                double data;
                double.TryParse(value.ToString(), out data);
                // Any non-null parameter, whatever its value, selects the sel_ image variants.
                // Values that fail to parse count as 0 and so pick an up image.
                if (parameter == null)
                {
                    if (data >= 0)
                    {
                        return DataUpImage;
                    }
                    else
                    {
                        return DataDownImage;
                    }
                }
                else
                {
                    if (data >= 0)
                    {
                        return DataUpSelImage;
                    }
                    else
                    {
                        return DataDownSelImage;
                    }
                }
            }catch{ }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// The four loads run in order inside one try. If one throws, it and every load after it
        /// keep their previous value, which is null on the first load, and Convert then returns
        /// null for those cases.
        /// </summary>
        private void LoadImages()
        {
            try
            {
                DataUpImage = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Association;Component/Resources/data_up.png");
                DataDownImage = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Association;Component/Resources/data_down.png");
                DataUpSelImage = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Association;Component/Resources/sel_data_up.png");
                DataDownSelImage = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Association;Component/Resources/sel_data_down.png");
            }
            catch (Exception) { }
        }
    }
}
