/*
 * Turns a prop id into display text: null for empty or non-positive ids, the text 碎片 for 88888,
 * otherwise the name from PropertyImpl.GetPropName. An empty looked-up name becomes a generated
 * label containing the id.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    class PropIdToName : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value.ToString() == "")
                {
                    return null;
                }

                // Non-numeric input throws here and the catch returns null.
                int iPid = System.Convert.ToInt32(value);
                if (iPid <= 0)
                {
                    return null;
                }

                if (System.Convert.ToInt32(value) == 88888) { return "碎片"; }
                string sName =  Zenterix.Converter.Interface.PropertyImpl.GetPropName(iPid);
                // Example: id 1024 with an empty name gives "礼物:1024"; a null name does not equal
                // "" and is returned as null.
                if (sName == "") { return string.Format("礼物:{0}", iPid); }
                return sName;
            }
            catch
            {
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
