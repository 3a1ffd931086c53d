/*
 * Tab kinds by position: None is 0 and Reviews is 1.
 */
namespace VelreNex.WelriVo {
    public enum TabTypeEnum
    {
        None,
        Reviews,
    }
}
