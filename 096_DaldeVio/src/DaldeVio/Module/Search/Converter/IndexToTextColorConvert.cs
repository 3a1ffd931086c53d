/*
 * One-way WPF converter that picks a text brush for a ranking index: 1 to 3 get opaque white, and
 * anything else gets a brush chosen by the skin. SkinHelper.bDarkSkin is read at every conversion,
 * so after a skin switch only conversions that run later pick up the new brush.
 */
using DaldeVio.Helpers;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace DaldeVio.Module.Search.Converter
{
    internal class IndexToTextColorConvert : IValueConverter
    {
        private static readonly Lazy<IndexToTextColorConvert> Lazy = new Lazy<IndexToTextColorConvert>(() => new IndexToTextColorConvert());
        public static IndexToTextColorConvert Instance => Lazy.Value;

        /// <summary>
        /// Opaque white, used for the top three indexes.
        /// </summary>
        private static readonly SolidColorBrush BrushOne;
        /// <summary>
        /// Opaque grey (102,102,102), used for the light skin.
        /// </summary>
        private static readonly SolidColorBrush BrushTwoLight;
        /// <summary>
        /// White at alpha 140 of 255, about 55% opacity, used for the dark skin.
        /// </summary>
        private static readonly SolidColorBrush BrushTwoDark;

        static IndexToTextColorConvert()
        {
            try
            {
                BrushOne = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                BrushTwoLight = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                BrushTwoDark = new SolidColorBrush(Color.FromArgb(140, 255, 255, 255));
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return SkinHelper.bDarkSkin ? BrushTwoDark : BrushTwoLight;
                }
                // Non-numeric input makes ToInt32 throw; the catch logs it and falls through to
                // the skin brush. For example, "2" gives 2 and white, while 0 or 7 give the skin
                // brush.
                int iIndex = System.Convert.ToInt32(value);
                if (iIndex >= 1 && iIndex <= 3)
                {
                    return BrushOne;
                }
                return SkinHelper.bDarkSkin ? BrushTwoDark : BrushTwoLight;
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return SkinHelper.bDarkSkin ? BrushTwoDark : BrushTwoLight;

        }

        public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
