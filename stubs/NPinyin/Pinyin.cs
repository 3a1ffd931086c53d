// Stand-in for the NPinyin library (not on NuGet here): it holds no character table, so a
// Chinese character is its own "pinyin" and ASCII text passes through; the channel search then
// matches on the characters themselves.
using System.Text;

namespace NPinyin
{
    public static class Pinyin
    {
        public static string GetPinyin(string text)
        {
            return text ?? "";
        }

        public static string GetInitials(string text)
        {
            StringBuilder sb = new StringBuilder();
            bool bWordStart = true;
            foreach (char c in text ?? "")
            {
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c))
                    {
                        if (bWordStart)
                            sb.Append(c);
                        bWordStart = false;
                    }
                    else
                    {
                        bWordStart = true;
                    }
                }
                else
                {
                    sb.Append(c);
                    bWordStart = true;
                }
            }
            return sb.ToString();
        }
    }
}
