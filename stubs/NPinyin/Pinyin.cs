// Stand-in for NPinyin, the Chinese-to-pinyin library of the home page's game search (156) and 121's channel search (no package
// serves it). It knows no pinyin table: each common Chinese character (GB2312 level 1) gives the
// initial of its reading, found from its GB2312 code; other characters pass through unchanged.
using System.Text;

namespace NPinyin
{
    public static class Pinyin
    {
        private static readonly int[] Starts =
        {
            45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896,
            50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290,
        };

        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        private static readonly Encoding Gb2312;

        static Pinyin()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Gb2312 = Encoding.GetEncoding(936);
        }

        /// <summary>
        /// The reading of each character of the text; here the initial of each Chinese character.
        /// </summary>
        public static string GetPinyin(string text)
        {
            return GetInitials(text);
        }

        /// <summary>
        /// The initial of each Chinese character of the text, upper case; other characters as they are.
        /// </summary>
        public static string GetInitials(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                sb.Append(GetInitial(c));
            }
            return sb.ToString();
        }

        private static char GetInitial(char c)
        {
            if (c < 0x4E00 || c > 0x9FA5)
            {
                return c;
            }
            byte[] bytes = Gb2312.GetBytes(new[] { c });
            if (bytes.Length != 2)
            {
                return c;
            }
            int code = bytes[0] * 256 + bytes[1];
            for (int i = 0; i < Letters.Length; i++)
            {
                if (code >= Starts[i] && code < Starts[i + 1])
                {
                    return Letters[i];
                }
            }
            return c;
        }
    }
}
