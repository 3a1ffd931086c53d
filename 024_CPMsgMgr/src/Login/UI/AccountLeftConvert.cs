/*
 * One-way converter that returns the part of a value's text before the first '#'; for "abc#12#x"
 * it yields "abc".
 */
using System;
using System.Windows.Data;

namespace CP.MsgMgr.Login.UI
{
    public class AccountLeftConvert : IValueConverter
    {
        public static AccountLeftConvert Instance = new AccountLeftConvert();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = "";
            try
            {
                string originStr = value.ToString();
                // With no '#', IndexOf gives -1 and Substring throws, so the catch leaves the
                // empty string; a null value also ends in the empty string.
                int nIndex = originStr.IndexOf('#');
                str = originStr.Substring(0, nIndex);
            }
            catch
            {

            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
