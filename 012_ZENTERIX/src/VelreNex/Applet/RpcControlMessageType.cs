/*
 * Message kinds for RPC control exchange. Only Unknown has an explicit value, so CreateControl is
 * 1 and OnLayoutChange is 13, and inserting a member renumbers every member after it.
 */
namespace VelreNex.Applet {
    /*
	 * RpcControl交互
	 */
    public enum RpcControlMessageType {
        Unknown = 0,

        CreateControl,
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
