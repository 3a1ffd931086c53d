namespace VelreNex.Applet
{
    /// @brief 网页RPC控制消息类型
    public enum WebControlMessageType
    {
        Unknown             = 0,    // 未知控制消息

        OpenUrl             = 1,    // 打开网页Url
        Refresh             = 2,    // 刷新网页
        Back                = 3,    // 网页返回
        Forward             = 4,    // 网页前进
        ShowDevTools        = 5,    // 打开调试控制台
        Destory             = 6,    // 销毁网页
        Stop                = 7,    // 暂停网页加载

        CallH5Sdk           = 8,    // 调用小程序JS方法    data:{zenterixFunc}
        ResizeEvent         = 9,    // 窗口尺寸改变事件    SERV[left top width height]
        /// <summary>
        /// The event type field uses MouseEventType, and the fields must arrive in the order
        /// listed.
        /// </summary>
        MouseEvent          = 10,   // 鼠标事件            SERV[event_type(MouseEventType) x y modifierFlags ignoreScale]
        MouseWheelEvent     = 11,   // 鼠标轮动事件        SERV[x y delatX detalY modifierFlags]
        KeyDownEvent        = 12,   // 键盘按下事件
        KeyUpEvent          = 13,   // 键盘弹起事件
        KeyPressEvent       = 14,   // 键盘按住事件

        /// <summary>
        /// 0 means no change, 1 a partial area changed, and 2 the whole area changed.
        /// </summary>
        OnPaintChange       = 15,   // 内容变化      | enum{0:no_change, 1:change defrent area, 2:change all}
        CursorChanged       = 16,   // 光标变化      | data:{cursor}
        TitleChanged        = 17,   // 标题变化      | data:{title}
        UrlsChanged         = 18,   // 地址发生变化  | data:{js_url, env, csp}
        DocumentReady       = 19,   // 文档加载完成  | data:{js_url, browser_id}
        LoadingError        = 20,   // 错误            data:{}
        LoadStateChange     = 21,   //                 data:{}
    	/// <summary>
    	/// Numbers from 22 on are messages between the client and the applet.
    	/// </summary>
    	DoSizeChange        = 22,   //客户端给小应用的窗口尺寸大小 {width, height}
        DoCloseWebsite      = 23,   //客户端关闭网站
        DoWebsiteActive     = 24,   //客户端激活网站
        DoWebsiteH5Notice   = 25,   //小应用从H5获取的自定义协议消息
    }
}
