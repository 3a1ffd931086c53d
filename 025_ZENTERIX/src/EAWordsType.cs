/*
 * Four EAWordsType kinds, numbered 0 to 3 with no gaps.
 */
namespace ZENTERIX
{
    public enum EAWordsType
    {
        EWT_GAME = 0,
        EWT_PROFILE_WITHTAG = 1,
        EWT_TID = 2,
        EWT_STID = 3
    }
}
