namespace Zenterix.WebView.UI
{
    /// <summary>
    /// A window a page opens; the window that made it decides how the popup's own new windows are
    /// made (CreateNewViewWindow).
    /// </summary>
    internal class PopupWebWindow : WebViewWindow
    {
        public delegate WebViewWindow CreateNewViewWindowDelegate(object sender, CreateViewEventArgs args);

        public event CreateNewViewWindowDelegate CreateNewViewWindow;

        public override WebViewWindow OnCreateNewViewWindow(object sender, CreateViewEventArgs args)
        {
            return CreateNewViewWindow != null ? CreateNewViewWindow(sender, args) : base.OnCreateNewViewWindow(sender, args);
        }
    }
}
