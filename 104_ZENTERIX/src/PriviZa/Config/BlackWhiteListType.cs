/*
 * Black/white list mode for a live room: off, direct output, or exclusion.
 */
namespace PriviZa.Config
{
    public enum BlackWhiteListType
    {
        None = 0,       //未开启
        Direct = 1,     //直播间开启直出
        Exclude = 2,    //直播间开启排除
    }
}
