/*
 * Nickname and text of a chat line sent by the current user.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.Chat.Model
{
    /// <summary>
    /// 自己的消息
    /// </summary>
    class MyMsgItem
    {
        public string sNick { get; set; }
        public string sMessage { get; set; }
    }
}
