/*
 * Session update kind: 1 adds or updates live data, 2 deletes.
 */
namespace ZENTERIX
{
    public enum ELinkMicSessionStatus
    {
        LMSAddOrUpdate = 1, //该session直播数据需要新加或更新
        LMSDel = 2 //由于某些原因（如下播），该session需要删除
    }
}
