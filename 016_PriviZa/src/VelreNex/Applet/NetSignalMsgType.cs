namespace VelreNex.Applet {
    /// <summary>
    /// Every value is explicit, so reordering the members keeps the codes. 0 is the unset default.
    /// </summary>
    public enum NetSignalMsgType
    {
        Unknown = 0,
        // 注册
        RegisterSignal = 1,
        // 取消注册
        UnRegisterSignal = 2,
        // WS 外部进程注册响应
        WSGlobalRegister = 3,
        // WS 分组进程注册响应
        WSGlobalGroupsRegister = 4,
        //后台 信号通知
        OnSignalled = 5,
    };
}
