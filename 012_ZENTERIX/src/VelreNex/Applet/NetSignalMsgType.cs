/**
* 全局网络信号消息
*/
namespace VelreNex.Applet {
    /// <summary>
    /// Only Unknown is set explicitly, so the later members count up from it and OnSignalled is 4.
    /// </summary>
    public enum NetSignalMsgType {
        Unknown = 0,
        RegisterSignal,
        UnRegisterSignal,
        WSGlobalRegister,

        OnSignalled,
    };
}
