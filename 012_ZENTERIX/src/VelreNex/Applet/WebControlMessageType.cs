namespace VelreNex.Applet
{
    /*
     * WebControl交互
     */
    public enum WebControlMessageType
    {
        Unknown = 0,
        /**
         *  to child window 
         */
        OpenUrl,                //打开url
        Refresh,                //刷新页面
        Back,                   //向后
        Forward,                //向前
        ShowDevTools,
        Destory,


        /**
         *   to   h5 
         */
        CallH5Sdk,              //调用h5 js

        /**
         * common message 
         */
        ResizeEvent,            //窗口拉伸变化
        MouseEvent,             //鼠标事件
        MouseWheelEvent,        //鼠标滚轮事件
        KeyDownEvent,           //按键
        KeyUpEvent,             //按键
        KeyPressEvent,          //按键


        /**
         *  from child window 
         */
        OnPaintChange,      //截屏内容变化
        CursorChanged,      //鼠标变化
        TitleChanged,       //标题变化
        UrlsChanged,        //url地址变化
        DocumentReady,      //加载成功
        LoadingError,       //加载失败
        LoadStateChange,    //加载完成
        DoSizeChange,       //窗口拉伸变化
        DoCloseWebsite,     //关闭页面
        DoWebsiteActive,    //页面激活
        DoWebsiteH5Notice,  //远端通知
    }


}
