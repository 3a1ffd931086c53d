namespace VelreNex.Applet
{
    /// <summary>
    /// All members after Unknown take implicit values from 1 to 4, so the order is part of the wire
    /// format.
    /// </summary>
    public enum NetSignalMsgType
    {
        Unknown = 0,

        /// <summary>
        /// 向网络层注册信号的单点
        /// </summary>
        RegisterSignal,

        UnRegisterSignal,

        /// <summary>
        /// 全局注册
        /// </summary>
        WSGlobalRegister,

        OnSignalled,
    }
}
