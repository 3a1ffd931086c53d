using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.WebViewProxy.Args;
using CefSharp;
using CefSharp.OffScreen;

namespace SynoTec.MiniProgram.CefSharpBrower
{
    /// <summary>
    /// The CefSharp page of a mini program window (and of its ads): it loads the url, binds the
    /// page's script objects, and raises DocumentReady, ConsoleError and LoadingError as the
    /// miniblink views do. The page's applet calls, popups and render process exit go to what the
    /// window registered.
    /// </summary>
    public class WebViewCefSharp : UserControl
    {
        public static readonly RoutedEvent DocumentReadyEvent = EventManager.RegisterRoutedEvent("DocumentReady", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WebViewCefSharp));
        public static readonly RoutedEvent ConsoleErrorEvent = EventManager.RegisterRoutedEvent("ConsoleError", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WebViewCefSharp));
        public static readonly RoutedEvent LoadingErrorEvent = EventManager.RegisterRoutedEvent("LoadingError", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WebViewCefSharp));

        private readonly ChromiumWebBrowser _browser;
        private readonly AppletCefSharpJsCallObject _jsCallBack = new AppletCefSharpJsCallObject();
        private readonly CefLifeSpanHandler _lifeSpan = new CefLifeSpanHandler();
        private readonly RequestHandler _requestHandler = new RequestHandler();
        private Action<string> _cefException;
        private Action<int, string> _loadError;

        public event RoutedEventHandler DocumentReady
        {
            add { AddHandler(DocumentReadyEvent, value); }
            remove { RemoveHandler(DocumentReadyEvent, value); }
        }

        public event RoutedEventHandler ConsoleError
        {
            add { AddHandler(ConsoleErrorEvent, value); }
            remove { RemoveHandler(ConsoleErrorEvent, value); }
        }

        public event RoutedEventHandler LoadingError
        {
            add { AddHandler(LoadingErrorEvent, value); }
            remove { RemoveHandler(LoadingErrorEvent, value); }
        }

        /// <param name="automaticallyCreateBrowser">false: the browser is created by the first Navigate.</param>
        public WebViewCefSharp(bool automaticallyCreateBrowser)
        {
            _browser = new ChromiumWebBrowser("", automaticallyCreateBrowser: automaticallyCreateBrowser);
            _browser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
            _browser.JavascriptObjectRepository.Register("external", _jsCallBack, BindingOptions.DefaultBinder);
            _browser.LifeSpanHandler = _lifeSpan;
            _browser.MenuHandler = new CefNullMenuHandler();
            _browser.RequestHandler = _requestHandler;
            _requestHandler.RenderProcessTerminated += (s, status) => _cefException?.Invoke(status.ToString());
            _browser.LoadingStateChanged += OnLoadingStateChanged;
            _browser.LoadError += OnLoadError;
            _browser.ConsoleMessage += OnConsoleMessage;
        }

        public void setJsHyPcCall(Action<string> call)
        {
            _jsCallBack.actOnCall += call;
        }

        public void setTelmeToCall(Action<string> call)
        {
            _lifeSpan.telmetoOnCall += call;
        }

        public void setCefException(Action<string> call)
        {
            _cefException += call;
        }

        public void setLoadError(Action<int, string> call)
        {
            _loadError += call;
        }

        public void RegisterJavascriptObject(string name, object jsObject)
        {
            _browser.JavascriptObjectRepository.Register(name, jsObject, BindingOptions.DefaultBinder);
        }

        public void Navigate(string url, bool bReload)
        {
            if (!_browser.IsBrowserInitialized)
            {
                _browser.CreateBrowser();
            }
            _browser.Load(url);
        }

        public void Refresh()
        {
            _browser.Reload();
        }

        public void ShowDevTools()
        {
            _browser.ShowDevTools();
        }

        public object InvokeScript(string functionName, object[] args)
        {
            if (_browser.CanExecuteJavascriptInMainFrame)
            {
                _browser.ExecuteScriptAsync(functionName, args ?? new object[0]);
            }
            return null;
        }

        public bool Destroy()
        {
            _browser.LoadingStateChanged -= OnLoadingStateChanged;
            _browser.LoadError -= OnLoadError;
            _browser.ConsoleMessage -= OnConsoleMessage;
            _browser.Dispose();
            return true;
        }

        private void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (e.IsLoading)
            {
                return;
            }
            Helper.InvokeOnUIAsync(() => RaiseEvent(new DocumentReadyEventArgs(DocumentReadyEvent, this) { Url = _browser.Address }));
        }

        private void OnLoadError(object sender, LoadErrorEventArgs e)
        {
            // An aborted load is a new navigation taking over, not an error.
            if (e.ErrorCode == CefErrorCode.Aborted)
            {
                return;
            }
            string error = $"Error=>{e.ErrorText} code=>{e.ErrorCode} urls=>{e.FailedUrl}";
            LogHelper.LogError(error);
            _loadError?.Invoke((int)e.ErrorCode, error);
            Helper.InvokeOnUIAsync(() => RaiseEvent(new LoadingErrorEventArgs(LoadingErrorEvent, this) { Error = error }));
        }

        private void OnConsoleMessage(object sender, ConsoleMessageEventArgs e)
        {
            if (e.Level != LogSeverity.Error && e.Level != LogSeverity.Fatal)
            {
                return;
            }
            string msg = $"{e.Message}-{e.Source}-{e.Line}";
            Helper.InvokeOnUIAsync(() => RaiseEvent(new ConsoleErrorEventArgs(ConsoleErrorEvent, this) { ErrorMsg = msg }));
        }
    }
}
