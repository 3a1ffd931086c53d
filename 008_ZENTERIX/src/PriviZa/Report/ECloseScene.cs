/*
 * Ways an ad gets closed, numbered from 1; None at 0 is the default.
 */
namespace PriviZa.Report
{
    public enum ECloseScene
    {
        None = 0,
        Close = 1,
        AutoClose = 2,
        DisLike = 3,
        LandingClose = 4,
    }
}
