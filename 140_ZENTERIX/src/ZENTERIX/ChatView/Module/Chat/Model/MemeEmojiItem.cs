/*
 * Chat entry for a custom emoji, giving the sender and the image path.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public class MemeEmojiItem : BaseMsgItem
    {
        public string Nick { get; set; }//昵称
        public string sMemeEmojiPath { get; set; }//自定义表情路径
        public long Uid { get; set; }//发消息者的Uid
    }
}
