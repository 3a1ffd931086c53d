/*
 * Numbers the stages of an activity from warm-up through end, starting at one.
 */
namespace ZENTERIX
{
    public enum ActivityStatusType
    {
        WARM_UP_TYPE = 1,     // 热场
        BEGIN_TYPE   = 2,     // 开始 
        MONSTOR_TYPE = 3,     // 怪物
        BONUS_TYPE   = 4,     // 奖励
        END_TYPE     = 5,
    }
}
