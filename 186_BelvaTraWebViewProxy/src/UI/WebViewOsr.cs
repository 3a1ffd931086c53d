namespace BelvaTra.WebViewProxy.UI
{
    /// <summary>
    /// The off-screen web view under this assembly's name, which the login agents use; the control
    /// itself is BelvaTra.WebViewCtrl's.
    /// </summary>
    public class WebViewOsr : BelvaTra.WebViewCtrl.WebViewOsr
    {
        /// <summary>Which browser the page asks for (1: the mini program one); this control draws every kind alike.</summary>
        public int WebViewType { get; set; }
    }
}
