/*
 * Numbers control messages: creating and destroying controls and MMF, layout, cursor changes, and
 * forwarded resize, mouse, wheel and key events.
 */
using VelreNex.NORRORIA;


namespace VelreNex.Applet
{
    //enum值以及消息结构绝对不能改，升级协议以添加为主
    // 消息类型
    public enum RpcControlMessageType
    {
        Unknown = 0,
        CreateControl = 1, //MMF创建 js到主程序
        DestoryControl = 2, //MMF销毁
        CreateMMF = 3,
        DestoryMMF = 4,
        SetLayout = 5,
        CursorChanged = 6,
        ResizeEvent = 7,
        MouseEvent = 8,
        MouseWheelEvent = 9,
        KeyDownEvent = 10,
        KeyUpEvent = 11,
        KeyPressEvent = 12,
        OnLayoutChange = 13, //csharp到js
    }

}
