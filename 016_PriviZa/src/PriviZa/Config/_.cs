/*
 * Codes for black/white lists: a dimension (game or room) and a list type; only the type has a 0
 * member.
 */
namespace PriviZa.Config {
    public enum BlackWhiteListDimension
    {
        BlackWhiteListDimension_GAME = 1, // 游戏 
        BlackWhiteListDimension_ROOM = 2, // 直播间
    }
    public enum BlackWhiteListType
    {
        None = 0,
        Direct = 1,
        Exclude = 2
    }
}
