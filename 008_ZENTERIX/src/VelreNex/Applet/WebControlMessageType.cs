/*
 * Web control messages in both directions: values 1 to 14 are native-to-H5 commands and input
 * events, and 15 to 25 are events H5 reports back. Unknown at 0 marks an unset type.
 */
namespace VelreNex.Applet
{
    public enum WebControlMessageType
    {
        Unknown = 0,

        // Native --> H5
        OpenUrl = 1,
        Refresh = 2,
        Back = 3,
        Forward = 4,
        ShowDevTools = 5,
        Destory = 6,
        Stop = 7,

        CallH5Sdk = 8,

        // Resize
        ResizeEvent = 9,
        // Mouse
        MouseEvent = 10,
        // MouseWheel
        MouseWheelEvent = 11,
        // KeyDown
        KeyDownEvent = 12,
        // KeyUp
        KeyUpEvent = 13,
        // KeyPress
        KeyPressEvent = 14,

        // H5 --> Native事件
        OnPaintChange = 15,
        /// <summary>
        /// Values from here to 25 continue the H5-to-native group begun by OnPaintChange.
        /// </summary>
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
