/*
 * Converter that gives true when the value's string form equals the parameter's. A shared instance
 * lets code reuse it without declaring it in XAML.
 */
using System;
using System.Windows.Data;

namespace Zenterix.CloudGame.Converter
{ 
    public class EqualToBool : IValueConverter
    {
        /// <summary>
        /// The static constructor builds the one Instance before first use of the type.
        /// </summary>
        static EqualToBool()
        {
            Instance = new EqualToBool();
        }
        public static EqualToBool Instance { get; private set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
 
            try
            {
                if (value != null && parameter != null)
                {
                    // For example, enum value Ready against parameter "Ready" gives true. Null
                    // input, or a throwing ToString, gives false.
                    if (value.ToString() == parameter.ToString())
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
