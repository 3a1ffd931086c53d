using System.Collections.Generic;
using System.IO;

namespace Zenterix.ChatView.Converter
{
    // The calls of the older emoji panel (083, Zenterix.WatchFrame.EmojiView), which hands over one small emoji at a time.
    public partial class EmojiConverter
    {
        private static List<string> _vEmojiTagList = new List<string>();

        /// <summary>The escapes of the built-in emoji; null keeps the current list.</summary>
        public static void InitEmojiTagList(List<string> vList)
        {
            if (vList != null)
            {
                _vEmojiTagList = vList;
            }
        }

        /// <summary>
        /// Files the small emoji under its escape: it is downloaded to the small emoji folder under the MD5 of its URL.
        /// </summary>
        public static void SetSmallEmojiPathWithEscapeAndMD5(string sEscape, string sMD5)
        {
            lock (lockObject)
            {
                var table = new Dictionary<int, Dictionary<string, string>>(vIntToEscapeToLocalPath);
                var byEscape = table.ContainsKey(sEscape.Length) ? new Dictionary<string, string>(table[sEscape.Length]) : new Dictionary<string, string>();
                byEscape[sEscape] = Path.Combine(GetSmallEmojiTempPath(), sMD5);
                table[sEscape.Length] = byEscape;
                vIntToEscapeToLocalPath = table;
            }
        }
    }
}
