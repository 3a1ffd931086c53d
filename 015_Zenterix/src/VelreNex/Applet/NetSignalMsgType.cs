/*
 * Signal message kinds: register, unregister, global registers and the signalled notice.
 */
namespace VelreNex.Applet
{
    public enum NetSignalMsgType
    {
        Unknown = 0,
        RegisterSignal = 1,
        UnRegisterSignal = 2,
        WSGlobalRegister = 3,
        WSGlobalGroupsRegister = 4,
        OnSignalled = 5,
    }
}
