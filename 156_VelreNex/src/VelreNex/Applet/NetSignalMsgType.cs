/*
 * Signal message kinds numbered 0 through 4, Unknown as default.
 */
namespace VelreNex.Applet
{
    public enum NetSignalMsgType
    {
        Unknown = 0,
        RegisterSignal,
        UnRegisterSignal,
        WSGlobalRegister,
        OnSignalled
    }
}
