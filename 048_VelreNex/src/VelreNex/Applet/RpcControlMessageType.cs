/*
 * IPC message kinds for remote controls: creation and teardown, MMF handling, layout, cursor and
 * input events.
 */
namespace VelreNex.Applet;

public enum RpcControlMessageType      //当前支持的IPC消息类型
{
    Unknown=0,
    CreateControl=1,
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
