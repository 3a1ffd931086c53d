/*
 * Multi-value converter that picks a nickname display width from two bound inputs. Values[0] is a
 * flag and values[1] is a count. Every unexpected or failing input falls back to 120.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Zenterix.CloudGame.Utility;

namespace Zenterix.CloudGame.Converter
{
    /// <summary>
    /// 统一显示文 显示长度
    /// </summary>
    class GiftMsgTypeToNickMaxLengthConvert : IMultiValueConverter
    {
        public static GiftMsgTypeToNickMaxLengthConvert Instance => LazyInstance.Value;

        private static readonly Lazy<GiftMsgTypeToNickMaxLengthConvert> LazyInstance =
            new Lazy<GiftMsgTypeToNickMaxLengthConvert>(() => new GiftMsgTypeToNickMaxLengthConvert());

        object IMultiValueConverter.Convert(object[] values, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                // Fewer than two values, or a null in either slot, gives the default width 120.
                if (values.Length < 2 || values[0]==null || values[1]==null)
                {
                    return 120d;
                }

                // UnsetValue is the sentinel WPF passes when a binding has not resolved yet.
                if (values[1] == DependencyProperty.UnsetValue)
                {
                    return 120d;
                }

                // The flag is compared by its string form "True". For example, a bool true
                // matches, and so does the string "True", but the string "true" does not.
                if (values[0].ToString() == true.ToString())
                {
                    // For example, a count of 2 gives 75 and a count of 1 or 0 gives 100. A count
                    // that is not an integer throws and is caught, giving 120.
                    if (int.Parse(values[1].ToString()) > 1)
                    {

                        return 75d;
                    }
                    else
                    {
                        return 100d;
                    }

                }

                return 120d;

            }
            catch (Exception)
            {
                // ignored
            }
            
            return 120d;
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
