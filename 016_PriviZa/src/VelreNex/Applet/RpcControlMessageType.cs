/*
 * Control message kinds by position: Unknown is 0, CreateControl 1, and so on up to OnLayoutChange
 * at 13.
 */
namespace VelreNex.Applet {
    public enum RpcControlMessageType
    {
        Unknown = 0,
        CreateControl = 1,
        DestoryControl,
        CreateMMF,
        DestoryMMF,
        SetLayout,
        CursorChanged,
        ResizeEvent,
        MouseEvent,
        MouseWheelEvent,
        KeyDownEvent,
        KeyUpEvent,
        KeyPressEvent,
        OnLayoutChange
    }
}
