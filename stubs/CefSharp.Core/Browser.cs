// Stand-in for CefSharp's browser types (CefSharp.dll, CefSharp.Core.dll), as far as SynoTec's mini-program
// views (004's WebViewCefSharpOsr, WebViewCefSharpRpcCtrl) use them; no package serves CefSharp here.
// There is no engine: no browser is ever created, so no host, frame or handler gets called.
using System;

namespace CefSharp
{
    public interface IWebBrowser : IDisposable
    {
    }

    public interface IRequestHandler
    {
    }

    public interface ILifeSpanHandler
    {
    }

    public interface IDisplayHandler
    {
    }

    public interface IContextMenuHandler
    {
    }

    public interface ICookieManager
    {
        bool DeleteCookies(string url = null, string name = null);
    }

    public interface IBrowserHost
    {
        void SendKeyEvent(KeyEvent keyEvent);
        void SendMouseMoveEvent(MouseEvent mouseEvent, bool mouseLeave);
        void SendMouseClickEvent(MouseEvent mouseEvent, MouseButtonType mouseButtonType, bool mouseUp, int clickCount);
        void SendMouseWheelEvent(MouseEvent mouseEvent, int deltaX, int deltaY);
        void ImeCommitText(string text, Structs.Range replacementRange, int relativeCursorPos);
    }

    public interface IBrowser
    {
        IBrowserHost GetHost();
    }

    public class RequestContext
    {
    }

    public class BindingOptions
    {
        public static BindingOptions DefaultBinder { get; } = new BindingOptions();
    }

    public class JavascriptBindingSettings
    {
        public bool LegacyBindingEnabled { get; set; }
    }

    public interface IJavascriptObjectRepository
    {
        JavascriptBindingSettings Settings { get; }
        void Register(string name, object objectToBind, BindingOptions options);
    }

    [Flags]
    public enum CefEventFlags : uint
    {
        None = 0,
        CapsLockOn = 1 << 0,
        ShiftDown = 1 << 1,
        ControlDown = 1 << 2,
        AltDown = 1 << 3,
        LeftMouseButton = 1 << 4,
        MiddleMouseButton = 1 << 5,
        RightMouseButton = 1 << 6,
    }

    public enum KeyEventType
    {
        RawKeyDown = 0,
        KeyDown,
        KeyUp,
        Char,
    }

    public enum MouseButtonType
    {
        Left = 0,
        Middle,
        Right,
    }

    public enum LogSeverity
    {
        Default = 0,
        Verbose,
        Info,
        Warning,
        Error,
        Fatal,
        Disable = 99,
    }

    public enum CefTerminationStatus
    {
        AbnormalTermination = 0,
        ProcessWasKilled,
        ProcessCrashed,
        OutOfMemory,
    }

    // Chromium's net error codes.
    public enum CefErrorCode
    {
        None = 0,
        Aborted = -3,
        TimedOut = -7,
        BlockedByClient = -20,
        ConnectionClosed = -100,
        ConnectionReset = -101,
        ConnectionRefused = -102,
        ConnectionAborted = -103,
        ConnectionFailed = -104,
        NameNotResolved = -105,
        AddressUnreachable = -109,
        ConnectionTimedOut = -118,
        InvalidUrl = -300,
        DisallowedUrlScheme = -301,
        UnknownUrlScheme = -302,
        RequestRange = -328,
        FtpTransferAborted = -603,
    }

    public struct KeyEvent
    {
        public KeyEventType Type { get; set; }
        public CefEventFlags Modifiers { get; set; }
        public int WindowsKeyCode { get; set; }
        public int NativeKeyCode { get; set; }
        public bool IsSystemKey { get; set; }
        public bool FocusOnEditableField { get; set; }
    }

    public struct MouseEvent
    {
        public MouseEvent(int x, int y, CefEventFlags modifiers)
        {
            X = x;
            Y = y;
            Modifiers = modifiers;
        }

        public int X { get; }
        public int Y { get; }
        public CefEventFlags Modifiers { get; }
    }

    public class OnPaintEventArgs : EventArgs
    {
        public IntPtr BufferHandle { get; set; }
        public Structs.Rect DirtyRect { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Handled { get; set; }
        public bool IsPopup { get; set; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public CefErrorCode ErrorCode { get; set; }
        public string ErrorText { get; set; }
        public string FailedUrl { get; set; }
    }

    public class ConsoleMessageEventArgs : EventArgs
    {
        public LogSeverity Level { get; set; }
        public string Message { get; set; }
        public string Source { get; set; }
        public int Line { get; set; }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public bool IsLoading { get; set; }
        public bool CanGoBack { get; set; }
        public bool CanGoForward { get; set; }
    }

    public class AddressChangedEventArgs : EventArgs
    {
        public string Address { get; set; }
    }

    public class TitleChangedEventArgs : EventArgs
    {
        public string Title { get; set; }
    }
}

namespace CefSharp.Structs
{
    public struct Range
    {
        public Range(int from, int to)
        {
            From = from;
            To = to;
        }

        public int From { get; }
        public int To { get; }
    }

    public struct Rect
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
