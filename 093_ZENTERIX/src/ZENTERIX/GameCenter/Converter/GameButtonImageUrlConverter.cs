/*
 * Chooses the image URL for a game button from a multi-binding. values[0] is the app state,
 * values[1] is a dictionary from button-state key to URL, and values[2] is an optional flag.
 * GameButtonHandler.GetBtnTextState maps the state to a key, or the key is forced to 11 when the
 * flag is true. The URL under that key is returned, and every missing or failing case gives an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.Converter
{
    public class GameButtonImageUrlConverter : IMultiValueConverter
    {
        private static readonly Lazy<GameButtonImageUrlConverter> Lazy = 
            new Lazy<GameButtonImageUrlConverter>(() => new GameButtonImageUrlConverter());
        public static GameButtonImageUrlConverter Instance => Lazy.Value;
        
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length < 2) return "";

                bool bOfficialBtn = false;
                if (values.Length > 2)
                {
                    // A null third value throws here; the catch logs the error and the converter
                    // returns an empty string.
                    bool.TryParse(values[2].ToString(), out bOfficialBtn);
                }

                var _val = AppStateEnum.None;
                Enum.TryParse(values[0].ToString(), out _val);

                if (!(values[1] is Dictionary<int, string> dic) || dic.Count <= 0) return "";
                var state = GameButtonHandler.GetBtnTextState(_val);
                if (bOfficialBtn)
                    state = 11;
                var strUrl = dic.ContainsKey(state) ? dic[state] : string.Empty;
                if (string.IsNullOrEmpty(strUrl)) return "";
                return strUrl;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
