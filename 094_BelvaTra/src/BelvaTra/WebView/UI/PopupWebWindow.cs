/*
 * Opens each page that asks for a new window in its own top-level native web view window. Create
 * builds the native window, attaches a title handler and a new-window handler, and points cookie
 * and local storage at paths under the temp directory. It then shows the window. When a page in a
 * popup asks for another window, the handler builds a further PopupWebWindow the same way, keeps
 * it in OpenPopups and hands its view back to the engine, so popups opened from popups are handled
 * alike. Every popup in the process shares one cookie jar file, chosen once when the type is first
 * used.
 */
using BelvaTra.WebView.Core;
using BelvaTra.WebView.Util;
using System.IO;
using System.Collections.Generic;
namespace BelvaTra.WebView.UI
{
    class PopupWebWindow
    {
        /// <summary>
        /// Computed once, on first use of the type, so all popups share this file; an empty string
        /// means no free name was found and the cookie path is left unset.
        /// </summary>
        static readonly string CookieJarPath = GetCookieJarFullPath();

        /// <summary>
        /// Keeps created popups reachable while native code still calls their delegates.
        /// </summary>
        static readonly List<PopupWebWindow> OpenPopups = new List<PopupWebWindow>();

        public nint _wkeView;
        /// <summary>
        /// The delegates are held in fields because native code keeps only a function pointer;
        /// without a managed reference the garbage collector could reclaim them while the view
        /// still calls them.
        /// </summary>
        wkeTitleChangedCallback _wkeTitleChangedCallback;
        wkeCreateViewCallback _wkeCreateViewCallback;

        public PopupWebWindow()
        {
        }

        #region pubic method

        /// <summary>
        /// The view must exist before handlers and paths can be attached, so window creation comes
        /// first and showing comes last; false is returned only when the native window cannot be
        /// created, and the later settings are not checked.
        /// </summary>
        public bool Create(nint hWndParent, int width, int height)
        {
            if (!CreateWebViewWindow(hWndParent, width, height))
            {
                return false;
            }

            SetEventHandlers();
            SetFileSystemPath();

            MBApi.wkeSetNavigationToNewWindowEnable(_wkeView, true);
            MBApi.wkeSetCspCheckEnable(_wkeView, false);
            // Starts with an empty title; the title handler replaces it once the page reports one.
            MBApi.wkeSetWindowTitle(_wkeView, "");
            MBApi.wkeShowWindow(_wkeView, true);

            return true;
        }

        #endregion  pubic method


        #region private method

        private void SetEventHandlers()
        {
            // Copies the page title onto the native window; a zero title or string pointer leaves
            // the window title empty.
            _wkeTitleChangedCallback = delegate (nint webView, nint param, nint title)
            {
                string webViewTitle = "";
                if (title != nint.Zero)
                {
                    var wkeStringTitle = MBApi.wkeGetStringW(title);
                    if (wkeStringTitle != nint.Zero)
                    {
                        webViewTitle = System.Runtime.InteropServices.Marshal.PtrToStringUni(wkeStringTitle);
                    }
                }

                MBApi.wkeSetWindowTitle(_wkeView, webViewTitle);
            };
            MBApi.wkeOnTitleChanged(_wkeView, _wkeTitleChangedCallback, 0);

            _wkeCreateViewCallback = delegate (nint webView, nint param, wkeNavigationType navigationType, nint url, nint windowFeatures)
            {
                nint targetView = webView;
                try
                {
                    PopupWebWindow w = new PopupWebWindow();
                    // A parentless window of the default size; if creation fails or throws,
                    // targetView stays the source view.
                    if (w.Create(IntPtr.Zero, WindowDefaultAttributes.DefaultWindowWidth, WindowDefaultAttributes.DefaultWindowHeight))
                    {
                        OpenPopups.Add(w);
                        targetView = w._wkeView;
                    }
                }
                catch (Exception ex)
                {
                    Logging.Info(ex.ToString());
                }

                // Returning the new popup's view hands the engine a view to load the requested page
                // into; the source view is returned only when the popup could not be created.
                return targetView;
            };
            MBApi.wkeOnCreateView(_wkeView, _wkeCreateViewCallback, 0);

        }

        private bool CreateWebViewWindow(nint hWndParent, int width, int height)
        {
            var wkeView = MBApi.wkeCreateWebWindow(0, hWndParent, 0, 0, width, height);
            if (nint.Zero == wkeView)
            {
                return false;
            }
            _wkeView = wkeView;
            return true;
        }

        private void SetFileSystemPath()
        {
            try
            {
                // cookie file path
                if (!string.IsNullOrEmpty(CookieJarPath))
                {
                    Logging.Info("Set Cookie Jar Path. path=" + CookieJarPath);
                    MBApi.wkeSetCookieJarFullPath(_wkeView, CookieJarPath);
                }

                // local storage path
                var localStoragePath = GetFileSystemFullPath("localStorage");
                if (!string.IsNullOrEmpty(localStoragePath))
                {
                    Logging.Info("Set Local Storage Path. path=" + localStoragePath);
                    MBApi.wkeSetLocalStorageFullPath(_wkeView, localStoragePath);
                }
            }
            catch (Exception ex)
            {
                Logging.Exception($"Set Cookie Path Failed! exception=>{ex}");
            }
        }

        private static string GetCookieJarFullPath()
        {
            var cookiePath = GetFileSystemFullPath("cookie");

            // The folder is created so the engine can write into it; up to 1000 random GUID names
            // are tried and the first not already on disk is returned, without the file being
            // created.
            if (!Directory.Exists(cookiePath))
            {
                Directory.CreateDirectory(cookiePath);
            }

            for (int i = 0; i < 1000; ++i)
            {
                var name = $"{Guid.NewGuid()}.tmp";
                var fullPath = Path.Combine(cookiePath, name);
                if (!File.Exists(fullPath))
                {
                    return fullPath;
                }
            }

            return "";
        }

        private static string GetFileSystemFullPath(string name)
        {
            // Every storage location sits in one fixed subfolder of the user's temp directory, so
            // "cookie" and "localStorage" become sibling folders there.
            var path = Path.Combine(Path.GetTempPath(), "huyapc/webview");
            return Path.Combine(path, name);
        }
        #endregion private method

    }
}
