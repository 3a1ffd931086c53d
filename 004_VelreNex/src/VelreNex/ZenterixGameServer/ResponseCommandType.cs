namespace VelreNex.ZenterixGameServer
{
/// <summary>
/// ResponseCommandType
/// </summary>
public enum ResponseCommandType :int 
{
    /// <summary>
    /// None = 0
    /// </summary>
    None = 0, 
    /// <summary>
    /// Response = 1
    /// </summary>
    Response = 1, 
    /// <summary>
    /// EventCallBack = 2
    /// </summary>
    EventCallBack = 2, 
    /// <summary>
    /// Error = 3
    /// </summary>
    Error = 3, 
}


}
