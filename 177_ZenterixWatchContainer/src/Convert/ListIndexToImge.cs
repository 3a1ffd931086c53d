/*
 * Turns a list position into a rank badge. Values whose text is 1, 2 or 3 get their own images,
 * and everything else, null included, gets the generic one. The type initializer loads the four
 * images once, and every instance shares them.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchContainer.Convert
{
    class ListIndexToImge : IValueConverter
    {
        private static BitmapImage FirstIndexImg, SecondIndexImg, ThirdIndexImg, OtherIndexImg;
        static ListIndexToImge()
        {
            try
            {
                // If one of these loads throws, the fields after it stay null, and Convert returns
                // null for those ranks.
                FirstIndexImg = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.WatchContainer;Component/Resources/firstindeximg.png"));
                SecondIndexImg = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.WatchContainer;Component/Resources/secindeximg.png"));
                ThirdIndexImg = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.WatchContainer;Component/Resources/thirdindeximg.png"));
                OtherIndexImg = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.WatchContainer;Component/Resources/otherindeximg.png"));
            }
            catch (Exception)
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // Matching is on the ToString text, so an int 1 and a string "1" give the same
                    // image, while "01" or " 1" fall to the default.
                    switch (value.ToString())
                    {
                        case "1":
                            return FirstIndexImg;
                        case "2":
                            return SecondIndexImg;
                        case "3":
                            return ThirdIndexImg;
                        default:
                            return OtherIndexImg;
                    }
                }
            }
            catch
            {
            }
            return OtherIndexImg;
        }

        /// <summary>
        /// One-way converter: nothing is converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
