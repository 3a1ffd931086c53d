namespace VelreNex.Applet
{
    /// <summary>
    /// Values follow declaration order, from CreateSyncWindow 1 to RefreshSyncWindow 5.
    /// </summary>
    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,// 默认
        CreateSyncWindow,// 创建同步window
        DestorySyncWindow,// 销毁同步window
        UpdataSyncWindow,// 更新window数据
        SetOwnSyncWindow,// 更新当前Panel下Window
        RefreshSyncWindow,// 刷新同步window
    }
}
