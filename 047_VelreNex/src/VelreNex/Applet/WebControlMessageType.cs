/*
 * Numbers webview control commands, input events and page notifications implicitly, from Unknown 0
 * to DoWebsiteH5Notice 24, so inserting a member shifts every later value.
 */
namespace VelreNex.Applet
{
    public enum WebControlMessageType
    {
        Unknown = 0,
        OpenUrl,
        Refresh,
        Back,
        Forward,
        ShowDevTools,
        Destory,
        CallH5Sdk,

        ResizeEvent,
        MouseEvent,
        MouseWheelEvent,
        KeyDownEvent,
        KeyUpEvent,
        KeyPressEvent,

        OnPaintChange,
        CursorChanged,
        TitleChanged,
        UrlsChanged,

        DocumentReady,
        LoadingError,

        LoadStateChange,

        DoSizeChange,
        DoCloseWebsite,
        DoWebsiteActive,
        DoWebsiteH5Notice,

    }
}
