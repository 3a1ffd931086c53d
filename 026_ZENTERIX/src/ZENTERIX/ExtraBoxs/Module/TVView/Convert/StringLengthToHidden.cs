/*
 * Converts a value's text to visibility: non-empty text shows, empty text hides, and the parameter
 * "-" inverts this. Instance offers one lazily created shared converter.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    /** 字符串为空隐藏，字符串不为空显示
     * 有参数时反转
     */
    public class StringLengthToHidden : IValueConverter
    {
        private static readonly Lazy<StringLengthToHidden> LazyInstance = new Lazy<StringLengthToHidden>(
            () => new StringLengthToHidden());
        public static StringLengthToHidden Instance
        {
            get { return LazyInstance.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value returns Hidden even when the parameter asks for inversion, because
                // both checks are skipped.
                if (value != null)
                {
                    if (parameter != null && parameter.ToString() == "-")
                    {
                        return string.IsNullOrEmpty(value.ToString()) ? Visibility.Visible : Visibility.Hidden;
                    }

                    return (string.IsNullOrEmpty(value.ToString())) ? Visibility.Hidden : Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }

            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way use is supported; binding back throws.
            throw new NotImplementedException();
        }
    }
}
