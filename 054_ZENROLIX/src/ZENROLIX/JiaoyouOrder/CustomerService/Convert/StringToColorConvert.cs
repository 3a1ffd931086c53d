/*
 * Turns hex color text into a SolidColorBrush and caches each result under its trimmed text in a
 * public static dictionary. StringToLinearGradientColorConvert reads and fills the same dictionary
 * through HexToBrush, so a string resolved by either converter is parsed only once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Convert
{
    public class StringToColorConvert : IValueConverter
    {
        private static readonly Lazy<StringToColorConvert> lazy = new(() => { return new StringToColorConvert(); });
        public static StringToColorConvert Instance { get { return lazy.Value; } }
        public static Dictionary<string, SolidColorBrush> dictSolidColorBrushs = new Dictionary<string, SolidColorBrush>();
        /// <summary>
        /// Takes "RRGGBB" with full alpha or "AARRGGBB", with or without '#'. For example,
        /// "#80FF0000" gives alpha 128 and red 255. Lengths other than eight read only the first
        /// six digits. Shorter text, non-hex characters or null throw inside and yield Transparent.
        /// </summary>
        public static SolidColorBrush HexToBrush(string hex)
        {
            try
            {
                hex = hex.Replace("#", "");
                byte b_a = 255;
                if (hex.Length == 8)
                {
                    b_a = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);//转换(注意:返回byte类型)
                    hex = hex.Substring(2);
                }
                byte b_r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
                byte b_g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
                byte b_b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
                SolidColorBrush scb = new SolidColorBrush(Color.FromArgb(b_a, b_r, b_g, b_b));
                return scb;
            }
            catch//转换失败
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
                // The key is the trimmed text, so " #FFF000" and "#FFF000" share one entry, but
                // "FFF000" and "#FFF000" are stored separately.
                if (dictSolidColorBrushs.TryGetValue(hex, out var brush))
                {
                    return brush;
                }
                else
                {
                    var scb = HexToBrush(hex);
                    // A failed parse is cached as Transparent too, so a bad string keeps giving
                    // Transparent without being parsed again.
                    dictSolidColorBrushs.Add(hex, scb);
                    return scb;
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
