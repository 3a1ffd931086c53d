/*
 * One chat segment: IsText selects whether sContent or sEmoji applies.
 */
namespace Zenterix.RoomInteractive.Chat
{
    public struct StructContent //聊天信息结构体
    {
        public bool IsText { get; set; } //文本还是表情
        public string sContent { get; set; } //文本的话
        public string sEmoji { get; set; } //表情的话
    }
}
