namespace VelreNex.Applet
{
    /// <summary>
    /// RPC控制消息
    /// </summary>
    public enum RpcControlMessageType
    {
        Unknown         = 0,    // 未知控制消息

        CreateControl   = 1,    // 创建控件
        DestoryControl  = 2,    // 销毁控件
        CreateMMF       = 3,    // 创建共享内存
        DestoryMMF      = 4,    // 销毁共享内存
        /// <summary>
        /// The payload fields must follow the order listed.
        /// </summary>
        SetLayout       = 5,    // 设置窗口大小  | CERTIFY/SERVERS/LEFT/TOP/WIDTH/HEIGHT
        CursorChanged   = 6,    // 光标类型改变
        ResizeEvent     = 7,    // 窗口尺寸改变事件
        MouseEvent      = 8,    // 鼠标事件
        MouseWheelEvent = 9,    // 鼠标轮动事件
        KeyDownEvent    = 10,   // 键盘按下事件
        KeyUpEvent      = 11,   // 键盘弹起事件
        KeyPressEvent   = 12,   // 键盘按住事件
        OnLayoutChange  = 13,   // 布局发生改变
    }
}
