/*
 * WPF value converter that turns a bool into one of two fixed brushes: light grey (F3F3F3) for
 * false and pale orange (FFF2DA) for true, falling back to grey when the input is not a bool.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows;

namespace Zenterix.VideoManagerWindow.Convert
{
    public class ManuScriptThirdAuthAccountItemBackgroundConvertcs : IValueConverter
    {
        /// <summary>
        /// Static, so every instance shares the two brushes, and each new instance rebuilds them in
        /// its constructor.
        /// </summary>
        static private SolidColorBrush NormalBrush;
        static private SolidColorBrush SelectedBrush;

        public ManuScriptThirdAuthAccountItemBackgroundConvertcs() : base()
        {
            try
            {
                NormalBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xF3, 0xF3, 0xF3));
                SelectedBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xFF, 0xF2, 0xDA));
            }catch (Exception)
            {

            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The unboxing cast throws for null or any non-bool value; the catch below
                // swallows that and execution falls through to NormalBrush.
                bool Is专辑 = (bool)value;
                return Is专辑 ? SelectedBrush : NormalBrush;
            }catch
            {
            }
            return NormalBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // No reverse conversion is done; any binding that writes back receives null.
            return null;
        }
    }
}
