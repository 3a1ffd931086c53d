namespace VelreNex.WeChatGame
{
    /// <summary>
    /// 微游戏页，应用ID定义
    /// </summary>
    public enum EAppId
    {
        /// <summary>
        /// 缺省的应用ID
        /// </summary>
        EAppId_None = 0,

        /// <summary>
        /// 微游戏主页模块的ID
        /// </summary>
        EAppId_HomePage = 2,

        /// <summary>
        /// 微游戏课堂模块的ID
        /// </summary>
        EAppId_ClassPage = 3
    }

}
