namespace SynoTec.MiniProgram.UI
{
    /// <summary>
    /// The draggable window of the mini program's popups under the name their XAML and code use;
    /// the window itself is the UI library's.
    /// </summary>
    public class MovableWindow : BelvaTra.UILibrary.Wnd.MovableWindow
    {
    }
}
