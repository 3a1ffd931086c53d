/*
 * Maps emoji tag strings to replacement strings through one static dictionary shared by every
 * instance. It serves both as a WPF binding converter and through the static ConvertEmojiTagList.
 * InitEmojiTagList must supply the table first; until then, and for null values, unknown keys or
 * any exception, both lookups return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage
{
    public class EmojiStrConverter : IValueConverter
    {
        /// <summary>
        /// Starts empty and is replaced whole, never merged, by InitEmojiTagList.
        /// </summary>
        static Dictionary<string, string> _vDictEmoji = new Dictionary<string, string>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                if (_vDictEmoji.ContainsKey(value.ToString()))
                    return _vDictEmoji[value.ToString()];
                else
                    return "";
            }
            catch (Exception) { }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way conversion only.
            return null;
        }

        public static void InitEmojiTagList(Dictionary<string, string> dictEmoji)
        {
            // A null table is ignored, which leaves the previous table in place.
            if (dictEmoji == null)
                return;
            _vDictEmoji = dictEmoji;
        }

        public static string ConvertEmojiTagList(string value)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                if (_vDictEmoji.ContainsKey(value.ToString()))
                    return _vDictEmoji[value.ToString()];
                else
                    return "";
            }
            catch (Exception) { }

            return "";
        }
    }
}
