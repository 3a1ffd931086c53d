/*
 * Window states 0 to 3; None, zero, is the default.
 */
namespace VelreNex.SolvoVo
{
    public enum MainWindowState
    {
        None,
        Normal,
        Maximize,
        Minimize,
    }
}
