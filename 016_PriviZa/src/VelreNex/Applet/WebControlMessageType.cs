/*
 * Web-control message kinds by position from Unknown at 0 up to DoWebsiteH5Notice at 25; adding or
 * moving a member shifts every value after it.
 */
namespace VelreNex.Applet {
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
        /// <summary>
        /// ResizeEvent here is 9, not 7 as in RpcControlMessageType; same names, different values.
        /// </summary>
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
        DoCloseWebsite,//通知关闭网站
        DoWebsiteActive,//通知网站活跃
        DoWebsiteH5Notice,//服务到H5的通知
    }
}
