namespace VelreNex.Applet
{
/// <summary>
/// RpcSyncWindowMsgType
/// </summary>
public enum RpcSyncWindowMsgType :int 
{
    /// <summary>
    /// Unknown = 0
    /// </summary>
    Unknown = 0, 
    /// <summary>
    /// CreateSyncWindow = 1
    /// </summary>
    CreateSyncWindow = 1, 
    /// <summary>
    /// DestorySyncWindow = 2
    /// </summary>
    DestorySyncWindow = 2, 
    /// <summary>
    /// UpdataSyncWindow = 3
    /// </summary>
    UpdataSyncWindow = 3, 
    /// <summary>
    /// SetOwnSyncWindow = 4
    /// </summary>
    SetOwnSyncWindow = 4, 
    /// <summary>
    /// RefreshSyncWindow = 5
    /// </summary>
    RefreshSyncWindow = 5, 
}


}
