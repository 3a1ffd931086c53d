/*
 * Relation operations as bit values 1, 2, 4, 8: subscribe, unsubscribe, blacklist set, blacklist
 * cancel.
 */
namespace ZENTERIX
{
    public enum ERelationOpCode
    {
        ERO_SUBSCRIBE = 1,
        ERO_UNSUBSCRIBE = 2,
        ERO_SET_BLACK = 4, //设置为黑名单
        ERO_CANCEL_BLACK = 8 //撤销黑名单
    }
}
