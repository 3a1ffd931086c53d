/*
 * Gamble purchase source numbered 0 to 2: web, topic, combined esports bet.
 */
namespace ZENTERIX
{
    public enum EMatchGambleBuyType
    {
        MGBT_WEB = 0, //电竞购买
        MGBT_ScheduleUnit, //专题购买
        MGBT_CCombine, //电竞组合投注
    };
}
