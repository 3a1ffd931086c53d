/*
 * Commands and notifications for a hosted web view: navigation, dev tools, SDK calls, input
 * forwarding, painting, page-state changes and website actions. Values count up from zero in the
 * order declared.
 */
namespace VelreNex.Applet;

public enum WebControlMessageType
{
    Unknown = 0,
    OpenUrl,
    Refresh,
    Back,
    Forward,
    ShowDevTools,
    Destory,
    Stop,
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
