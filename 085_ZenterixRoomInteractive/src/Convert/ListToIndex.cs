/*
 * Gives the 1-based position of the item in values[0] inside the collection in values[1]. The
 * parameter, 0 to 3, selects which item type and collection type are expected. An unknown
 * parameter or any exception gives 0.
 */
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.RoomInteractive.Convert
{
    class ListToIndex : IMultiValueConverter
    {
        
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null parameter throws here, and the catch returns 0. The parameter is parsed
                // again for each branch it reaches.
                if (int.Parse(parameter.ToString()) == 0)
                {
                    var Single = values[0] as WeekRankItem;
                    // If values[1] is not a List of this type, the cast gives null and the call
                    // throws, so the result is 0. IndexOf returns -1 for an absent item, which
                    // also gives 0. The third item gives 2 + 1 = 3.
                    return (values[1] as List<WeekRankItem>).IndexOf(Single) + 1;
                }
                else if (int.Parse(parameter.ToString()) == 1)
                {
                    var Single = values[0] as FansSupportItem;
                    return (values[1] as List<FansSupportItem>).IndexOf(Single) + 1;
                }
                else if (int.Parse(parameter.ToString()) == 2)
                {
                    var Single = values[0] as FansScoreUpItem;
                    return (values[1] as List<FansScoreUpItem>).IndexOf(Single) + 1;
                }
                else if (int.Parse(parameter.ToString()) == 3)
                {
                    // Uses the same item type as parameter 0, but expects an ObservableCollection
                    // instead of a List.
                    var Single = values[0] as WeekRankItem;
                    return (values[1] as ObservableCollection<WeekRankItem>).IndexOf(Single) + 1;
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
