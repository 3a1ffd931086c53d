namespace VelreNex.Applet
{
    /// <summary>
    /// 弹幕同步窗口类型
    /// </summary>
    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,                        //未知消息

        /// <summary>
        /// Applet-->Native
        /// </summary>
        CreateSyncWindow = 0x1,                //创建Web控件
        DestorySyncWindow = 0x2,               //销毁Web控件
        UpdataSyncWindow = 0x3,               // 更新Web控件
        SetOwnSyncWindow = 0x4,

        RefreshSyncWindow = 0x5, // native通知弹幕同步窗口刷新基础状态（TV化）
    }
}
