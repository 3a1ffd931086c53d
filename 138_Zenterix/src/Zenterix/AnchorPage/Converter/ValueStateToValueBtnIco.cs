/*
 * Maps a numeric state and a two-part parameter string to one of eighteen cached images for a WPF
 * binding. One shared converter comes from Instance. The image table is static and is built on the
 * first Convert call, when initItem fills three rows of six from pack URIs. Convert takes the row
 * from the first parameter number and the column from the second, and adds three to the column
 * when the bound value is -1 or lower. ConvertBack returns null, so the binding works one way
 * only.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.AnchorPage.Converter
{
    public class ValueStateToValueBtnIco : IValueConverter
    {
        /// <summary>
        /// Lazy&lt;T&gt; creates the converter on the first read of Instance and returns that same
        /// object on every later read.
        /// </summary>
        static readonly Lazy<ValueStateToValueBtnIco> lazy = new Lazy<ValueStateToValueBtnIco>(() =>
        {
            return new ValueStateToValueBtnIco();
        });

        public static ValueStateToValueBtnIco Instance
        {
            get { return lazy.Value; }
        }

        /// <summary>
        /// Static, so every instance shares one table. Null means the table is not built yet, and
        /// Convert fills it once.
        /// </summary>
        static System.Windows.Media.Imaging.BitmapImage[,] defaulbitmap = null;
/*
 -0+1麦克风
 -1无麦克风
他们
 0自己
 1麦克风
 2全麦
 3禁止上麦
-0+1音频
-1无音频
他们
 0自己
 1静音
 2禁听
 3禁止开启
 1-主持人 -1他人
 0-伴奏 1-开启 2-静音 3-禁止开启
 */
        private void initItem(int index, int index2, string uri)
        {
            // An empty uri leaves the slot null. Any exception is swallowed, so a bad resource
            // leaves a null or incompletely initialized image in the slot instead of raising an
            // error.
            try
            {
                if (uri.Length > 0)
                {
                    defaulbitmap[index, index2] = new BitmapImage();
                    defaulbitmap[index, index2].BeginInit();
                    // OnLoad makes EndInit read the whole image at once, so the bitmap does not
                    // keep going back to its source.
                    defaulbitmap[index, index2].CacheOption = BitmapCacheOption.OnLoad;
                    defaulbitmap[index, index2].UriSource = new Uri(uri);
                    defaulbitmap[index, index2].EndInit();
                }
            }
            catch
            {

            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (defaulbitmap == null)
            {
                // Rows are mic (0), sound (1) and accompany (2), going by the folders. Columns 0
                // to 2 serve values above -1, and columns 3 to 5 serve -1 and below.
                defaulbitmap = new BitmapImage[3, 6];
                initItem(0, 0, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/mic/1-1.png");
                initItem(0, 1, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/mic/1-1.png");
                initItem(0, 2, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/mic/1-1.png");
                initItem(0, 3, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/mic/2-1.png");
                initItem(0, 4, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/mic/2-2.png");
                initItem(0, 5, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/mic/2-3.png");

                initItem(1, 0, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/sound/1-1.png");
                initItem(1, 1, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/sound/1-1.png");
                initItem(1, 2, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/sound/1-1.png");
                initItem(1, 3, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/sound/2-1.png");
                initItem(1, 4, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/sound/2-2.png");
                initItem(1, 5, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/sound/2-3.png");

                initItem(2, 0, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/accompany/normal.png");
                initItem(2, 1, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/accompany/hover.png");
                initItem(2, 2, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/accompany/click.png");
                initItem(2, 3, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/accompany/2-1.png");
                initItem(2, 4, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/accompany/2-2.png");
                initItem(2, 5, @"pack://application:,,,/Zenterix.AnchorPage;Component/Resources/Jiaoyou/accompany/2-3.png");
            }
            // Any value above -1, including 0, gives b = 1. The value's text must parse as an int,
            // or int.Parse throws.
            int b = int.Parse(value.ToString()) > -1 ? 1: 0;
            // The parameter is expected as two comma-separated ints, for example "1,2": icostype 1
            // picks the sound row and istate 2 picks the column.
            string[] parameters = parameter.ToString().Split(',');
            int icostype = int.Parse(parameters[0]);
            int istate = int.Parse(parameters[1]);
            if (b != 0)
            {
                // Example: value 0 with "1,2" returns [1,2], which holds sound/1-1.png.
                return defaulbitmap[icostype, istate];
            }
            // Example: value -1 with "1,2" returns [1,5], which holds sound/2-3.png. istate must
            // be 0 to 2, or this index runs past the six columns.
            return defaulbitmap[icostype, istate + 3];
        }

        /// <summary>
        /// Returns null for any input, because the converter has no reverse mapping.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }


    }
}
