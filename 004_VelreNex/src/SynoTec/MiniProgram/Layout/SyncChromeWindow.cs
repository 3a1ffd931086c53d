namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// The name the unity gift players give 096's ObroLia.SyncChromeWindow (compiled here by link).
    /// </summary>
    public class SyncChromeWindow : ObroLia.SyncChromeWindow
    {
    }
}
