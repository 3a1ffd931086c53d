namespace Zenterix.MessageBus.CmdWin
{
    /// <summary>
    /// A click on the main window; the title bar's search box (087) closes its popup on it.
    /// </summary>
    public class MainWindowClickedNotice
    {
    }
}
