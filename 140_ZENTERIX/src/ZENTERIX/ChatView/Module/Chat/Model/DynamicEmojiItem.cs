/*
 * Chat entry for an animated emoji, giving the sender and the emoji path.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public class DynamicEmojiItem : BaseMsgItem
    {
        public string Nick { get; set; }//昵称
        public string sDynamicEmojiPath { get; set; }//动态表情路径
        public long Uid { get; set; }//发消息者的Uid
    }
}
