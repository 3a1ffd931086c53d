/*
 * Turns a horizontal-layout flag into a Grid column or row index, chosen by the converter
 * parameter, so tag content can be placed in a grid.
 */
using System;
using System.Windows.Data;

namespace Zenterix.GameCenter.Converter
{
    public class GameTagWrapToGridLayout:IValueConverter
    {
        private static readonly Lazy<GameTagWrapToGridLayout> Lazy = new Lazy<GameTagWrapToGridLayout>(()=>new GameTagWrapToGridLayout());
        public static GameTagWrapToGridLayout Instance => Lazy.Value;
       //wrap 转成grid 布局 
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                var str = parameter?.ToString();
                // For "column", true gives 0 and false gives 1; for "row", true gives 1 and false
                // gives 0. A null or non-boolean value counts as false, so it lands in column 1,
                // row 0. Any other parameter returns the bool false.
                switch (str)
                {
                    case "column":
                        bool.TryParse(value?.ToString(),out var isHorizontal);
                        return isHorizontal?0:1;
                    case "row":
                        bool.TryParse(value?.ToString(),out var isH);
                        return isH?1:0;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("GameTagWrapToGridLayout Convert Exception: "+e.Message);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        
    }
}
