// Stand-in for the C# binding of miniblink (node.dll's wke/js API), the browser engine that the web view
// processes BelvaTra.WebView.exe (094) and Zenterix.WebView.exe (069) host; no package serves it. There is
// no engine: wkeIsInitialize answers 0 and no view or window is created, so the programs stop at their
// own "init failed" / "create failed" branches; the other calls do nothing.
using System;

namespace BelvaTra.WebView.Core
{
    public static class MBApi
    {
        public static void wkeInitialize() { }
        public static int wkeIsInitialize() => 0;

        public static IntPtr wkeCreateWebView() => IntPtr.Zero;
        public static IntPtr wkeCreateWebWindow(int type, IntPtr parent, int x, int y, int width, int height) => IntPtr.Zero;
        public static IntPtr wkeCreateWebWindow(wkeWindowType type, IntPtr parent, int x, int y, int width, int height) => IntPtr.Zero;
        public static IntPtr wkeGetWindowHandle(IntPtr webView) => IntPtr.Zero;
        public static void wkeShowWindow(IntPtr webView, bool show) { }
        public static void wkeSetWindowTitle(IntPtr webView, string title) { }
        public static void wkeSetHandle(IntPtr webView, IntPtr wnd) { }
        public static void wkeSetTransparent(IntPtr webView, bool transparent) { }
        public static void wkeSetDragEnable(IntPtr webView, bool enable) { }
        public static void wkeSetDragDropEnable(IntPtr webView, bool enable) { }
        public static void wkeSetNavigationToNewWindowEnable(IntPtr webView, bool enable) { }
        public static void wkeSetCspCheckEnable(IntPtr webView, bool enable) { }
        public static void wkeSetOverlayScrollbarsEnabled(IntPtr webView, bool enable) { }
        public static void wkeSetCookieJarFullPath(IntPtr webView, string path) { }
        public static void wkeSetLocalStorageFullPath(IntPtr webView, string path) { }
        public static IntPtr wkeGetUserAgent(IntPtr webView) => IntPtr.Zero;
        public static void wkeSetUserAgentW(IntPtr webView, string userAgent) { }
        public static void wkeSetDebugConfig(IntPtr webView, string debugString, byte[] param) { }
        public static void wkeLoadURLW(IntPtr webView, string url) { }
        public static void wkeReload(IntPtr webView) { }
        public static void wkeResize(IntPtr webView, int width, int height) { }
        public static IntPtr wkeGetURL(IntPtr webView) => IntPtr.Zero;
        public static IntPtr wkeGetStringW(IntPtr str) => IntPtr.Zero;
        public static IntPtr wkeGlobalExec(IntPtr webView) => IntPtr.Zero;
        public static long wkeRunJSW(IntPtr webView, string script) => 0;
        public static wkeCursorInfo wkeGetCursorInfoType(IntPtr webView) => wkeCursorInfo.Pointer;
        public static void wkeSetCursorInfoType(IntPtr webView, wkeCursorInfo type) { }

        public static void wkeFireMouseEvent(IntPtr webView, uint message, int x, int y, uint flags) { }
        public static void wkeFireMouseWheelEvent(IntPtr webView, int x, int y, int delta, uint flags) { }
        public static void wkeFireKeyUpEvent(IntPtr webView, uint virtualKeyCode, uint flags, bool systemKey) { }
        public static void wkeFireKeyDownEvent(IntPtr webView, uint virtualKeyCode, uint flags, bool systemKey) { }
        public static void wkeFireKeyPressEvent(IntPtr webView, uint charCode, uint flags, bool systemKey) { }

        public static void wkeOnCreateView(IntPtr webView, wkeCreateViewCallback callback, IntPtr param) { }
        public static void wkeOnNavigation(IntPtr webView, wkeNavigationCallback callback, IntPtr param) { }
        public static void wkeOnWindowDestroy(IntPtr webView, wkeWindowDestroyCallback callback, IntPtr param) { }
        public static void wkeOnWindowClosing(IntPtr webView, wkeWindowClosingCallback callback, IntPtr param) { }
        public static void wkeOnTitleChanged(IntPtr webView, wkeTitleChangedCallback callback, IntPtr param) { }
        public static void wkeOnDocumentReady2(IntPtr webView, wkeDocumentReady2Callback callback, IntPtr param) { }
        public static void wkeOnLoadUrlBegin(IntPtr webView, wkeLoadUrlBeginCallback callback, IntPtr param) { }
        public static void wkeOnLoadUrlEnd(IntPtr webView, wkeLoadUrlEndCallback callback, IntPtr param) { }
        public static void wkeOnLoadingFinish(IntPtr webView, wkeLoadingFinishCallback callback, IntPtr param) { }
        public static void wkeNetOnResponse(IntPtr webView, wkeNetResponseCallback callback, IntPtr param) { }
        public static void wkeOnConsole(IntPtr webView, wkeConsoleCallback callback, IntPtr param) { }
        public static void wkeOnDidCreateScriptContext(IntPtr webView, wkeDidCreateScriptContextCallback callback, IntPtr param) { }
        public static void wkeOnPaintBitUpdated(IntPtr webView, wkePaintBitUpdatedCallback callback, IntPtr param) { }

        public static long jsArg(IntPtr es, int argIdx) => 0;
        public static IntPtr jsGetWebView(IntPtr es) => IntPtr.Zero;
    }

    public delegate IntPtr wkeCreateViewCallback(IntPtr webView, IntPtr param, wkeNavigationType navigationType, IntPtr url, IntPtr windowFeatures);
    public delegate byte wkeNavigationCallback(IntPtr webView, IntPtr param, wkeNavigationType navigationType, IntPtr url);
    public delegate bool wkeWindowDestroyCallback(IntPtr webWindow, IntPtr param);
    public delegate bool wkeWindowClosingCallback(IntPtr webWindow, IntPtr param);
    public delegate void wkeTitleChangedCallback(IntPtr webView, IntPtr param, IntPtr title);
    public delegate void wkeDocumentReady2Callback(IntPtr webView, IntPtr param, IntPtr frame);
    public delegate byte wkeLoadUrlBeginCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job);
    public delegate void wkeLoadUrlEndCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job, IntPtr buf, int len);
    public delegate void wkeLoadingFinishCallback(IntPtr webView, IntPtr param, IntPtr url, wkeLoadingResult result, IntPtr failedReason);
    public delegate byte wkeNetResponseCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job);
    public delegate void wkeConsoleCallback(IntPtr webView, IntPtr param, wkeConsoleLevel level, IntPtr message, IntPtr sourceName, uint sourceLine, IntPtr stackTrace);
    public delegate void wkeDidCreateScriptContextCallback(IntPtr webView, IntPtr param, IntPtr frame, IntPtr context, int extensionGroup, int worldId);
    public delegate void wkePaintBitUpdatedCallback(IntPtr webView, IntPtr param, IntPtr buf, IntPtr rect, int width, int height);

    // Values as miniblink numbers them.
    public enum wkeWindowType
    {
        WKE_WINDOW_TYPE_POPUP = 0,
        WKE_WINDOW_TYPE_CONTROL = 2,
    }

    public enum wkeNavigationType
    {
    }

    public enum wkeLoadingResult
    {
        Failed = 1,
    }

    public enum wkeConsoleLevel
    {
        Warning = 2,
        Error = 3,
        Info = 5,
        RevokedError = 6,
    }

    public enum wkeCursorInfo
    {
        Pointer = 0,
    }

    public enum wkeNativeMouseMessage : uint
    {
        MouseMove = 0x0200,
    }

    public struct wkeRect
    {
        public int x;
        public int y;
        public int w;
        public int h;
    }

    public struct wkeWindowFeatures
    {
        public int x;
        public int y;
        public int width;
        public int height;
    }

    public class MiniblinkEventArgs : EventArgs
    {
        public MiniblinkEventArgs(IntPtr webView) { }
    }
}
