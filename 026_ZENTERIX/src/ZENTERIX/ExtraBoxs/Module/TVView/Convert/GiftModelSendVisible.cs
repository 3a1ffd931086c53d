/*
 * Multi-binding converter for gift send visibility from four bound values: send type, a known-user
 * flag, a name value and a badge value. Type 2 follows the known-user flag, 1 and 3 need a
 * positive name or badge value, and 0 always shows. Any other type, a value count other than four,
 * a null value or a conversion failure collapses.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class GiftModelSendVisible : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length == 4 && values[0] != null && values[1] != null && values[2] != null && values[3] != null)
                {
                    // System.Convert is used, so strings such as "2" or "True" convert as well as
                    // boxed numbers and booleans. A value that cannot convert throws into the
                    // catch.
                    int iSendType = System.Convert.ToInt32(values[0]);
                    bool bUserKnown = System.Convert.ToBoolean(values[1]);
                    int iName = System.Convert.ToInt32(values[2]);
                    int iBadge = System.Convert.ToInt32(values[3]);

                    if (iSendType == 2)
                    {
                       //显示已认识用户可送
                        return bUserKnown ? Visibility.Visible : Visibility.Collapsed;
                    }
                    else if (iSendType == 1)//显示指定粉丝牌
                    {
                        return iName > 0 ? Visibility.Visible : Visibility.Collapsed;
                    }
                    if (iSendType == 3)
                    {
                        return iBadge > 0 ? Visibility.Visible : Visibility.Collapsed;
                    }
                    if (iSendType == 0)
                    {
                        //当前为全部可见
                        return Visibility.Visible;
                    }
                    // Reached by any type other than 0 to 3; for example, type 5 collapses
                    // whatever the other three values are.
                    return Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
            }
            return Visibility.Collapsed;
        }


        public Object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
