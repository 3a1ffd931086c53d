namespace VelreNex.Applet
{
    /// <summary>
    /// Codes 0x1 to 0xD run from Applet to Native, and codes from 0xE onward run from Native to
    /// Applet. The same name can have a different code in RpcControlMessageType, so the two enums
    /// must not be mixed.
    /// </summary>
    public enum WebControlMessageType
    {
        Unknown = 0,                        //未知消息

        /// <summary>
        /// Applet-->Native
        /// </summary>
        OpenUrl = 0x1,                      //打开URL
        Refresh = 0x2,                      //刷新
        Back = 0x3,                         //返回
        Forward = 0x4,                      //前进
        ShowDevTools = 0x5,                 //展示DevTools
        Destory = 0x6,                      //销毁网页 JS通知客户端                     
        CallH5Sdk = 0x7,                    //调用H5SDK接口        

        ResizeEvent = 0x8,
        MouseEvent = 0x9,                   //鼠标事件
        MouseWheelEvent = 0xA,              //鼠标滚轮事件
        KeyDownEvent = 0xB,                 //按键按下
        KeyUpEvent = 0xC,                   //按键弹起
        KeyPressEvent = 0xD,                //按键透传

        /// <summary>
        /// Native-->Applet
        /// </summary>
        OnPaintChange = 0xE,                //网页内容刷新
        CursorChanged = 0xF,                //鼠标光标改变
        TitleChanged = 0x10,                //网页标题改变
        UrlsChanged = 0x11,                 //网页历史改变
        DocumentReady = 0x12,               //Document准备
        LoadingError = 0x13,                //加载错误
        LoadStateChange = 0x14,             //加载状态改变

        DoSizeChange = 0x15,                // 需要变更宽高
        DoCloseWebsite = 0x16,              // 通知客户端关闭窗口
        DoWebsiteActive = 0x17,             // 通知客户端窗口激活/非激活
        DoWebsiteH5Notice = 0x18,           // H5通知客户端

    }
}
