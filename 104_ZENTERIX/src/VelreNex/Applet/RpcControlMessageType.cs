namespace VelreNex.Applet
{
    public enum RpcControlMessageType
    {
        /// <summary>
        /// Implicit numbering from 0, so add new members only at the end.
        /// </summary>
        Unknown = 0,
        CreateControl,
        DestoryControl, //销毁渲染控件
        CreateMMF, //创建shaerMMF及 image
        DestoryMMF, 
        SetLayout,  //设置布局
        CursorChanged, 
        ResizeEvent,    //缩放
        MouseEvent, //鼠标消息
        MouseWheelEvent,    //鼠标滚轮
        KeyDownEvent,   //按键
        KeyUpEvent, 
        KeyPressEvent,  
        OnLayoutChange  //windows 坐标变更
    }
}
