/*
 * Decides a visibility from three inputs: a flag (values[0]), a step number (values[1]) and a mode
 * passed as the binding parameter. Any combination outside the shown cases returns Hidden.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class TVModeAndIsFinishToVisibility : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Fewer than two values, or a null in either one, returns Hidden before any
                // conversion. A missing parameter converts to 0 and so selects the first rule.
                if (values.Length < 2 || values[0] == null || values[1] == null)
                {
                    return Visibility.Hidden;
                }

                // 预热模式
                int curTVMode = System.Convert.ToInt32(parameter);
                // 单局结束
                int tvStep = System.Convert.ToInt32(values[1]);
                // Only a flag whose text is "False" can show. Mode 0 shows only at step 0. Mode 1
                // shows at steps 3 or 9, for example, but stays Hidden at step 5 or step 10.
                if (values[0].ToString() == false.ToString())
                {
                    if (curTVMode == 0 && tvStep == 0)
                    {
                        return Visibility.Visible;
                    }
                    else if (curTVMode == 1 && (tvStep >= 1 && tvStep <= 9) && tvStep != 5)
                    {
                        return Visibility.Visible;
                    }

                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }
            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
