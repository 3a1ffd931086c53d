/*
 * Two close sources; eFromMainWnd is 0, so it is the default value.
 */
namespace DaldeVio
{
    public enum CloseFrom
    {
        eFromMainWnd,
        eFromTray
    }
}
