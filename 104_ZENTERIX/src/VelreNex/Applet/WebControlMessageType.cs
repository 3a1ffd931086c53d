namespace VelreNex.Applet
{
    public enum WebControlMessageType
    {
        /// <summary>
        /// Explicit codes 0 to 24, shared with the webview side.
        /// </summary>
        Unknown = 0,
        OpenUrl = 1,
        Refresh = 2, //Webview刷新
        Back = 3, //后退
        Forward = 4,  //前进
        ShowDevTools = 5, 
        Destory = 6, //销毁
        CallH5Sdk = 7,//调用H5的Sdk函数
        ResizeEvent = 8,
        MouseEvent  = 9, //鼠标消息
        MouseWheelEvent = 10,
        KeyDownEvent = 11, //按键
        KeyUpEvent = 12,
        KeyPressEvent = 13,
        OnPaintChange  =14,  //绘画回调
        CursorChanged  =15,  //光标改变
        TitleChanged = 16,  //Title 改变
        UrlsChanged = 17, //UrI 改变
        DocumentReady = 18, //文档加载完成
        LoadingError = 19,  //加载WebView出错
        LoadStateChange = 20, //WebView 加载状态变更
        DoSizeChange = 21, //WebView SizeChange请求
        DoCloseWebsite = 22,//关闭掉JS Handle
        DoWebsiteActive = 23, //WebView Actice请求
        DoWebsiteH5Notice = 24, //小程序发送关注联动消息给H5
    }
}
