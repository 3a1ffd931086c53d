/*
 * Builds the order-amount label for one package tier by finding the package in the setting's vPack
 * list. A tier's lower bound is its own iItemNum and its upper bound is the next entry's, each
 * divided by 100 for display; the last tier gets an open-ended label. Inputs other than a package
 * and a setting, or a package absent from the list, give an empty string.
 */
using Zenterix.RoomExtra.TVView.Model;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.RoomExtra.TVView.Convert
{
    class TvPacketItemAccompnayOrderToText : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string result = "";
                if (values != null && values.Length == 2 && values[0] is ZENTERIX.OnTVItemPackage && values[1] is ZENTERIX.OnTVSettingInfo)
                {
                    ZENTERIX.OnTVSettingInfo onTVSettingInfo = (values[1] as ZENTERIX.OnTVSettingInfo);
                    ZENTERIX.OnTVItemPackage onTVItemPackage = (values[0] as ZENTERIX.OnTVItemPackage);

                    for (int i = 0; onTVSettingInfo != null && onTVItemPackage != null && i < onTVSettingInfo.vPack.Count; i++)
                    {
                        // Matching is by reference, so the package must be the very object held in
                        // vPack; an equal copy is not found.
                        if ((object)onTVSettingInfo.vPack[i] == (object)onTVItemPackage)
                        {
                            if (onTVSettingInfo.vPack.Count > i + 1)
                            {
                                // Example: amounts 1000 and 5000 show as 10 and 50, with 50 placed
                                // twice in the text.
                                result = string.Format("下单{0}-{1}元(不含{1})", onTVSettingInfo.vPack[i].iItemNum / 100f, (long)onTVSettingInfo.vPack[i + 1].iItemNum / (float)100);
                            }
                            else
                            {
                                result = string.Format("下单{0}元及以上", onTVSettingInfo.vPack[i].iItemNum / 100f);
                            }
                            break;
                        }
                    }
                }
                return result;
            }
            catch (System.Exception)
            {

            }
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
