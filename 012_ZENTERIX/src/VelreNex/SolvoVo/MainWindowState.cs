/*
 * Window state codes: None is 0, then Normal, Maximize and Minimize are 1 to 3.
 */
namespace VelreNex.SolvoVo
{
    public enum MainWindowState
    {
        None = 0,
        Normal = 1,
        Maximize = 2,
        Minimize = 3
    }
}
