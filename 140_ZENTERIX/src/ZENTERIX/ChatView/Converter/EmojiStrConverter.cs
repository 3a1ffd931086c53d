/*
 * Maps an emoji tag string to its display value through one static dictionary shared by WPF
 * bindings and direct callers. InitEmojiTagList swaps in the whole dictionary and pushes it to the
 * chat view model; until it is called, every lookup finds nothing and returns an empty string.
 * Convert and ConvertEmojiTagList do the same lookup, and both turn null input, unknown tags or
 * any exception into an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.ChatView.Converter
{
    /// <summary>
    /// 表情
    /// </summary>
    public class EmojiStrConverter : IValueConverter
    {
        #region IValueConverter成员
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                if (_vDictEmoji.ContainsKey(value.ToString()))
                {
                    return _vDictEmoji[value.ToString()];
                }
                return "";
            }
            catch (Exception)
            {
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Reverse conversion is not supported, so null is returned whatever the input.
            return null;
        }
        #endregion


        private static Dictionary<string,string> _vDictEmoji = new Dictionary<string, string>();

        

        public static void InitEmojiTagList(Dictionary<string,string> dictEmoji)
        {
            // The caller's dictionary is stored by reference, not copied, so later edits the
            // caller makes to it show up in lookups.
            _vDictEmoji = dictEmoji;
            ViewModel.ChatViewVM.Instance.NotifyEmojiDict(_vDictEmoji);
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
                {
                    return _vDictEmoji[value.ToString()];
                }
                return "";
            }
            catch (Exception)
            {
            }
            return "";
        }

    }

    
}
