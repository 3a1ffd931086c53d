namespace VelreNex.ZenterixGameServer
{
    /// <summary>
    /// Tells apart a direct return value, a pushed event, and a server-side exception in a pipe
    /// reply.
    /// </summary>
    public enum ResponseCommandType
    {
        /// <summary>
        /// 空值
        /// </summary>
        None,
        /// <summary>
        /// 返回值
        /// </summary>
        Response,
        /// <summary>
        /// 事件回调
        /// </summary>
        EventCallBack,
        /// <summary>
        /// 发生异常
        /// </summary>
        Error
    }
}
