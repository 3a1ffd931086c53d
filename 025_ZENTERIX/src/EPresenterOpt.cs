/*
 * Presenter operation selectors numbered 1 to 3: sub level or experience.
 */
namespace ZENTERIX
{
    public enum EPresenterOpt
    {
        SUB_LEVEL = 1,
        PRESENTER_EXP = 2,
        PRESENTER_EXP_ONLY = 3
    }
}
