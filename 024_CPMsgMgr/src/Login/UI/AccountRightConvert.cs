/*
 * One-way converter that returns the text after the last '#'; for "abc#12#x" it yields "x".
 */
using System;
using System.Windows.Data;

namespace CP.MsgMgr.Login.UI
{
    public class AccountRightConvert : IValueConverter
    {
        public static AccountRightConvert Instance = new AccountRightConvert();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = "";
            try
            {
                string originStr = value.ToString();

                // With no '#', LastIndexOf gives -1, so Substring(0) returns the whole text; a
                // null value throws, and the result is the empty string.
                int nIndex = originStr.LastIndexOf('#');
                str = originStr.Substring(nIndex + 1);
            }
            catch
            {

            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
