/*
 * A converter that picks a button icon from a static 3 by 6 image table, built on the first call
 * to Convert. The binding parameter "row,column" chooses the row (images from the mic, sound and
 * accompany folders) and a state column from 0 to 2. The bound value then decides between that
 * column and the one three places to its right. ConvertBack returns null, so the binding is
 * one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYouRoom.Convert
{
    class ValueStateToValueBtnIco : IValueConverter
    {
        /// <summary>
        /// Each image is loaded with OnLoad caching, so the pack resource is read fully at EndInit.
        /// An empty URI is skipped, and any load error is swallowed, leaving that cell null.
        /// </summary>
        private void initItem(int index, int index2, string uri)
        {
            try
            {
                if (uri.Length > 0)
                {
                    defaulbitmap[index, index2] = new BitmapImage();
                    defaulbitmap[index, index2].BeginInit();
                    defaulbitmap[index, index2].CacheOption = BitmapCacheOption.OnLoad;
                    defaulbitmap[index, index2].UriSource = new Uri(uri);
                    defaulbitmap[index, index2].EndInit();
                }
            }
            catch { }
        }

        /// <summary>
        /// The table is shared by all instances. In rows 0 and 1, columns 0 to 2 all point at the
        /// same 1-1.png, while row 2 has separate normal, hover and click images.
        /// </summary>
        private static BitmapImage[,] defaulbitmap = null;
        
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (defaulbitmap == null)
            {
                defaulbitmap = new BitmapImage[3, 6];
                initItem(0, 0, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/mic/1-1.png");
                initItem(0, 1, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/mic/1-1.png");
                initItem(0, 2, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/mic/1-1.png");
                initItem(0, 3, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/mic/2-1.png");
                initItem(0, 4, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/mic/2-2.png");
                initItem(0, 5, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/mic/2-3.png");
                initItem(1, 0, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/sound/1-1.png");
                initItem(1, 1, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/sound/1-1.png");
                initItem(1, 2, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/sound/1-1.png");
                initItem(1, 3, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/sound/2-1.png");
                initItem(1, 4, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/sound/2-2.png");
                initItem(1, 5, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/sound/2-3.png");
                initItem(2, 0, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/accompany/normal.png");
                initItem(2, 1, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/accompany/hover.png");
                initItem(2, 2, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/accompany/click.png");

                initItem(2, 3, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/accompany/2-1.png");
                initItem(2, 4, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/accompany/2-2.png");
                initItem(2, 5, "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/accompany/2-3.png");
            }
            int m = int.Parse(value.ToString());
            // A value of 0 or more selects the base column, and -1 or less selects the column
            // three to the right. For example, parameter "1,2" with value 0 gives sound/1-1.png;
            // with value -1 it gives sound/2-3.png.
            bool b = m > -1 ? true : false;
            // Nothing in Convert is caught: a null value or parameter, or non-numeric text, throws
            // to the binding. The state must be 0 to 2, because with the offset a larger state
            // indexes past column 5.
            string[] s = parameter.ToString().Split(',');
            int type = int.Parse(s[0]);
            int sate = int.Parse(s[1]);
            if (b)
            {
                return defaulbitmap[type, sate];
            }
            else
            {
                return defaulbitmap[type, sate + 3];
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
