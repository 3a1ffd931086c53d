/*
 * Sync-window commands numbered 1 to 5, with Unknown at 0 for an unset type.
 */
namespace VelreNex.Applet
{
    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,

        CreateSyncWindow = 1,
        DestorySyncWindow = 2,
        UpdataSyncWindow = 3,

        SetOwnSyncWindow = 4,
        RefreshSyncWindow = 5,
    }

}
