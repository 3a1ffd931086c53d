namespace VelreNex.Welrito
{
    /// <summary>
    /// 与ues模块中的HiseeMsgType对应
    /// </summary>
    public enum WelritoMsgType
    {
        /// <summary>
        /// 初始值
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 事件
        /// </summary>
        WelritoEvent = 1,

        /// <summary>
        /// 带参事件
        /// </summary>
        WelritoEventWithParam = 2,
    }
}
