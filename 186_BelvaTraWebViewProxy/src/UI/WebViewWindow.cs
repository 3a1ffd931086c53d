namespace BelvaTra.WebViewProxy.UI
{
    /// <summary>
    /// The window-hosted web view under this assembly's name, which callers' XAML and code use;
    /// the control itself is BelvaTra.WebViewCtrl's.
    /// </summary>
    public class WebViewWindow : BelvaTra.WebViewCtrl.WebViewWindow
    {
    }
}
