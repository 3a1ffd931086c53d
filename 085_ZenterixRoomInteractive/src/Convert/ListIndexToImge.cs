/*
 * Picks a rank badge image for a list position. The strings "1", "2" and "3" get their own images,
 * and anything else, including null, gets the generic image. All four images are loaded once by
 * the static constructor and shared by every instance.
 */
using ZENTERIX;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.Convert
{
    class ListIndexToImge : IValueConverter
    {
        /// <summary>
        /// The static constructor fills these badge fields. If a load throws there, the field being
        /// set and those after it stay null.
        /// </summary>
        private static BitmapImage FirstIndexImg;

        private static BitmapImage SecondIndexImg;

        private static BitmapImage ThirdIndexImg;

        private static BitmapImage OtherIndexImg;

        static ListIndexToImge()
        {
            try
            {
                FirstIndexImg = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/firstindeximg.png"));
                SecondIndexImg = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/secindeximg.png"));
                ThirdIndexImg = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/thirdindeximg.png"));
                OtherIndexImg = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/otherindeximg.png"));
            }
            catch (Exception)
            { }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (null != value)
                {
                    string strVal = value.ToString();
                    // Matching uses the string form, so an int 1 and the string "1" both give the
                    // first badge. "01" or " 1" fall to the default.
                    switch(strVal)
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
            catch { }
            // Reached for a null value or an exception. The caller then gets the generic badge,
            // not null.
            return OtherIndexImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
