/*
 * Builds the price-range label for one package tier. It finds the bound package in the setting's
 * vPack list and shows its iItemNum divided by 100 as the lower bound. The next entry's amount
 * becomes the exclusive upper bound, or the last entry gets an open-ended label. Wrong value
 * types, a package not in the list or an exception give an empty string.
 */
using System;
using System.Windows;
using System.Windows.Data;
namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class TvPacketItemAccompnayOrderToText : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if(values == null || values.Length != 2
                    || !(values[0] is ZENTERIX.OnTVItemPackage)
                    || !(values[1] is ZENTERIX.OnTVSettingInfo))
                {
                    return "";
                }

                ZENTERIX.OnTVSettingInfo info = values[1] as ZENTERIX.OnTVSettingInfo;
                ZENTERIX.OnTVItemPackage package = values[0] as ZENTERIX.OnTVItemPackage;
                string Content = "";
                for(int i=0;info!=null && package!=null && i < info.vPack.Count; i++)
                {
                    // Entries are matched with ==, and the first match ends the loop.
                    if(info.vPack[i] == package)
                    {
                        
                        if(info.vPack.Count> i+1)
                        {
                            // Amounts 1000 and 5000 give "组队10-50元(不含50)" for the first entry. The
                            // next amount is widened to Int64 before the division.
                            Content = string.Format("组队{0}-{1}元(不含{1})", (info.vPack[i].iItemNum / 100.0f), (((Int64)info.vPack[i + 1].iItemNum) / 100.0f));
                        }
                        else
                        {
                            // A last entry of 5000 gives "组队50元及以上".
                            Content = string.Format("组队{0}元及以上", (info.vPack[i].iItemNum / 100.0f));
                        }

                        break;
                    }
                }

                return Content;
            }
            catch(Exception ex)
            {

            }

            return "";
        }


        public Object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
