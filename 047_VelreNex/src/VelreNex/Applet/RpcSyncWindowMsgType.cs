/*
 * Numbers sync-window operations implicitly, from Unknown 0 to RefreshSyncWindow 5.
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
