/*
 * Purchase source kinds numbered 0 to 2, including topic and combined esports bets.
 */
namespace ZENTERIX
{
    public enum EBuyType
    {
        TWEB = 0,
        TTOPIC = 1,   // 专题
        TCCombine = 2,    // 电竞组合投注
    };
}
