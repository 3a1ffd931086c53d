/*
 * Finds the X-axis label for the point under a LiveCharts tooltip. It takes the first point in the
 * TooltipData and finds the CartesianChart that owns it. Its X value is then the index into the
 * Labels of that chart's first X axis. Any missing piece gives an empty string, as do a negative
 * X, an index past the last label, or a chart that is not a CartesianChart.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using LiveCharts.Wpf;

namespace Zenterix.Association.Convert
{
    public class TooltipDataToXLabel : IValueConverter
    {
        public static TooltipDataToXLabel Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<TooltipDataToXLabel> Lazy =
        new Lazy<TooltipDataToXLabel>(() => new TooltipDataToXLabel());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var tooltip = value as TooltipData;
                if (tooltip == null || tooltip.Points == null || tooltip.Points.Count == 0)
                {
                    return "";
                }
                // Only the first point in the tooltip is used to pick the label.
                var cp = tooltip.Points[0].ChartPoint;
                if (cp == null || cp.X < 0)
                {
                    return "";
                }
                var cartesian = cp.ChartView as LiveCharts.Wpf.CartesianChart;
                if (cartesian == null || cartesian.AxisX == null || cartesian.AxisX.Count == 0)
                {
                    return "";
                }
                var labels = cartesian.AxisX[0].Labels;
                // The cast truncates a fractional X, so 2.7 selects labels[2]; with three labels,
                // X = 3 fails this check and returns an empty string.
                if (labels == null || labels.Count <= (int)cp.X)
                {
                    return "";
                }
                // ElementAt is used because Labels is read through a general collection interface;
                // the bounds check above keeps it from throwing.
                return labels.ElementAt((int)cp.X);

            }
            catch { }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
