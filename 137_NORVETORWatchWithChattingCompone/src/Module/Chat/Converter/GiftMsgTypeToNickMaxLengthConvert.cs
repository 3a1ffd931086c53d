/*
 * Multi-binding converter giving a nickname width limit: 120 by default, or 75 or 100 when the
 * first value is true, chosen by the second value. Instance is a lazily created shared converter.
 */
using System;
using System.Text;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BelvaTra.Log;

namespace NORVETOR.WatchWithChattingComponent.Module.Chat.Converter
{
    class GiftMsgTypeToNickMaxLengthConvert : IMultiValueConverter
    {
        private static readonly Lazy<GiftMsgTypeToNickMaxLengthConvert> LazyInstance =
            new Lazy<GiftMsgTypeToNickMaxLengthConvert>(() => { return new GiftMsgTypeToNickMaxLengthConvert(); });

        public static GiftMsgTypeToNickMaxLengthConvert Instance
        {
            get { return LazyInstance.Value; }
        }

        object IMultiValueConverter.Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Fewer than two values, a null value, or an unset second value all fall back to
                // 120.
                if (values.Length < 2 || values[0] == null || values[1] == null)
                {
                    return 120d;
                }

                if (values[1] == DependencyProperty.UnsetValue)
                {
                    return 120d;
                }

                // The first value counts as true when its string form is "True". Example: (true,
                // "3") gives 75, (true, 1) gives 100, and (false, 5) gives 120.
                if (values[0].ToString() == true.ToString())
                {
                    if (int.Parse(values[1].ToString()) > 1)
                    {
                        return 75d;
                    }
                    else
                    {
                        return 100d;
                    }
                }
                else
                {
                    return 120d;
                }
            }
            catch (Exception)
            {

            }

            // Reached when the second value does not parse as an int.
            return 120d;
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
