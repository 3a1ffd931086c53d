/*
 * Maps a bound "level_lit" string to a cached background bitmap for a WPF binding, with the
 * parameter naming the image set (Host or Manito). Convert splits the value on the underscore and
 * passes the level part to HandleLevel, which turns it into a capped index. HandleLightUp then
 * sets the 'T'/'F' lit flag and may reset that index. The type, flag and index build both the
 * dictionary key and the resource path, so each image loads once per instance.
 */
using Zenterix.ChatView;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.ChatView.Converter
{
    public class LevelToBg : IValueConverter
    {
        private Dictionary<string, BitmapImage> _bitmapDictionary;
        #region 单例模式
        /// <summary>
        /// Shared instance, created on first access through Lazy.
        /// </summary>
        public static LevelToBg Instance => lazyInstance.Value;
        private static Lazy<LevelToBg> lazyInstance = new Lazy<LevelToBg>();
        #endregion 

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Missing input yields an empty string, not an image.
                if (value == null || parameter == null)
                {
                    return string.Empty;
                }

                _bitmapDictionary ??= new Dictionary<string, BitmapImage>();

                string bGType = parameter.ToString(); // Host，Manito
                // A value without an underscore keeps these defaults and resolves to BG_F_0.
                int levelIndex = 0;
                char isLightUp = 'F';
                var valueString = value.ToString();
                // levelString  isLightUp 是否点亮
                if (valueString.Contains("_"))
                {
                    var fields = valueString.Split('_');
                    if (fields.Length < 2)
                    {
                        return null;
                    }
                    HandleLevel(fields[0], bGType, ref levelIndex);
                    HandleLightUp(fields[1], bGType, ref isLightUp, ref levelIndex);
                }

                string cacheName = $"{bGType}_{isLightUp}_{levelIndex}";
                if (!_bitmapDictionary.ContainsKey(cacheName))
                {
                    var bitMap = ImageFunc.GetImageCacheFromApplication($@"pack://application:,,,/Zenterix.ChatView;Component/Resources/JiaoYou/TipsLevelIcon/{bGType}/BG_{isLightUp}_{levelIndex}.png");
                    _bitmapDictionary.Add(cacheName, bitMap);
                }
                return _bitmapDictionary[cacheName];
            }
            catch (Exception ex)
            {
                // Any failure is logged and falls through to return null.
                LogHelper.LogError($"LevelToBg Convert Error: {ex.Message}", 2);
            }
            return null;
        }

        /// <summary>
        /// One-way converter: nothing converts back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        private const int HostMaxLevelIndex = 6;
        private const int ManitoMaxLevelIndex = 7;
        private void HandleLightUp(string filed, string bGType, ref char isLightUpFlag, ref int levelIndex)
        {
            if (levelIndex < 0) return;
            // Any second field other than integer 1 counts as unlit.
            if (!int.TryParse(filed, out var lightUp) || lightUp != 1)
            {
                isLightUpFlag = 'F';
                // Unlit Host levels up to 5 drop to index 0, while an unlit Host level 6 keeps its
                // index; unlit Manito levels are capped at 7 and so always drop to 0.
                if ("Host".Equals(bGType) && levelIndex <= 5)
                {
                    levelIndex = 0;
                }
                if ("Manito".Equals(bGType) && levelIndex <= ManitoMaxLevelIndex)
                {
                    levelIndex = 0;
                    return;
                }
            }
            else
                isLightUpFlag = 'T';
        }

        private void HandleLevel(string filed, string type, ref int levelIndex)
        {
            var maxLevelIndex = "Host".Equals(type) ? HostMaxLevelIndex : ManitoMaxLevelIndex;
            int.TryParse(filed, out var field);
            // Rounds up to tens: 25 gives 34/10 = 3, and Host 100 gives 10, capped to 6.
            // Unparsable text gives 0.
            levelIndex = Math.Min((field + 9) / 10, maxLevelIndex);
        }
    }
}
