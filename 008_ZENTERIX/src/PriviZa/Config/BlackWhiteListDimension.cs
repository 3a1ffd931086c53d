/*
 * Picks the key a black/white list is configured by: game or room.
 */
namespace PriviZa.Config
{
    public enum BlackWhiteListDimension
    {
        BlackWhiteListDimension_GAME = 1,              // 按照游戏维度配置
        BlackWhiteListDimension_ROOM = 2,              // 按照房间号维度配置
    }
}
