/*
 * Fan badge warning tips: none, pending score loss, downgrade, or badge removal.
 */
namespace ZENTERIX
{
    public enum EFansTipsType {
        TIPS_NONE = 0, // 无tips
        BADGE_SCORE_WILL_DECREASE = 1, // 粉丝勋章将要失去X天经验
        BADGE_SCORE_DECREASE = 2, // 粉丝勋章降级为XX（因为经验为0）
        BADGE_WILL_LOSE = 3 // 粉丝勋章将会消失
    }
}
