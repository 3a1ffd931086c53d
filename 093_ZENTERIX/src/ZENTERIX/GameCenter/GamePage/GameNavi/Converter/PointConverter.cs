/*
 * Maps an angle in degrees to a Point on a circle of radius 10 centred at (10,10). The point
 * starts at the top middle and moves counterclockwise on screen as the angle grows.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.GameCenter.GamePage.GameNavi.Converter
{
    public class PointConverter : IValueConverter
    {
        private static readonly Lazy<PointConverter> Lazy = new Lazy<PointConverter>(() => new PointConverter());

        public static PointConverter Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    double.TryParse(value.ToString(), out var nalue);
                    var angle = nalue * Math.PI / 180.0;
                    // Example: 90 gives sin 1 and cos 0, so (0,10); 180 gives (10,20), the bottom
                    // middle.
                    var x = 10 * (1 - Math.Sin(angle));
                    var y = 10 * (1 - Math.Cos(angle));
                    return new Point(x, y);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Zenterix.GameCenter", $"PointConverter Convert Exception: {e.Message}", 2);
            }

            // Only a null value normally reaches here; unparseable text parses to 0 and returns
            // (10,0) instead.
            return new Point(0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
