namespace PriviZa.Config
{
/// <summary>
/// BlackWhiteListDimension
/// </summary>
public enum BlackWhiteListDimension :int 
{
    /// <summary>
    /// BlackWhiteListDimension_GAME = 1
    /// </summary>
    BlackWhiteListDimension_GAME = 1, 
    /// <summary>
    /// BlackWhiteListDimension_ROOM = 2
    /// </summary>
    BlackWhiteListDimension_ROOM = 2, 
}


/// <summary>
/// BlackWhiteListType
/// </summary>
public enum BlackWhiteListType :int 
{
    /// <summary>
    /// None = 0
    /// </summary>
    None = 0, 
    /// <summary>
    /// Direct = 1
    /// 白名单，打开样式
    /// </summary>
    Direct = 1, 
    /// <summary>
    /// Exclude = 2
    /// 黑名单，直接跳过
    /// </summary>
    Exclude = 2, 
}


}
