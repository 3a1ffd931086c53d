using System.Windows.Controls;
using SynoTec.MiniProgram.Layout;

namespace SynoTec.ReCharge.Module.Ui
{
    /// <summary>
    /// A recharge page's browser: one off-screen CefSharp view, moved into whichever grid shows it
    /// and kept across loads.
    /// </summary>
    public class WVReuseEx
    {
        protected readonly WebViewCefSharpOsr _view;
        private readonly bool _useToken;

        public WVReuseEx(bool useToken)
        {
            _useToken = useToken;
            _view = new WebViewCefSharpOsr();
            _view.Create();
        }

        public void AddGridParrent(Grid grid)
        {
            if (grid == null || _view.Parent == grid)
                return;
            (_view.Parent as Panel)?.Children.Remove(_view);
            grid.Children.Add(_view);
        }

        public void SetJsObjcet(object jsObject)
        {
            _view.RegisterJavascriptObject("external", jsObject);
        }

        public void NavigateUrl(string url)
        {
            _view.Navigate(url, _useToken);
        }

        public void ShowDevTools()
        {
            _view.ShowDevTools();
        }

        public void CleanCookie()
        {
            _view.DelCookie(_view.GetCurUrls());
        }

        public object InvokeScript(string functionName, params object[] args)
        {
            return _view.InvokeScript(functionName, args);
        }
    }

    /// <summary>
    /// The off-screen browser of a window that shows one page and drops it on closing.
    /// </summary>
    public class WebViewAdapterOsr : WVReuseEx
    {
        public WebViewAdapterOsr() : base(false)
        {
        }

        public void Destory()
        {
            (_view.Parent as Panel)?.Children.Remove(_view);
            _view.Destroy();
        }
    }
}
