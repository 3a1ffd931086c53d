/*
 * Raffle results: -1 system error, 0 success, then failure codes 1 to 4.
 */
namespace ZENTERIX
{
    public enum ERaffleErrCode
    {
        ERaffle_SYSERR = -1,
        ERaffle_OK,
        ERaffle_UIDLISTERR,
        ERaffle_NOTENOUGH,  //资源不够
        ERaffle_NOTENOUGHPRIZE, //奖品不足
        ERaffle_EVENTNOTEXIST,  //paas竞猜活动不存在
    }
}
