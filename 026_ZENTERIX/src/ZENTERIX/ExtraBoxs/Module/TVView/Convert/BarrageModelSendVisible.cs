/*
 * Multi-binding converter that decides whether a barrage send control is shown from three bound
 * values: a send type, a name value and a badge value. Send type 0 shows it, 1 needs a positive
 * name value, 3 needs a positive badge value, and any other type collapses it. A converter
 * parameter of "-" flips the result.
 */
using System;
using System.Windows;
using System.Windows.Data;
namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class BarrageModelSendVisible : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                Visibility vis = Visibility.Collapsed;
                if(values.Length == 3 && values[0] != null && values[1] != null && values[2] != null)
                {
                    // values[0] goes through ToString and Int32.Parse, so a string "1" and a boxed
                    // 1 both work. values[1] and values[2] are unboxed directly and must be boxed
                    // ints, otherwise the cast throws and the catch returns Collapsed.
                    int iSendType = Int32.Parse(values[0].ToString());
                    int iName = (int)(values[1]);
                    int iBadge = (int)values[2];
                    switch(iSendType)
                    {
                        case 0://全部可见
                            vis = Visibility.Visible;
                            break;
                        case 1:
                            vis = iName > 0 ? Visibility.Visible : Visibility.Collapsed;
                            break;
                        case 3:
                            vis = iBadge > 0 ? Visibility.Visible : Visibility.Collapsed;
                            break;
                    }
                   
                    // Inversion only happens inside the three-value branch: type 1 with name 0
                    // gives Collapsed, and "-" turns it into Visible. Missing or null inputs stay
                    // Collapsed even with "-".
                    if (parameter!=null && parameter.ToString() == "-")
                    {
                        vis = vis == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
                        return vis;
                    }
                }
                return vis;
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
