/*
 * Declares RPC control message kinds, numbered by position from Unknown = 0, so OnLayoutChange is
 * 13.
 */
namespace VelreNex.Applet
{
    public enum RpcControlMessageType
    {
        Unknown = 0,
        CreateControl,
        DestoryControl,
        CreateMMF,
        DestoryMMF,
        SetLayout,
        CursorChanged,
        ResizeEvent,
        MouseEvent,         // IPC
        MouseWheelEvent,    // IPC
        KeyDownEvent,
        KeyUpEvent,
        KeyPressEvent,
        OnLayoutChange,     // 通知小程序控件布局要发生改变
    }
}
