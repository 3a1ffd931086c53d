/*
 * Signal push message kinds for applets: register, unregister, WSGlobalRegister and signalled.
 */
namespace VelreNex.Applet
{
    /// <summary>
    /// 小程序推送消息类型
    /// </summary>
    public enum NetSignalMsgType
    {
        Unknown = 0,
        RegisterSignal = 1,
        UnRegisterSignal = 2,
        WSGlobalRegister = 3, 
        OnSignalled = 4
    }
}
