/*
 * Message types for web control and for synchronized windows, each counted implicitly from Unknown
 * = 0. OnPaintChange is 14, and adding a member anywhere but at the end changes every later
 * number.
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

        // 窗口大小改变
        ResizeEvent,

        // 鼠标事件
        MouseEvent,
        MouseWheelEvent,
        KeyDownEvent,
        KeyUpEvent,
        KeyPressEvent,

        // 窗口渲染变化
        OnPaintChange,// 参数: int source_identify, int new_open_url_id(-1 表示不带参数打开另一个页面)
        CursorChanged,
        TitleChanged,
        // Browser 通知
        UrlsChanged,
        DocumentReady,
        LoadingError,
        LoadStateChange,
        DoSizeChange,
        DoCloseWebsite,
        DoWebsiteActive,
        DoWebsiteH5Notice
    }

    /// <summary>
    /// RefreshSyncWindow is 5, counting up from CreateSyncWindow = 1.
    /// </summary>
    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,
        CreateSyncWindow,
        DestorySyncWindow,
        UpdataSyncWindow,
        SetOwnSyncWindow,
        RefreshSyncWindow
    }
}
