namespace VelreNex.Applet
{
    /// <summary>
    /// Messages that control synchronized windows; the numbers are exchanged with another process.
    /// </summary>
    public enum RpcSyncWindowMsgType
    {
        Unknown             = 0,    // 默认
        CreateSyncWindow    = 1,    // 创建同步窗口    WxW x xHxy
        DestorySyncWindow   = 2,    // 销毁同步窗口
        UpdataSyncWindow    = 3,    // 更新同步窗口    WxW x xHxy

        SetOwnSyncWindow    = 4,    // 设置自己为同样窗口

        RefreshSyncWindow   = 5,    // 刷新同样窗口
    }
}
