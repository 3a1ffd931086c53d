/*
 * Maps a boolean-like binding value to one of two integer popup offsets: -120 when the value
 * parses as true, and -80 in every other case, including null, unset or unparsable input.
 */
using System;
using System.Windows.Data;
using Zenterix.ChatView.ViewModel;
using System.Windows;

namespace Zenterix.ChatView.Converter
{
    public class BarrageFilterPopupOffsetConvert : IValueConverter
    {
       static public BarrageFilterPopupOffsetConvert Instance { get { return LazyInstance.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // WPF passes DependencyProperty.UnsetValue when the source property is unresolved,
                // and this falls back to the default offset.
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return -80;
                }

                // bool.Parse accepts "True" or "true". Any other text throws and lands in the
                // catch, which returns -80.
                var isShowBadge = bool.Parse(value.ToString());
                if (isShowBadge)
                {
                    return -120;
                }
                else
                {
                    return -80;
                }
            }
            catch (Exception)
            {
            }
            return -80;
        }

        /// <summary>
        /// The binding is one-way, so nothing is converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }


        /// <summary>
        /// The shared Instance is built on first access and can be referenced from XAML instead of
        /// creating a new converter per binding.
        /// </summary>
        static readonly Lazy<BarrageFilterPopupOffsetConvert> LazyInstance = new Lazy<BarrageFilterPopupOffsetConvert>(() => new BarrageFilterPopupOffsetConvert());
    }
}
