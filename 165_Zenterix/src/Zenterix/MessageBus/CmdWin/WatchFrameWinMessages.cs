namespace Zenterix.MessageBus.CmdWin
{
    /// <summary>
    /// Asks the watch frame (178) to apply a window-state code to its mini window (the codes of its MinModeHideWindowCmd).
    /// </summary>
    public class WinMiniWndShow
    {
        public int mode { get; set; }
    }

    /// <summary>
    /// Asks the watch frame (178) to go to its mini window, as started from a web page.
    /// </summary>
    public class StartMiniWndMode
    {
    }
}
