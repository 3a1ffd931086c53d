using BelvaTra.UI;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    /// <summary>
    /// One emoji of the older picker: sEmoji is the escape text of a small emoji, sName the
    /// escape of a BigV2 one, sEmojiUrl its image.
    /// </summary>
    public class EmojiItem : ViewModelBase
    {
        public EmojiType eType { get; set; } = EmojiType.Small;
        public string sEmojiId { get; set; } = "";
        public string sEmoji { get; set; } = "";
        public string sName { get; set; } = "";
        public string sEmojiUrl { get; set; } = "";
        public int iType { get; set; }
        public int iPrice { get; set; }
    }
}
