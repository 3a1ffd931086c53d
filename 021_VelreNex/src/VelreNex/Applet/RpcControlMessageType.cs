/*
 * Numbers the applet-to-native control messages from 0x1 to 0xD, with 0 kept for an unknown
 * message. The values cover creating and destroying web controls, layout, cursor changes and the
 * mouse, wheel and key input that is forwarded. They are set explicitly, so reordering the entries
 * does not change them.
 */
namespace VelreNex.Applet
{
    public enum RpcControlMessageType
    {
        Unknown = 0,                        //未知消息

        /// <summary>
        /// Applet-->Native
        /// </summary>
        CreateControl = 0x1,                //创建Web控件
        DestoryControl = 0x2,               //销毁Web控件
        CreateMMF = 0x3,
        DestoryMMF = 0x4,
        SetLayout = 0x5,
        CursorChanged = 0x6,                //鼠标光标改变
        ResizeEvent = 0x7,
        MouseEvent = 0x8,                   //鼠标事件
        MouseWheelEvent = 0x9,              //鼠标滚轮事件
        KeyDownEvent = 0xA,                 //按键按下
        KeyUpEvent = 0xB,                   //按键弹起
        KeyPressEvent = 0xC,                //按键透传
        OnLayoutChange = 0xD,                // 矩阵位置变更通知
    }
}
