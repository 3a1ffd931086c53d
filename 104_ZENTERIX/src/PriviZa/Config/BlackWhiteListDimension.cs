/*
 * Names the scope of a black/white list: in-game or live room.
 */
namespace PriviZa.Config
{
    public enum BlackWhiteListDimension
    {
        BlackWhiteListDimension_GAME = 1,    //游戏内的黑白名单
        BlackWhiteListDimension_ROOM = 2,    //直播间内
    }
}
