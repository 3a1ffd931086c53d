/*
 * Sync-window message kinds numbered implicitly, from Unknown = 0 up to RefreshSyncWindow = 5.
 */
namespace VelreNex.Applet {
    public enum RpcSyncWindowMsgType {
        Unknown = 0,

        CreateSyncWindow,
        DestorySyncWindow,
        UpdataSyncWindow,
        SetOwnSyncWindow,
        RefreshSyncWindow
    }
}
