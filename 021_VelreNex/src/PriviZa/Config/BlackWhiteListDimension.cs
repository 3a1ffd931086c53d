/*
 * Codes black/white list scopes: game is 1, room is 2.
 */
namespace PriviZa.Config
{
    public enum BlackWhiteListDimension
    {
        // 游戏
        BlackWhiteListDimension_GAME = 1,

        // 直播间
        BlackWhiteListDimension_ROOM = 2,
    }
}
