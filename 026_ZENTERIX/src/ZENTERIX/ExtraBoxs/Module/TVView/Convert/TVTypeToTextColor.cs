/*
 * Maps barrage types 0 to 8 to text brushes. The brushes are built once in the static constructor
 * and shared by every converter instance.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class TVTypeToTextColor : IValueConverter
    {
        /// <summary>
        /// The index equals the type number. The array has exactly nine entries, which matches the
        /// 0 to 8 range check in Convert.
        /// </summary>
        private static SolidColorBrush[] brushs;

        static TVTypeToTextColor()
        {
            try
            {

                brushs = new SolidColorBrush[9];
                // Entry 0 is a dark gray (75,75,75). Entries 1 to 8 use the RGB components spelled
                // in the ETVColor member names, in the order those cases follow FFFFFF; for
                // example, 159,222,51 is 9F DE 33.
                var brush0 = new SolidColorBrush(Color.FromArgb(255, 75, 75, 75));
                var brush1 = new SolidColorBrush(Color.FromArgb(255, 159, 222, 51));
                var brush2 = new SolidColorBrush(Color.FromArgb(255, 51, 222, 101));
                var brush3 = new SolidColorBrush(Color.FromArgb(255, 80, 219, 219));
                var brush4 = new SolidColorBrush(Color.FromArgb(255, 26, 187, 255));
                var brush5 = new SolidColorBrush(Color.FromArgb(255, 255, 118, 182));
                var brush6 = new SolidColorBrush(Color.FromArgb(255, 255, 81, 81));
                var brush7 = new SolidColorBrush(Color.FromArgb(255, 255, 131, 0));
                var brush8 = new SolidColorBrush(Color.FromArgb(255, 255, 222, 0));
                brushs[0] = brush0;
                brushs[1] = brush1;
                brushs[2] = brush2;
                brushs[3] = brush3;
                brushs[4] = brush4;
                brushs[5] = brush5;
                brushs[6] = brush6;
                brushs[7] = brush7;
                brushs[8] = brush8;
            }
            catch (Exception) { }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {

                    // Convert.ToInt32 accepts both numbers and numeric strings. For example, "6"
                    // returns the 255,81,81 brush, while 9 or -1 returns null.
                    int iType = System.Convert.ToInt32(value);
                    if (iType < 0 || iType > 8) return null;

                    return brushs[iType];
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
