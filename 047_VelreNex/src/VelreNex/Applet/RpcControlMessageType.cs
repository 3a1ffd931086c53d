namespace VelreNex.Applet
{
    /// <summary>
    /// Values are implicit in declaration order; both ends must share this exact order.
    /// </summary>
    public enum RpcControlMessageType
    {
        Unknown = 0,
        CreateControl,//远端通知host创建控件
        DestoryControl,//远端通知host销毁控件
        /// <summary>
        /// CreateMMF and DestroyMMF come before the layout and input messages in the numbering.
        /// </summary>
        CreateMMF,
        DestoryMMF,
        SetLayout,//host通知远端设置layout
        CursorChanged,//host通知远端cursor变化
        ResizeEvent,//host通知远端resize事件
        MouseEvent,//host通知远端Mouse鼠标事件
        MouseWheelEvent,//host通知远端MouseWheel鼠标滚轮事件
        KeyDownEvent,//host通知远端键盘输入事件
        KeyUpEvent,//host通知远端键盘输入事件
        KeyPressEvent,//host通知远端键盘输入事件
        OnLayoutChange,//远端为支持全屏，避开blink headHover点击问题
    }
}
