/*
 * Uid, nickname and text of a chat line from another non-owner user.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.Chat.Model
{
    /// <summary>
    /// 其他人的消息
    /// </summary>
    public class OthersMsgItem
    {
        public long lUid { get; set; }
        public string sNick { get; set; }
        public string sMessage { get; set; }
    }
}
