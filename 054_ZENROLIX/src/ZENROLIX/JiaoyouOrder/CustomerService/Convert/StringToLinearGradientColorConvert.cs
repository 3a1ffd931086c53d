/*
 * Builds a two-color diagonal gradient from text such as "#FF0000,#0000FF" and caches the finished
 * brush under its trimmed text. Each color part is resolved through GetBrush, which uses the
 * static solid-brush cache and HexToBrush of StringToColorConvert. The two converters therefore
 * share parsed colors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Convert
{
    public class StringToLinearGradientColorConvert : IValueConverter
    {
        private static readonly Lazy<StringToLinearGradientColorConvert> lazy = new(() => { return new StringToLinearGradientColorConvert(); });
        public static StringToLinearGradientColorConvert Instance { get { return lazy.Value; } }

        /// <summary>
        /// This cache belongs to the instance, unlike the static solid-brush cache, so a separately
        /// constructed converter builds its own gradients.
        /// </summary>
        private Dictionary<string, LinearGradientBrush> dictLinearGradientBrushs = new Dictionary<string, LinearGradientBrush>();

        /// <summary>
        /// Follows the same lookup-or-parse steps as StringToColorConvert.Convert. A part that
        /// fails to parse comes back as Transparent, and its Color then becomes a transparent
        /// gradient stop.
        /// </summary>
        public SolidColorBrush GetBrush(string sString)
        {
            try
            {
                string hex = sString.Trim();
                if (StringToColorConvert.dictSolidColorBrushs.TryGetValue(hex, out var brush))
                {
                    return brush;
                }
                else
                {
                    var scb = StringToColorConvert.HexToBrush(hex);
                    StringToColorConvert.dictSolidColorBrushs.Add(hex, scb);
                    return scb;
                }
            }
            catch
            {
            }
            return Brushes.Transparent;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Brushes.Transparent;
            try
            {
                string hex = value.ToString().Trim();
                if (dictLinearGradientBrushs.TryGetValue(hex, out var brush1))
                {
                    return brush1;
                }
                else
                {
                    // The parts are not trimmed here, but GetBrush trims each one, so "#FF0000,
                    // #0000FF" also works. Parts after the second are ignored. Text with no comma
                    // returns Transparent and is not cached.
                    var str = hex.ToString().Split(",");
                    if (str == null || str.Length < 2)
                        return Brushes.Transparent;
                    SolidColorBrush brush_start = GetBrush(str[0]);
                    SolidColorBrush brush_end = GetBrush(str[1]);
                    // In relative coordinates the start is the bottom-left corner and the end is
                    // the top-right. The first color therefore sits at the lower left and blends
                    // diagonally into the second at the upper right.
                    var lgb = new LinearGradientBrush()
                    {
                        StartPoint = new Point(0, 1),
                        EndPoint = new Point(1, 0),
                        SpreadMethod = GradientSpreadMethod.Repeat
                    };
                    lgb.GradientStops.Add(new GradientStop(brush_start.Color, 0));
                    lgb.GradientStops.Add(new GradientStop(brush_end.Color, 1));

                    // Only gradients that were built are cached here. Input rejected by the split
                    // check is evaluated again on each call.
                    dictLinearGradientBrushs.Add(hex, lgb);
                    return lgb;
                }
            }
            catch
            {
            }
            return Brushes.Transparent;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
