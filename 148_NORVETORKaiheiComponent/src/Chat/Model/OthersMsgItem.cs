/*
 * Payload for chat messages from users who are neither the current user nor the room owner.
 */
namespace NORVETOR.KaiheiComponent.Chat.Model
{
    public class OthersMsgItem
    {
        public long lUid { get; set; }
        public string sNick { get; set; }
        public string sMessage { get; set; }
        public string sAvatarUri { get; set; } = "";
    }
}
