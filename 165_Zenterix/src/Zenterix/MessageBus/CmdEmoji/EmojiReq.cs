/*
 * Emoji request holding one public string field, null until set.
 */
namespace  Zenterix.MessageBus.CmdEmoji
{
    /// <summary>
    /// 通知聊天窗口发送表情
    /// </summary>
    public class EmojiReq
    {
        public string sEmoji;
    }
}
