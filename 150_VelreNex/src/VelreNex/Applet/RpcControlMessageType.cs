namespace VelreNex.Applet
{
    /// <summary> HostAppletModule与AppletRPCUIModule之间传递的Rpc控件消息类型枚举 </summary>
    public enum RpcControlMessageType : int
    {
        /// <summary> 未知的消息类型 </summary>
        Unknown = 0,
        /// <summary> 创建控件 </summary>
        CreateControl = 1,
        /// <summary> 销毁控件 </summary>
        DestoryControl = 2,
        /// <summary> 设置控件位置 </summary>
        SetLayout = 3,
        /// <summary> 鼠标光标修改事件。用户通知Applet主窗口修改光标类型。 </summary>
        CursorChanged = 4,
        /// <summary> Resize 消息.主用于处理插件大小信息改变时Applet中的Z order问题</summary>
        ResizeEvent = 5,
        /// <summary> 应用对象接收到的鼠标移动消息 </summary>
        MouseEvent = 6,
        /// <summary> 应用对象所在大窗口接收到的滑动鼠标滚轴的消息 </summary>
        MouseWheelEvent = 7,
        /// <summary> Key press event </summary>
        KeyDownEvent = 8,
        /// <summary> Key release event </summary>
        KeyUpEvent = 9,
        /// <summary> Keystroke (generated between a key down and a key up event) </summary>
        KeyPressEvent = 10,
        /// <summary> OnLayoutChange egine->applet.HostAppletCtrl1的位置大小变化 </summary>
        OnLayoutChange = 11
    }
}
