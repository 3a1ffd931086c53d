/*
 * Reports as a boolean whether the bound value's text is non-empty, and inverts the answer when
 * the parameter is "-". A null value gives false in both modes, and whitespace counts as
 * non-empty.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.HomePageEx2.Convert
{
    public class StringLengthToBool : IValueConverter
    {
        static readonly System.Lazy<StringLengthToBool> LazyInstance = new System.Lazy<StringLengthToBool>(() => new StringLengthToBool());
        public static StringLengthToBool Instance => LazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    if (parameter != null && parameter.ToString() == "-")
                    {
                        // Inverted mode: "" gives true and "abc" gives false.
                        return string.IsNullOrEmpty(value.ToString()) ? true : false;
                    }
                    else
                    {

                        return string.IsNullOrEmpty(value.ToString()) ? false : true;
                    }
                }


            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("HyConverter", "StringLengthToVisibility Convert Exception: " + ex.Message);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back throws, so the converter only suits bindings that never write back
            // to the source.
            throw new NotImplementedException();
        }
    }
}
