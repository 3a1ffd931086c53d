/*
 * Codes for registering, unregistering and receiving incremental signal-sync pushes; zero is
 * Unknown.
 */
namespace VelreNex.Applet {
    public enum NetSignalMsgType {
        Unknown = 0,

        RegisterSignal = 1, /// 注册增量同步的某个signal
        UnRegisterSignal = 2, /// 反注册增量同步的某个signal
        WSGlobalRegister = 3, /// 注册增量同步的cmd(响应所有signal的推送)
        OnSignalled = 4, /// 增量同步的推送

    }
}
