/*
 * Uid, nickname and text of a chat line sent by the room owner.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.Chat.Model
{
    /// <summary>
    /// 房主消息
    /// </summary>
    public class RoomOwnerMsgItem
    {
        public long lUid { get; set; }
        public string sNick { get; set; }
        public string sMessage { get; set; }
    }
}
