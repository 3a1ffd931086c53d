/*
 * Result flags: none is 0, win is 1, lose is 2 and tie is 3.
 */
namespace ZENTERIX
{
    public enum MatchDynamicResultFlag
    {
        MDRFlag_None = 0,
        MDRFlag_Win = 1,
        MDRFlag_Lose = 2,
        MDRFlag_Tie = 3,
    }
}
