/*
 * Formats a bound value as display text, in one of two modes chosen by whether a converter
 * parameter is given. Any case left unmatched, a null value or a parse failure gives an empty
 * string, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;

namespace Zenterix.IMEx.Convert
{
    class IntToStringConvert : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null && parameter == null)
                {
                    // With no parameter, the value's string form is matched against the names of
                    // three ReceiveMode members, and each has its own fixed label. Any other value
                    // falls through to the empty string.
                    if (value.ToString() == VelreNex.SolvoVo.ReceiveMode.RM_All.ToString())
                    {
                        return "所有人";
                    }
                    if (value.ToString() == VelreNex.SolvoVo.ReceiveMode.RM_Subscribed.ToString())
                    {
                        return "我关注的人";
                    }
                    if (value.ToString() == VelreNex.SolvoVo.ReceiveMode.RM_SubscribeEachOther.ToString())
                    {
                        return "互相关注的人";
                    }
                }
                else if (value != null && parameter != null)
                {
                    if (parameter.ToString() == "/")
                    {
                        // Parameter "/" caps a count for display: 42 gives "42" and 100 gives
                        // "99+". A value that is not an integer makes int.Parse throw, and the
                        // catch returns "". Any other parameter also gives "".
                        return int.Parse(value.ToString()) < 100 ? value.ToString() : "99+";
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
