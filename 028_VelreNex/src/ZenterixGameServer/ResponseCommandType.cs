namespace VelreNex.ZenterixGameServer
{
    /// <summary>
    /// 返回结果类型
    /// </summary>
    public enum ResponseCommandType
    {
        /// <summary>
        /// Values are part of the reply format; keep the numbers stable.
        /// </summary>
        None = 0,//无类型

        Response = 1,//response类型
        EventCallBack = 2,//消息类型
        Error = 3,//错误类型
    }
}
