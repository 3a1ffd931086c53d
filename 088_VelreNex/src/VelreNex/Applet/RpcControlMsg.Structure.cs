namespace VelreNex.Applet
{
    /// <summary>
    /// Codes 1-4 create and destroy the control and its shared video memory; 5 and above carry
    /// layout and input events.
    /// </summary>
    public enum RpcControlMessageType
    {
        Unknown = 0,
        CreateControl = 1, // 创建控件
        DestoryControl = 2, // 销毁控件
        CreateMMF = 3, // 创建共享显存
        DestoryMMF = 4, // 销毁共享显存
        SetLayout = 5, // 设置客户区域
        CursorChanged = 6, // 光标切换通知
        ResizeEvent = 7, // 尺寸改变通知
        MouseEvent = 8, // 鼠标操作通知
        MouseWheelEvent = 9, // 鼠标滚轮滚动
        KeyDownEvent = 10, // 键盘按下通知 
        KeyUpEvent = 11, // 键盘弹起通知
        KeyPressEvent = 12, // 键盘按键/输入通知
        OnLayoutChange = 13, // 布局更改通知(h5那发起)
    }
}
