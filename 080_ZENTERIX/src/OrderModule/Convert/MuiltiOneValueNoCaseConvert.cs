/*
 * Runs the same OR-style visibility test as the case-sensitive variant, but lowers both the
 * parameter and each value with the current culture before an ordinal comparison, so "Open" and
 * "OPEN" match. Each bound value is paired with one "|"-separated segment, and the first pair that
 * passes yields Visible. Missing input, a length mismatch, an exception or no passing pair yield
 * Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.OrderModule.Convert
{
    public class MuiltiOneValueNoCaseConvert : IMultiValueConverter
    {
        private static MuiltiOneValueNoCaseConvert _instance;
        public static MuiltiOneValueNoCaseConvert Instance => _instance ?? (_instance = new MuiltiOneValueNoCaseConvert());

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || parameter == null)
                {
                    return Visibility.Collapsed;
                }
                // Lowering the whole parameter before splitting leaves the "!" prefix intact,
                // since lowering does not change that character.
                var contents = parameter.ToString()?.ToLower().Split("|");
                if (contents == null || values.Length != contents.Length)
                {
                    return Visibility.Collapsed;
                }

                for (int i = 0; i < values.Length; i++)
                {
                    var content = contents[i];
                    var isNot = false;
                    // There is no length check here. An empty segment throws and yields Collapsed.
                    if (content.Substring(0, 1) == "!")
                    {
                        isNot = true;
                        content = content.Substring(1);
                    }
                    //等于
                    if (isNot == false)
                    {
                        // A null value turns into a null string here, which never compares equal
                        // to a segment. A plain segment therefore fails for it and a "!" segment
                        // passes, so "!x" with a null value gives Visible.
                        if (String.Compare(content, values[i]?.ToString()?.ToLower(), StringComparison.Ordinal) != 0)
                        {
                            continue;
                        }
                        return Visibility.Visible;
                    }
                    //不等于
                    else
                    {
                        if (String.Compare(content, values[i]?.ToString()?.ToLower(), StringComparison.Ordinal) == 0)
                        {
                            continue;
                        }
                        return Visibility.Visible;
                    }
                }
            }
            catch
            {
                return Visibility.Collapsed;
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
