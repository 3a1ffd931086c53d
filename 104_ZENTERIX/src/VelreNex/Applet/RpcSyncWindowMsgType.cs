/*
 * Sync window RPC commands: create, destroy, update, set owner, refresh.
 */
namespace VelreNex.Applet
{
    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,
        CreateSyncWindow,
        DestorySyncWindow, 
        UpdataSyncWindow,//弃用
        SetOwnSyncWindow,
        RefreshSyncWindow, 
    }
}
