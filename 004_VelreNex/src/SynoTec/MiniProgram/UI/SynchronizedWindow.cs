namespace SynoTec.MiniProgram.UI
{
    /// <summary>
    /// The window that follows its host (the lead popups) under the name their XAML and code use;
    /// the window itself is Zenterix.MiniProgram's (113).
    /// </summary>
    public class SynchronizedWindow : Zenterix.MiniProgram.UI.SynchronizedWindow
    {
    }
}
