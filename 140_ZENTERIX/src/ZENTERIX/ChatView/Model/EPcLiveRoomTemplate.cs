/*
 * Live-room template kinds: none 0, normal game 1, and a second game template 2.
 */
namespace Zenterix.ChatView.Model
{
    public enum EPcLiveRoomTemplate : int
    {
        E_PC_LIVE_ROOM_TEMPLATE_NONE,
        E_PC_LIVE_ROOM_TEMPLATE_GAME_NORMAL,
        E_PC_LIVE_ROOM_TEMPLATE_GAME_DELTAFORCE
    }
}
