/*
 * Turns a medal level and a faith-tips flag into a Visibility for a multi-binding. The result is
 * Visible only when the level is 0 and the flag is true, and the converter parameter "-" inverts
 * it.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.RoomInteractive.Module.FansBadge.Convert
{
    public class CheckFaithTipsShow : IMultiValueConverter
    {
        /// <summary>
        /// 单实例
        /// </summary>
        public static CheckFaithTipsShow Instance { get; private set; }

        static CheckFaithTipsShow()
        {
            Instance = new CheckFaithTipsShow();
        }

        /// <summary>
        /// 插值转换
        /// </summary>
        /// <param name="values">0：iMedalLevel 1:bFaithTipsConfig</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Too few bindings, an unparsable value or a null value all give Collapsed, and
                // the "-" inversion is never applied to these cases.
                if(values.Length < 2)
                {
                    return Visibility.Collapsed;
                }

                // Values are parsed from their string form, so ints, bools, and numeric or
                // "True"/"False" strings are all accepted.
                int iMedalLevel = int.Parse(values[0].ToString());
                bool bFaithTipsConfig = bool.Parse(values[1].ToString());

                //是否需要反馈
                Visibility visibility = Visibility.Collapsed;
                if (iMedalLevel == 0 && bFaithTipsConfig)
                {
                    visibility = Visibility.Visible;
                }

                //是否需要求反
                if(parameter != null && parameter.ToString() == "-")
                {
                    // Example: level 0 with the flag true gives Visible. With the parameter "-",
                    // the same inputs give Collapsed, and level 2 gives Visible.
                    visibility = visibility == Visibility.Visible?Visibility.Collapsed : Visibility.Visible;
                }

                return visibility;
            }
            catch (Exception) { }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)

        {
            // The converter only works one way; every back conversion returns null.
            return null;
        }
    }
}
