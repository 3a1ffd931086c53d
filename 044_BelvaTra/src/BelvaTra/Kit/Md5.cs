namespace BelvaTra.Kit
{
    public static class Md5
    {
        /// <summary>Lowercase hex MD5 of the UTF-8 text; "" for null or empty text.</summary>
        public static string GetStringMD5(string text)
        {
            return Tools.StringTools.NewGetStringMD5(text);
        }
    }
}
