/*
 * Holds the text spoken in one room manager notice.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public class RoomMgrItem
    {
       public string SpeakContent { get; set; } 
    }
}
