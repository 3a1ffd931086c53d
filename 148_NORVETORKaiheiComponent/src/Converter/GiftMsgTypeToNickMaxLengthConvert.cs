/*
 * A multi-binding converter that picks a maximum length as a double from two values: a flag and a
 * count. If the flag's text is "True" and the count parses above 1, it returns 75. If the flag is
 * "True" and the count is 1 or less, it returns 100. Every other case gives 120, including missing
 * values, UnsetValue and parse errors.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;

namespace NORVETOR.KaiheiComponent.Converter
{
    class GiftMsgTypeToNickMaxLengthConvert : IMultiValueConverter
    {
        public static GiftMsgTypeToNickMaxLengthConvert Instance { get { return LazyInstance.Value; } }

        /// <summary>
        /// A lazily created singleton, built the first time Instance is read.
        /// </summary>
        private static readonly Lazy<GiftMsgTypeToNickMaxLengthConvert> LazyInstance = new Lazy<GiftMsgTypeToNickMaxLengthConvert>(
    () =>
    {
        return new GiftMsgTypeToNickMaxLengthConvert();
    });
        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IMultiValueConverter reference, which is how a MultiBinding calls it.
        /// </summary>
        object IMultiValueConverter.Convert(object[] values, Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length < 2 || values[0] == null || values[1] == null)
                {
                    return 120d;
                }
                else if (values[1] == DependencyProperty.UnsetValue)
                {
                    return 120d;
                }
                else if (values[0].ToString() == true.ToString())//自己是礼物飘屏
                {
                    // The count's text must parse as an int. For example, 3 gives 75 and "1" gives
                    // 100, while "abc" throws and the catch returns 120.
                    if (int.Parse(values[1].ToString()) > 1)//组合礼物
                    {
                        return 75d;
                    }
                    else//单个礼物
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
            return 120d;
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
