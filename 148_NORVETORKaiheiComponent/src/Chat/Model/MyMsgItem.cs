/*
 * Payload of a chat message from the current user; strings default to empty.
 */
namespace NORVETOR.KaiheiComponent.Chat.Model
{
    class MyMsgItem
    {
        public string sNick { get; set; } = "";
        public string sMessage { get; set; } = "";
        public string sAvatarUri { get; set; } = "";
    }
}
