/*
 * Hosts a top-level web view window for pages that open new windows, and creates a further window
 * of the same kind for each popup that a page requests. Create makes the native window first and
 * then registers callbacks, sets storage paths and engine options, and shows the window last. When
 * a page asks for a new view, the create-view callback builds another PopupWebWindow, keeps it in
 * a shared static list, and hands its view back to the engine to load the target. Cookie and
 * local-storage locations come from a folder under the system temp directory, and every popup in
 * the process shares one cookie jar path.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BelvaTra.WebView.Core;
using BelvaTra.WebView.Util;

namespace BelvaTra.WebView.UI
{
    /// <summary>
    /// One popup browser window; the engine handle lives in _wkeView and the callbacks registered
    /// on it are kept in fields of this object.
    /// </summary>
    unsafe internal class PopupWebWindow
    {
        /// <summary>
        /// Engine view handle, zero until CreateWebViewWindow succeeds; the opener's create-view
        /// callback reads it to return the new view.
        /// </summary>
        public IntPtr _wkeView;
        /// <summary>
        /// Registered delegates are held in fields so they stay reachable after being passed to the
        /// engine.
        /// </summary>
        private wkeTitleChangedCallback? _wkeTitleChangedCallback;
        private wkeCreateViewCallback? _wkeCreateViewCallback;
        /// <summary>
        /// Open popups are held here so they and their callbacks stay reachable.
        /// </summary>
        private static readonly List<PopupWebWindow> OpenPopups = new List<PopupWebWindow>();
        /// <summary>
        /// Static readonly, so it is computed once on first use of the type and every popup gets
        /// the same cookie jar file.
        /// </summary>
        private static readonly string CookieJarPath = GetCookieJarFullPath();

        public PopupWebWindow()
        {

        }

        /// <summary>
        /// The order matters: every later call needs the handle that CreateWebViewWindow stores, so
        /// nothing else runs if that step fails.
        /// </summary>
        public bool Create(IntPtr hWndParent, int width, int height)
        {
            if (!CreateWebViewWindow(hWndParent, width, height))
            {
                return false;
            }

            SetEventHandlers();
            SetFileSystemPath();
            // Enabling this lets links that target a new window reach the create-view callback,
            // which opens another popup.
            MBApi.wkeSetNavigationToNewWindowEnable(_wkeView, true);
            MBApi.wkeSetCspCheckEnable(_wkeView, false);
            MBApi.wkeSetWindowTitle(_wkeView, "");
            MBApi.wkeShowWindow(_wkeView, true);

            return true;
        }

        void SetEventHandlers()
        {
            _wkeTitleChangedCallback = (IntPtr webView, IntPtr param, IntPtr title) =>
            {

            };
            MBApi.wkeOnTitleChanged(_wkeView, _wkeTitleChangedCallback, IntPtr.Zero);

            _wkeCreateViewCallback = (IntPtr webView, IntPtr param, wkeNavigationType navigationType,
                IntPtr url, IntPtr windowFeatures) =>
            {
                // Starts as the calling view, so if popup creation fails or throws, the engine
                // gets the opener back.
                IntPtr newView = webView;
                try
                {
                    // The new popup registers its own create-view callback, so popups opened from
                    // popups get windows too.
                    PopupWebWindow popupWindow = new PopupWebWindow();
                    // A failed popup is just dropped.
                    if (popupWindow.Create(IntPtr.Zero, WindowDefaultAttributes.DefaultWindowWidth, WindowDefaultAttributes.DefaultWindowHeight))
                    {
                        OpenPopups.Add(popupWindow);
                        newView = popupWindow._wkeView;
                    }
                }
                catch (Exception e)
                {
                    Logging.Info(e.ToString() ?? "", 3);
                }

                // Returns the new view so the engine loads the target there; falls back to the
                // calling view if no popup was created.
                return newView;
            };
            MBApi.wkeOnCreateView(_wkeView, _wkeCreateViewCallback, IntPtr.Zero);
        }

        bool CreateWebViewWindow(IntPtr hWndParent, int width, int height)
        {
            // Window is placed at 0,0 with the requested size; a zero handle is treated as failure
            // and _wkeView stays unchanged.
            IntPtr hWebView = MBApi.wkeCreateWebWindow(wkeWindowType.WKE_WINDOW_TYPE_POPUP, hWndParent, 0, 0, width, height);
            if (hWebView == IntPtr.Zero)
            {
                return false;
            }

            _wkeView = hWebView;

            return true;
        }

        void SetFileSystemPath()
        {
            try
            {
                // The path is empty when GetCookieJarFullPath ran out of tries, and then no cookie
                // jar is set.
                if (!String.IsNullOrEmpty(CookieJarPath))
                {
                    Logging.Info($"Set Cookie Jar Path. path={CookieJarPath}");
                    MBApi.wkeSetCookieJarFullPath(_wkeView, CookieJarPath);
                }

                var localStoragePath = GetFileSystemFullPath("localStorage");
                if (!string.IsNullOrEmpty(localStoragePath))
                {
                    Logging.Info($"Set Local Storage Path. path={CookieJarPath}");
                    MBApi.wkeSetLocalStorageFullPath(_wkeView, localStoragePath);
                }
            }
            catch (Exception e)
            {
                Logging.Exception($"Set Cookie Path Failed! exception=>{e}");
            }
        }

        /// <summary>
        /// Picks a fresh file name "&lt;guid&gt;.tmp" in the cookie folder, creating the folder if
        /// needed, and returns the first name not already on disk.
        /// </summary>
        static string GetCookieJarFullPath()
        {
            var dir = GetFileSystemFullPath("cookie");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            for (var i = 0; i < 1000; ++i)
            {
                var fileName = String.Format("{0}.tmp", Guid.NewGuid());
                var fullPath = Path.Combine(dir, fileName);
                if (!File.Exists(fullPath))
                {
                    return fullPath;
                }
            }

            // Reached only when all 1000 random names already exist.
            return "";
        }

        private static string GetFileSystemFullPath(string name)
        {
            // For name "cookie" this yields the temp directory, then a fixed two-level subfolder,
            // then "cookie".
            return Path.Combine(
                Path.Combine(Path.GetTempPath(), "huyapc/webview"),
                name);
        }
    }
}
