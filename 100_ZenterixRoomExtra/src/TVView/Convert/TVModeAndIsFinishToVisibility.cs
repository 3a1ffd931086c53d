/*
 * Shows one of two panels from a flag and a submit step. The flag must read as false, and the
 * converter parameter picks the panel: panel 0 is visible only at step 0, and panel 1 at steps 1
 * to 3. Any other combination, fewer than two values, a null value or a conversion error gives
 * Collapsed.
 */
using Zenterix.RoomExtra.TVView.Model;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.RoomExtra.TVView.Convert
{
    /// <summary>
    /// 有礼语控制组件可见性
    /// </summary>
    class TVModeAndIsFinishToVisibility : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Length >= 2 && values[0] != null && values[1] != null)
                {
                    // A missing parameter converts to 0, so an element with no parameter acts as
                    // panel 0.
                    int iType = System.Convert.ToInt32(parameter);
                    int submitStep = System.Convert.ToInt32(values[1]);
                    // Comparing text matches a boxed false or the string "False", but not
                    // lower-case "false".
                    if (values[0].ToString() == false.ToString())
                    {
                        if (iType == 0)
                        {
                            if (submitStep == 0)
                            {
                                return Visibility.Visible;
                            }
                        }
                        else if (iType == 1)
                        {
                            if (submitStep == 1 || submitStep == 2 || submitStep == 3)
                            {
                                return Visibility.Visible;
                            }
                        }
                    }

                }
            }
            catch (System.Exception)
            {

            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
