/*
 * Numbers web view control messages from 1 to 25: navigation and stop, dev tools, teardown, H5 SDK
 * calls, forwarded input, and change notices for paint, cursor, title, URLs, loading, and window
 * size, close and activation.
 */
using VelreNex.NORRORIA;


namespace VelreNex.Applet
{
    //enum值以及消息结构绝对不能改，升级协议以添加为主
    // 消息类型
    public enum WebControlMessageType
    {
        Unknown = 0,
        OpenUrl = 1,
        Refresh = 2,
        Back = 3,
        Forward = 4,
        ShowDevTools = 5,
        Destory = 6,
        Stop = 7,
        CallH5Sdk = 8,
        ResizeEvent = 9,
        MouseEvent = 10,
        MouseWheelEvent = 11,
        KeyDownEvent = 12,
        KeyUpEvent = 13,
        KeyPressEvent = 14,
        OnPaintChange = 15, //csharp到js
        CursorChanged = 16,
        TitleChanged = 17,
        UrlsChanged = 18,
        DocumentReady = 19,
        LoadingError = 20,
        LoadStateChange = 21,
        DoSizeChange = 22,
        DoCloseWebsite = 23,
        DoWebsiteActive = 24,
        DoWebsiteH5Notice = 25,
    }
}
