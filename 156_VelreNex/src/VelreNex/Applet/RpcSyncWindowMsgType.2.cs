/*
 * Declares sync-window message kinds, numbered 0 to 5 by position.
 */
namespace VelreNex.Applet
{
    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,
        CreateSyncWindow,
        DestorySyncWindow,
        UpdataSyncWindow,
        SetOwnSyncWindow,
        RefreshSyncWindow,
    }
}
