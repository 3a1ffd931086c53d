/*
 * Chooses a button style from two bound values. The first is a style number that picks one of
 * three state converters, and the second is an app state that the chosen converter maps to a WPF
 * style.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.StyleSelector
{
    public class GameButtonStyleSelector : IMultiValueConverter
    {
        /// <summary>
        /// 按钮样式V1.
        /// </summary>
        public AppStateToButtonStyleSelectorV1 ButtonStyleV1
        {
            get;
            set;
        }

        /// <summary>
        /// 按钮样式V2.
        /// </summary>
        public AppStateToButtonStyleSelectorV2 ButtonStyleV2
        {
            get;
            set;
        }

        /// <summary>
        /// 按钮样式V3.
        /// </summary>
        public AppStateToButtonStyleSelectorV1 ButtonStyleV3
        {
            get;
            set;
        }

        #region Implements of IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // With fewer than two values, the result is null.
                if (values.Length > 1)
                {
                    int style;
                    // Unparsable input leaves style at 0 and matches no branch, giving null. A
                    // null first value throws, and the exception is caught and logged.
                    int.TryParse(values[0].ToString(), out style);
                    AppStateEnum status;
                    Enum.TryParse(values[1].ToString(), out status);
                    // The mapping is 1 → ButtonStyleV2, 2 → ButtonStyleV1, 3 → ButtonStyleV3,
                    // where ButtonStyleV3 uses the V1 converter type.
                    if (style == 1)
                    {
                        // The already parsed state is passed in, and the converter parses its
                        // ToString again to the same value. An unset converter property throws,
                        // and the exception is caught, giving null.
                        return ButtonStyleV2.Convert(status, null, null, null);
                    }

                    if (style == 2)
                    {
                        return ButtonStyleV1.Convert(status, null, null, null);
                    }

                    if (style == 3)
                    {
                        return ButtonStyleV3.Convert(status, null, null, null);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
