/*
 * Builds a Thickness that puts a bound integer on one side only, with the side picked by the
 * converter parameter, for use as a margin in WPF bindings. One shared instance comes from
 * Instance.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Convert
{
    public class IntToMagrinConvert : System.Windows.Data.IValueConverter
    {
        public static IntToMagrinConvert Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly System.Lazy<IntToMagrinConvert> Lazy =
            new System.Lazy<IntToMagrinConvert>(() =>
            {
                return new IntToMagrinConvert();
            });
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    int v = System.Convert.ToInt32(value.ToString());
                    int left=0;
                    int top=0;
                    int right=0;
                    int bottom=0;
                    // The parameter "left", "top", "right" or "bottom" picks the side, so value 8
                    // with "top" yields Thickness(0,8,0,0). A missing or unknown parameter leaves
                    // all four sides at zero.
                    if(parameter != null && parameter.ToString() == "left")
                    {
                        left= v;
                    }
                    else if (parameter != null && parameter.ToString() == "top")
                    {
                        top = v;
                    }
                    else if (parameter != null && parameter.ToString() == "right")
                    {
                        right = v;
                    }
                    else if (parameter != null && parameter.ToString() == "bottom")
                    {
                        bottom = v;
                    }
                    return new Thickness(left, top, right, bottom) ;
                }
            }
            catch (Exception)
            {

            }
            // A null value, or a value that ToInt32 cannot read, returns null instead of a
            // Thickness, so the binding gets no margin from this converter.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
