namespace VelreNex.Applet
{
/// <summary>
/// WebControlMessageType
/// </summary>
public enum WebControlMessageType :int 
{
    /// <summary>
    /// Unknown = 0
    /// </summary>
    Unknown = 0, 
    /// <summary>
    /// OpenUrl = 1
    /// </summary>
    OpenUrl = 1, 
    /// <summary>
    /// Refresh = 2
    /// </summary>
    Refresh = 2, 
    /// <summary>
    /// Back = 3
    /// </summary>
    Back = 3, 
    /// <summary>
    /// Forward = 4
    /// </summary>
    Forward = 4, 
    /// <summary>
    /// ShowDevTools = 5
    /// </summary>
    ShowDevTools = 5, 
    /// <summary>
    /// Destory = 6
    /// </summary>
    Destory = 6, 
    /// <summary>
    /// CallH5Sdk = 7
    /// </summary>
    CallH5Sdk = 7, 
    /// <summary>
    /// ResizeEvent = 8
    /// </summary>
    ResizeEvent = 8, 
    /// <summary>
    /// MouseEvent = 9
    /// </summary>
    MouseEvent = 9, 
    /// <summary>
    /// MouseWheelEvent = 10
    /// </summary>
    MouseWheelEvent = 10, 
    /// <summary>
    /// KeyDownEvent = 11
    /// </summary>
    KeyDownEvent = 11, 
    /// <summary>
    /// KeyUpEvent = 12
    /// </summary>
    KeyUpEvent = 12, 
    /// <summary>
    /// KeyPressEvent = 13
    /// </summary>
    KeyPressEvent = 13, 
    /// <summary>
    /// OnPaintChange = 14
    /// </summary>
    OnPaintChange = 14, 
    /// <summary>
    /// CursorChanged = 15
    /// </summary>
    CursorChanged = 15, 
    /// <summary>
    /// TitleChanged = 16
    /// </summary>
    TitleChanged = 16, 
    /// <summary>
    /// UrlsChanged = 17
    /// </summary>
    UrlsChanged = 17, 
    /// <summary>
    /// DocumentReady = 18
    /// </summary>
    DocumentReady = 18, 
    /// <summary>
    /// LoadingError = 19
    /// </summary>
    LoadingError = 19, 
    /// <summary>
    /// LoadStateChange = 20
    /// </summary>
    LoadStateChange = 20, 
    /// <summary>
    /// DoSizeChange = 21
    /// </summary>
    DoSizeChange = 21, 
    /// <summary>
    /// DoCloseWebsite = 22
    /// </summary>
    DoCloseWebsite = 22, 
    /// <summary>
    /// DoWebsiteActive = 23
    /// </summary>
    DoWebsiteActive = 23, 
    /// <summary>
    /// DoWebsiteH5Notice = 24
    /// </summary>
    DoWebsiteH5Notice = 24, 
}


}
