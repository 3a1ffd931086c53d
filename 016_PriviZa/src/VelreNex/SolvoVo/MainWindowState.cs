/*
 * Window states by position: None 0, Normal 1, Maximize 2, Minimize 3.
 */
namespace VelreNex.SolvoVo {
    public enum MainWindowState
    {
        None = 0,
        Normal,
        Maximize,
        Minimize,
    }
}
