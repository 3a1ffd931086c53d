/*
 * Picks an icon for one of three presenter buttons (mic, sound, accompany) from a state value and
 * a "row,state" parameter. The first Convert call builds a static 3×6 table of images that every
 * instance shares. Columns 0–2 are used when the value is -1 or more, and columns 3–5, at state +
 * 3, otherwise. Convert has no exception handling. A null or non-numeric value or parameter, or a
 * state outside 0–2, throws out of the converter.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYou.Convert
{
    class ValueStateToValueBtnIco : IValueConverter
    {
        /// <summary>
        /// Rows come from the parameter's first number. Columns 0–2 are the states used when the
        /// bound value is above -1, and 3–5 the matching states otherwise.
        /// </summary>
        static BitmapImage[,] defaulbitmap = null;
        private void initItem(int index, int index2, string uri)
        {
            try
            {
                // An empty URI leaves the slot null. Load errors are swallowed, so a bad image
                // never stops the table from being built.
                if (uri.Length > 0)
                {
                    defaulbitmap[index, index2] = new BitmapImage();
                    defaulbitmap[index, index2].BeginInit();
                    // OnLoad makes the image fully decoded when EndInit returns, rather than
                    // reading the source later.
                    defaulbitmap[index, index2].CacheOption = BitmapCacheOption.OnLoad;
                    defaulbitmap[index, index2].UriSource = new Uri(uri);
                    defaulbitmap[index, index2].EndInit();
                }
            }
            catch
            { }
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The table is built lazily on the first conversion, and the null check keeps it from
            // being rebuilt for later calls or instances.
            if (defaulbitmap == null)
            {
                defaulbitmap = new BitmapImage[3, 6];
                // In rows 0 and 1 the first three states all share the same image, so only the 3–5
                // columns differ per state.
                initItem(0, 0, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/mic/1-1.png");
                initItem(0, 1, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/mic/1-1.png");
                initItem(0, 2, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/mic/1-1.png");
                initItem(0, 3, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/mic/2-1.png");
                initItem(0, 4, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/mic/2-2.png");
                initItem(0, 5, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/mic/2-3.png");

                initItem(1, 0, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/sound/1-1.png");
                initItem(1, 1, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/sound/1-1.png");
                initItem(1, 2, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/sound/1-1.png");
                initItem(1, 3, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/sound/2-1.png");
                initItem(1, 4, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/sound/2-2.png");
                initItem(1, 5, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/sound/2-3.png");

                initItem(2, 0, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/accompany/normal.png");
                initItem(2, 1, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/accompany/hover.png");
                initItem(2, 2, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/accompany/click.png");
                initItem(2, 3, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/accompany/2-1.png");
                initItem(2, 4, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/accompany/2-2.png");
                initItem(2, 5, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/presenter/accompany/2-3.png");
            }

            // A value of -1 or lower selects the alternate columns, and 0 or more the primary
            // ones.
            bool vst = (int.Parse(value.ToString()) > -1);
            // The parameter must be "row,state" with integers, e.g. "1,2". A missing comma throws
            // IndexOutOfRangeException.
            string[] item = parameter.ToString().Split(',');
            int row = int.Parse(item[0]);
            int istate = int.Parse(item[1]);

            if (vst)
            {
                return defaulbitmap[row, istate];
            }
            else
            {
                // Example: parameter "2,1" with value -1 gives the table entry at [2,4], the
                // accompany 2-2 image.
                return defaulbitmap[row, istate + 3];
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
