/*
 * Item expiry behaviours numbered from 1: permanent, floating, not auto-removed.
 */
namespace ZENTERIX
{
    public enum ECardExpiredType
    {
        CET_DEFAULT = 1, //永久道具
        CET_FLOATINGTIME = 2, //浮动道具
        CET_UNEXPIRE = 3, //到期不自动下架道具
    }
}
