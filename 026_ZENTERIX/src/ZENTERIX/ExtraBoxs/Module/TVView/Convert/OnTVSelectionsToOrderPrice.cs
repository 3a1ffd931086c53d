/*
 * Builds the price range label for one selection tier. values[0] is the tier item and values[1] is
 * the tier list, which the label reads as ordered by iItemNum. The item is looked up in the list
 * by reference. Its range runs from its own amount up to the next tier's amount, and the last
 * tier's range is open-ended.
 */
using Zenterix.ExtraBoxs.Module.TVView.Model;
using BelvaTra.Log;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class OnTVSelectionsToOrderPrice : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {

                // The binding must supply exactly two values. A null array, any other count, a
                // null item or a wrong type each give an empty label.
                if (values == null || values.Length != 2)
                {
                    return "";
                }
                var item = values[0] as OnTVSelectionItem;
                var source = values[1] as ObservableCollection<OnTVSelectionItem>;
                if (item == null || source == null)
                {
                    return "";
                }

                var strText = "";
                for (int i = 0; i < source.Count; i++)
                {
                    // This is a reference comparison, so an equal-valued copy that is not in the
                    // list is not found and the label stays empty.
                    if (source[i] == item)
                    {
                        // Amounts are stored in hundredths and printed as floats. For example,
                        // iItemNum 1550 followed by 3000 gives 下单15.5-30元(不含30), and a last tier
                        // of 5000 gives 下单50元及以上.
                        if (source.Count > i + 1)
                        {
                            // 下单10-19元(不含19)
                            strText = string.Format("下单{0}-{1}元(不含{1})", source[i].iItemNum / 100f, (long)source[i + 1].iItemNum / 100f);
                        }
                        else
                        {
                            strText = string.Format("下单{0}元及以上", source[i].iItemNum / 100f);
                        }

                        break;
                    }

                }
                return strText;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }

            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
