/*
 * Carries a URL, a file name, an emoji type that defaults to Small, and an untyped callback
 * object.
 */
namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    public class DownLoadInfo
    {
        public string sUrl = "";
        public string sFileName = "";
        public EmojiType eType = EmojiType.Small;
        public object objCallback;
    }
}
