using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.OrderModule.Convert
{
    public class MasterItemDecorationListConvert: IValueConverter
    {
        /// <summary>
        /// One shared instance, created on first use of Instance.
        /// </summary>
        private static readonly Lazy<MasterItemDecorationListConvert> lazy = new Lazy<MasterItemDecorationListConvert>(() => new MasterItemDecorationListConvert());
        public static MasterItemDecorationListConvert Instance { get { return lazy.Value; } } 
        /// <summary>
        /// MasterItemDecorationListConvert
        /// </summary> 
        /// <param name="value">List<MasterItemDecoration> .表示listctrl的List<MasterItemDecoration></param>
        /// <param name="targetType">System.Windows.Controls.Menu?.表示当前绑定的控件类型</param>
        /// <param name="parameter">null.表示当前绑定的附加参数</param>
        /// <param name="culture">null. 表示当前绑定的语言信息</param>
        /// <returns></returns> 
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Any other type, including null, yields null. Only the first item is used.
                List<ZENTERIX.MasterItemDecoration> datas = value as List<ZENTERIX.MasterItemDecoration>;

                if (datas != null && datas.Count > 0)
                {
                    if (string.IsNullOrEmpty(datas[0].sIconUrl))
                    {
                        return null;
                    }

                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    // OnLoad reads the whole picture during EndInit, so nothing stays tied to the
                    // source afterwards.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    // A relative or malformed address makes Uri throw, and the catch below returns
                    // null.
                    image.UriSource = new Uri(datas[0].sIconUrl);
                    image.EndInit();
                    // Once frozen, the picture is read-only and usable from threads other than the
                    // one that built it.
                    // A picture still downloading from a web address cannot be frozen yet.
                    if (!image.IsDownloading)
                    {
                        image.Freeze();
                    }
                    return image;

                }

                return null;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// ConvertBack
        /// </summary> 
        /// <param name="value">(必须) 表示绑定的值的类型</param>
        /// <param name="targetType">能够赋值的属性的类型</param>
        /// <param name="parameter">XAML声明的额外参数.</param>
        /// <param name="culture">源 null.来自绑定引擎的区域性.</param>
        /// <returns></returns> 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
