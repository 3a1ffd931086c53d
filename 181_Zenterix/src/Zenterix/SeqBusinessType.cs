/*
 * Sequence business kinds 0 to 14 with no gaps, one for each business such as gift, recharge,
 * gamble and pay live room; BusinessType_Null at 0 is the unset default.
 */
namespace ZENTERIX
{
    public enum SeqBusinessType
    {
        BusinessType_Null=0,
        BusinessType_Gift=1,
        BusinessType_Recharge=2,
        BusinessType_Gamble=3,
        BusinessType_FirsrRecharge=4,
        BusinessType_Noble=5,
        BusinessType_Guard=6,
        BusinessType_TreasureBox=7,
        BusinessType_MatchGamble=8,
        BusinessType_ConsumeTatter=9,
        BusinessType_Fans=10,
        BusinessType_Lottery=11,
        BusinessType_MatchGambleDynamic=12,
        BusinessType_OnTV = 13,
        BusinessType_PayLiveRoom = 14,
    }
}
