// Stand-in for CefSharp.OffScreen's ChromiumWebBrowser, the off-screen Chromium browser of SynoTec's
// mini-program views (004); no package serves CefSharp here. It has no engine: CreateBrowser never
// initializes a browser, so IsBrowserInitialized stays false, GetBrowser gives null and no event fires.
using System;
using System.Drawing;

namespace CefSharp.OffScreen
{
    public class ChromiumWebBrowser : IWebBrowser
    {
        private class ObjectRepository : IJavascriptObjectRepository
        {
            public JavascriptBindingSettings Settings { get; } = new JavascriptBindingSettings();

            public void Register(string name, object objectToBind, BindingOptions options)
            {
            }
        }

        public ChromiumWebBrowser(string address = "", object browserSettings = null, RequestContext requestContext = null,
            bool automaticallyCreateBrowser = true, Action<IBrowser> onAfterBrowserCreated = null, bool useLegacyRenderHandler = true)
        {
            Address = address;
        }

        public event EventHandler<AddressChangedEventArgs> AddressChanged;
        public event EventHandler<TitleChangedEventArgs> TitleChanged;
        public event EventHandler BrowserInitialized;
        public event EventHandler<ConsoleMessageEventArgs> ConsoleMessage;
        public event EventHandler<LoadErrorEventArgs> LoadError;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<OnPaintEventArgs> Paint;

        public string Address { get; private set; }
        public bool IsBrowserInitialized { get; private set; }
        public bool CanExecuteJavascriptInMainFrame => false;
        public bool CanGoBack => false;
        public bool CanGoForward => false;
        public Size Size { get; set; }
        public IJavascriptObjectRepository JavascriptObjectRepository { get; } = new ObjectRepository();
        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IDisplayHandler DisplayHandler { get; set; }
        public IRequestHandler RequestHandler { get; set; }
        public IContextMenuHandler MenuHandler { get; set; }

        public void CreateBrowser(object windowInfo = null, object browserSettings = null)
        {
        }

        public IBrowser GetBrowser()
        {
            return null;
        }

        public ICookieManager GetCookieManager()
        {
            return null;
        }

        public void Load(string url)
        {
            Address = url;
        }

        public void Reload()
        {
        }

        public void Back()
        {
        }

        public void Forward()
        {
        }

        public void ShowDevTools(object windowInfo = null, int inspectElementAtX = 0, int inspectElementAtY = 0)
        {
        }

        public void ExecuteScriptAsync(string script)
        {
        }

        public void ExecuteScriptAsync(string methodName, params object[] args)
        {
        }

        public void Dispose()
        {
        }
    }
}
