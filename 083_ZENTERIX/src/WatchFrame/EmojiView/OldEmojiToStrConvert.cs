using System.Collections.Generic;

namespace Zenterix.Converter
{
    /// <summary>
    /// The built-in emoji tables for chat text of the older form: the escapes shown in the panel and the escape-to-tag map.
    /// </summary>
    public class OldEmojiToStrConvert
    {
        private static List<string> _vEmojiTagList = new List<string>();
        private static Dictionary<string, string> _vDictEmojiStr = new Dictionary<string, string>();

        public static void InitEmojiTagList(List<string> vList)
        {
            if (vList != null)
            {
                _vEmojiTagList = vList;
            }
        }

        public static void InitEmojiStrList(Dictionary<string, string> vDict)
        {
            if (vDict != null)
            {
                _vDictEmojiStr = vDict;
            }
        }
    }
}
