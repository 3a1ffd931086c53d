/*
 * Maps a list position to a rank badge image for WPF bindings. Positions 1, 2 and 3 each get their
 * own image, and any other position gets a shared fallback image. The four images are loaded once
 * in the static constructor and reused for every conversion.
 */
using System;
using System.Windows.Data;

namespace Zenterix.AnchorFrame.Convert
{
    class ListIndexToImge : IValueConverter
    {

        private static System.Windows.Media.Imaging.BitmapImage FirstIndexImg;
        private static System.Windows.Media.Imaging.BitmapImage SecondIndexImg;
        private static System.Windows.Media.Imaging.BitmapImage ThirdIndexImg;
        private static System.Windows.Media.Imaging.BitmapImage OtherIndexImg;

        /// <summary>
        /// Loads the images from pack URIs in the Zenterix.WatchContainer assembly's Resources. If
        /// one load throws, that image and any later ones stay null, so Convert returns null
        /// wherever one of them would be used.
        /// </summary>
        static ListIndexToImge()
        {
            try
            {
                FirstIndexImg = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/firstindeximg.png"));
                SecondIndexImg = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/secindeximg.png"));
                ThirdIndexImg = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/thirdindeximg.png"));
                OtherIndexImg = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/otherindeximg.png"));
            }
            catch
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // Compares the value's text, so the int 2 and the string "2" both give
                    // SecondIndexImg, while 4, 0 or "02" fall through to the default.
                    switch (value.ToString())
                    {
                        case "1":
                            {
                                return FirstIndexImg;
                            }
                        case "2":
                            {
                                return SecondIndexImg;
                            }
                        case "3":
                            {
                                return ThirdIndexImg;
                            }
                        default:
                            {
                                return OtherIndexImg;
                            }
                    }
                }

            }
            catch
            {

            }


            // Reached only for a null value or when ToString throws, and both cases yield the
            // fallback image.
            return OtherIndexImg;

        }

        /// <summary>
        /// Returns null, so no value flows back from the image to the bound source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
