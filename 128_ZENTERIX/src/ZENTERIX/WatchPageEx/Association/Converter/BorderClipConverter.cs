/*
 * Builds a rounded-rectangle clip from three bound values: width, height and a CornerRadius. Only
 * the top-left radius is used, as both the x and y radius of every corner. A size below
 * double.Epsilon yields an empty geometry. Any other count or type of inputs returns
 * DependencyProperty.UnsetValue. The result is frozen, making it immutable and usable across
 * threads.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.WatchPageEx.Association.Converter
{
    /// <summary>
    /// BorderClipConverter
    /// </summary>
    internal class BorderClipConverter : IMultiValueConverter
    {
        private static readonly Lazy<BorderClipConverter> lazy = new Lazy<BorderClipConverter>(() => new BorderClipConverter());
        public static BorderClipConverter Instance => lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length == 3 && values[0] is double && values[1] is double && values[2] is System.Windows.CornerRadius)
            {
                double width = (double)values[0];
                double height = (double)values[1];
                if (width < double.Epsilon || height < double.Epsilon)
                {
                    return Geometry.Empty;
                }
                CornerRadius cornerRadius = (CornerRadius)values[2];
                var clip = new RectangleGeometry(new Rect(0, 0, width, height), cornerRadius.TopLeft, cornerRadius.TopLeft);
                clip.Freeze();
                return clip;
            }
            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
