/*
 * Picks a maximum nickname width for a gift message from two bound values: a flag in values[0] and
 * a count in values[1]. The width is 75 when the flag is true and the count exceeds 1, and 100
 * when the flag is true otherwise. Every other case gives 120, including missing, unset or
 * throwing input.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using BelvaTra.UI;

namespace Zenterix.AngleLive.Converter
{
    /// <summary>
    /// 昵称长度转换器
    /// </summary>
    internal class GiftMsgLengthToNickMaxLengthConverts : IMultiValueConverter
    {
        private static readonly System.Lazy<GiftMsgLengthToNickMaxLengthConverts> LazyInstance = new Lazy<GiftMsgLengthToNickMaxLengthConverts>(() =>
        {
            return new GiftMsgLengthToNickMaxLengthConverts();
        }
        );
        public static GiftMsgLengthToNickMaxLengthConverts Instance
        {
            get { return LazyInstance.Value; }
        }

        object IMultiValueConverter.Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Length < 2 || values[0] == null || values[1] == null)
                {
                    return 120d;
                }
                if (values[1] == DependencyProperty.UnsetValue)
                {
                    return 120d;
                }
                // The flag is matched by its string form against "True", so a bool true or the
                // exact string "True" counts, but a lower-case "true" does not.
                if (values[0].ToString() == true.ToString())
                {
                    int nLen;
                    // An unparsable count leaves nLen at 0, which picks the 100 width.
                    int.TryParse(values[1].ToString(), out nLen);
                    if (nLen > 1)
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
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return 120d;
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
