namespace Zenterix.ChatView.Module.Chat.Model
{
    /// <summary>
    /// One piece of a laid-out chat line (image, badge, text, nick), as UIElementHelper makes it.
    /// </summary>
    public class ChatMsgUIElement
    {
        public ChatMsgUIElementType eType { get; set; }
        public object objItem { get; set; }
        public int iShowWidth { get; set; }
    }

    /// <summary>
    /// The base of the chat lines.
    /// </summary>
    public class BaseMsgItem
    {
    }

    /// <summary>
    /// The fans badge shown before a sender's nick.
    /// </summary>
    public class BadgeFans
    {
        public int iBadgeWidth { get; set; }
    }
}
