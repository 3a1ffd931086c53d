namespace VelreNex.WeChatGame
{
    /// <summary>
    /// This is a subset of DraroRia.EAppId and keeps the same numbers.
    /// </summary>
    public enum EAppId
    {
        EAppId_None = 0,
        EAppId_HomePage = 2,            // 直播主页
        EAppId_ClassPage = 3,           // 直播分类
    };
}
