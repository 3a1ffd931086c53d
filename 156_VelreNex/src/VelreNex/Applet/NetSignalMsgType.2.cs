/*
 * Declares net signal message kinds, numbered 0 to 4 by position.
 */
namespace VelreNex.Applet
{
    public enum NetSignalMsgType
    {
        Unknown = 0,
        RegisterSignal,
        UnRegisterSignal,
        WSGlobalRegister,
        OnSignalled,
    }
}
