/*
 * Maps a mode value to visibility. A string form of "0" or "1" gives Visible; anything else,
 * including null, gives Hidden, which still keeps the element's layout space.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    public class CurTvModeToIsBarrageMode : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    string langStrType = value.ToString();
                    // The comparison is on text, so int 0 and string "0" both match, while "01" or
                    // " 1" do not.
                    return (value.ToString() == "0" || langStrType == "1") ? Visibility.Visible : Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }
            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
