/*
 * Identifies where a close request comes from: the main window or the tray.
 */
namespace TorbeRen.MainFrame
{
    public enum CloseFrom
    {
        eFromMainWnd,

        eFromTray,
    }
}
