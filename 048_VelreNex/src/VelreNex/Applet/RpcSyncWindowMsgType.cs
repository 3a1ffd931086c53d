/*
 * Message kinds for creating, destroying, updating, owning and refreshing a synced window.
 */
namespace VelreNex.Applet;

public enum RpcSyncWindowMsgType
{
    Unknown=0,
    CreateSyncWindow=1,
    DestorySyncWindow,
    UpdataSyncWindow,
    SetOwnSyncWindow,   //直播间
    RefreshSyncWindow  //刷新直播间窗口
}
