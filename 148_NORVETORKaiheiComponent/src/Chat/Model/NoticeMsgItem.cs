/*
 * Payload carrying the room notice text shown as a chat entry.
 */
namespace NORVETOR.KaiheiComponent.Chat.Model
{
    class NoticeMsgItem
    {
        public string sNotice { get; set; } = "";
    }
}
