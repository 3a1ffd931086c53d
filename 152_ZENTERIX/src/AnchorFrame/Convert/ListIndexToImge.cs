/*
 * Maps a list position to one of four rank images, comparing the value's string form. The images
 * are loaded once in the static constructor. "1", "2" and "3" each get their own image, and every
 * other value, including null, gets the shared fallback image.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.AnchorFrame.Convert
{
    /// <summary>
    /// 列表序号转换成排名图片
    /// </summary>
    class ListIndexToImge : IValueConverter
    {
        #region 图片缓存
        /// <summary>
        /// 头，二，三，其他
        /// </summary>
        private static BitmapImage FirstIndexImg;
        private static BitmapImage SecondIndexImg;
        private static BitmapImage ThirdIndexImg;
        private static BitmapImage OtherIndexImg;

        /// <summary>
        /// If a load throws, the fields not yet assigned stay null, and Convert returns null for
        /// the positions that use them.
        /// </summary>
        static ListIndexToImge()
        {
            try
            {
                FirstIndexImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/firstindeximg.png"));
                SecondIndexImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/secindeximg.png"));
                ThirdIndexImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/thirdindeximg.png"));
                OtherIndexImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/otherindeximg.png"));
            }
            catch (Exception) { }
        }
        #endregion ~图片缓存


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // Matching is done on the ToString text, so an int 1 and the string "1" both
                    // pick the first image, while "01" falls to the default.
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
            catch { return OtherIndexImg; }
            // Reached only when value is null.
            return OtherIndexImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
