/*
 * Shortens a presenter's experience total for display. Values of 10,000 and above are rounded to
 * one decimal place, with a "W" unit of 10,000 or an "E" unit of 100,000,000. Zero, negatives and
 * unparsable text show as "0", and a null value shows as an empty string.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Zenterix.JiaoYou.Convert
{
    class PresenterLevelExpToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                else
                {
                    Int64 v = Int64.Parse(value.ToString());
                    if (v <= 0)
                    {
                        return "0";
                    }
                    // Adding half of the 10,000,000 step rounds to the nearest tenth: 123,456,789
                    // gives t = 128,456,789, w = 1, f = 2, so "1.2E"; a zero tenth drops the
                    // decimal.
                    if (v > 99999999)
                    {
                        Int64 t = v + 5000000;
                        Int64 w = t / 100000000;
                        Int64 f = t % 100000000 / 10000000;
                        if (f > 0)
                        {
                            return string.Format("{0}.{1}E", w, f);
                        }
                        return w.ToString() + "E";
                    }
                    // Example: 15,600 gives t = 16,100, w = 1, f = 6, so "1.6W"; 99,960 rounds up
                    // to t = 100,460, so "10W".
                    if (v > 9999)
                    {
                        Int64 t = v + 500;
                        Int64 w = t / 10000;
                        Int64 f = t % 10000 / 1000;
                        if (f > 0)
                        {
                            return string.Format("{0}.{1}W", w, f);
                        }
                        return w.ToString() + "W";
                    }
                    return v.ToString();
                }
            }
            catch
            {

            }
            // Reached when parsing throws, e.g. "3.5" or "abc".
            return "0";
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
