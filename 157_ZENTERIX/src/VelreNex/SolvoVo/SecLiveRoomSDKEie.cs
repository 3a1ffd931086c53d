/*
 * Numbers main-window states, with None as zero, and two negative special room ids, -999 and -998.
 */
namespace VelreNex.SolvoVo
{
    public enum MainWindowState : int
    {
        None = 0,
        Normal = 1,
        Maximize = 2,
        Minimize = 3,
    }
    public enum SpecialRommPid : int
    {
        eMiniWindow = -999,
        小窗切换到直播间 = -998,
    }
}
