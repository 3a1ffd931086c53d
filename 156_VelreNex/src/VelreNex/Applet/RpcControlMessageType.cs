/*
 * Cross-process control message kinds for hosted controls, MMF setup, layout and cursor updates,
 * and forwarded mouse and keyboard input. Values are implicit, from Unknown 0 to OnLayoutChange
 * 13.
 */
namespace VelreNex.Applet
{
    using System.ComponentModel;

    public enum RpcControlMessageType
    {
        [Description("未知消息")]
        Unknown = 0,
        [Description("跨进程用户控件创建 - 请求")]
        CreateControl,
        [Description("跨进程用户控件销毁 - 请求")]
        DestoryControl,
        [Description("创建MMF - 请求")]
        CreateMMF,
        [Description("销毁MMF - 请求")]
        DestoryMMF,
        [Description("更新Panel尺寸")]
        SetLayout,
        [Description("Panel光标样式改变")]
        CursorChanged,
        [Description("Resize事件")]
        ResizeEvent,
        [Description("鼠标事件")]
        MouseEvent,
        [Description("鼠标滚轮事件")]
        MouseWheelEvent,
        /// <summary>
        /// KeyDownEvent 10, KeyUpEvent 11 and KeyPressEvent 12 share one description and differ
        /// only by value.
        /// </summary>
        [Description("键盘录入事件")]
        KeyDownEvent,
        [Description("键盘录入事件")]
        KeyUpEvent,
        [Description("键盘录入事件")]
        KeyPressEvent,
        [Description("Panel位置更改和Show&Hide事件通知")]
        OnLayoutChange
    }
}
