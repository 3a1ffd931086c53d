/*
 * Message-type enums for remote control messages and network signal messages. Both start at
 * Unknown = 0 and number the rest implicitly, so inserting a member shifts every later value.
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

        // 窗口大小改变
        ResizeEvent,

        // 鼠标事件
        MouseEvent,
        MouseWheelEvent,
        KeyDownEvent,
        KeyUpEvent,
        KeyPressEvent,

        OnLayoutChange
    }

    public enum NetSignalMsgType
    {
        Unknown = 0,
        RegisterSignal,
        UnRegisterSignal,
        WSGlobalRegister,
        OnSignalled,
    }
}
