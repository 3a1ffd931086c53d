/*
 * A WPF value converter that turns an integer amount into a fixed display text. Only the six
 * amounts listed map to a text; any other number, or a value that is not a boxed int, gives an
 * empty string. ConvertBack returns null, so the converter only supports one-way binding.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.PropModule.Convert
{
    public class PropToTip : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strText = "";
            try
            {
                // Unboxing with (int) needs an exact boxed int, so null, a long or a string throws
                // here; the empty catch then leaves strText empty.
                switch ((int)value)
                {
                    case 10:
                        strText = "十全十美";
                        break;
                    case 30:
                        strText = "想你";
                        break;
                    case 66:
                        strText = "一切顺利";
                        break;
                    case 188:
                        strText = "要抱抱";
                        break;
                    case 520:
                        strText = "我爱你";
                        break;
                    case 1314:
                        strText = "一生一世";
                        break;
                    
                }
            }
            catch
            {
            }

            return strText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
