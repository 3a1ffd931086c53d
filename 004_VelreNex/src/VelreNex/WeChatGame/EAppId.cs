namespace VelreNex.WeChatGame
{
/// <summary>
/// EAppId
/// </summary>
public enum EAppId :int 
{
    /// <summary>
    /// EAppId_None = 0
    /// </summary>
    EAppId_None = 0, 
    /// <summary>
    /// EAppId_HomePage = 2
    /// </summary>
    EAppId_HomePage = 2, 
    /// <summary>
    /// EAppId_ClassPage = 3
    /// </summary>
    EAppId_ClassPage = 3, 
}


}
