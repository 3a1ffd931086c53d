namespace BelvaTra.UILibrary.Wnd
{
    /// <summary>
    /// The window of BelvaTra.UI.Wnd under the name this library's callers use.
    /// </summary>
    public class SWWindow : BelvaTra.UI.Wnd.SWWindow
    {
    }
}
