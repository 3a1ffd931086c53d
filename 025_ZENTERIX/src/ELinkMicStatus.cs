namespace ZENTERIX
{
    public enum ELinkMicStatus
    {
        /// <summary>
        /// Lifecycle in order: ready 1, started 2, ended 3.
        /// </summary>
        LMReady = 1, //匹配直播准备中
        LMStarting = 2, //直播开始后
        LMEnd = 3, //直播结束
    }
}
