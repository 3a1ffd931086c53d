/*
 * Gamble outcomes: unknown is 0 and therefore the default, win is 1 and lose is 2.
 */
namespace ZENTERIX
{
    public enum EGambleResult
    {
        EGambleResultUnknown = 0,
        EGambleResultWin = 1,
        EGambleResultLose = 2,
    }
}
