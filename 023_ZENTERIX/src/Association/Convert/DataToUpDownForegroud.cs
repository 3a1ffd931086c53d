/*
 * Maps a numeric value to a green brush when it is zero or positive and a red brush when it is
 * negative, so one-way WPF bindings can colour rising and falling figures. The shared Instance
 * lets XAML reference a single converter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.Association.Convert
{
    public class DataToUpDownForegroud : IValueConverter
    {
        private static readonly Lazy<DataToUpDownForegroud> Lazy = new Lazy<DataToUpDownForegroud>(() => { return new DataToUpDownForegroud(); });

        public static DataToUpDownForegroud Instance
        {
            get { return Lazy.Value; }
        }

        private static SolidColorBrush UpBrush = new SolidColorBrush( Color.FromRgb(69, 193, 94));
        private static SolidColorBrush DownBrush = new SolidColorBrush(Color.FromRgb(248, 88, 88));
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                double data;
                // TryParse uses the current culture, not the culture argument. Text that does not
                // parse leaves data at 0, so "abc" is painted green like "0", while "-3.5" is red.
                double.TryParse(value.ToString(), out data);
                if (data >= 0)
                {
                    return UpBrush;
                }
                else
                {
                    return DownBrush;
                }
            }catch{ }

            return UpBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
