using System;
using System.IO;
using Zenterix.ChatView.Module.ToolBar.Emoji;

namespace Zenterix.ChatView.Converter
{
    /// <summary>
    /// The image key of an emoji is the local file its download is cached in
    /// (EmojiDownloadHelper's cache folders, the file named by the MD5 of its URL).
    /// </summary>
    public class EmojiKeyToImage
    {
        private static readonly Lazy<EmojiKeyToImage> lazy = new Lazy<EmojiKeyToImage>(() => new EmojiKeyToImage());
        public static EmojiKeyToImage Instance => lazy.Value;

        /// <summary>
        /// sUrl is the emoji's URL; for a big (animated) emoji it is already the MD5 of the package,
        /// whose unpacked folder holds one file per frame sIndex.
        /// </summary>
        public string GetEmojiLocalCacheKey(EmojiType eType, string sUrl, string sIndex)
        {
            if (string.IsNullOrEmpty(sUrl))
            {
                return "";
            }
            if (eType == EmojiType.Big)
            {
                return Path.Combine(Path.GetTempPath(), EmojiDownloadHelper.vPath[2], sUrl, sIndex ?? "");
            }
            return EmojiDownloadHelper.Instance.GetEmojiCachePath(eType, sUrl);
        }
    }
}
