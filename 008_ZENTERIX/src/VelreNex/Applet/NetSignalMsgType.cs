namespace VelreNex.Applet
{
    /// <summary>
    /// 网络信令消息事件类型定义.
    /// </summary>
    public enum NetSignalMsgType
    {
        /// <summary>
        /// Values 1 to 4 are H5-to-native requests and 5 is the native push, so new requests must
        /// not take 5.
        /// </summary>
        Unknown = 0,
        /// start H5 主动调 Native 侧接口，并期望Native应答
        RegisterSignal = 1,
        UnRegisterSignal = 2,
        WSGlobalRegister = 3,
        WSGlobalGroupsRegister = 4,
        /// end H5 主动调 Native 侧接口，并期望Native应答

        /// start Native 侧主动向 H5 推送事件
        OnSignalled = 5,
        /// end Native 侧主动向 H5 推送事件
    }
}
