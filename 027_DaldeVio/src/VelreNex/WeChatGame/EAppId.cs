
namespace VelreNex.WeChatGame
{
    /// <summary>
    /// 原生容器AppId枚举
    /// </summary>
    public enum EAppId
    {
        /// <summary>
        /// 原生容器AppId-无
        /// </summary>
        EAppId_None = 0,
        /// <summary>
        /// 原生容器AppId-首页
        /// </summary>
        EAppId_HomePage = 2,
        /// <summary>
        ///  原生容器AppId-分类POST
        /// </summary>
        EAppId_ClassPage = 3
    }
}
