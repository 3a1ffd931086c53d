/*
 * Numbers the kinds of network-signal messages as explicit ints, with Unknown as the zero default.
 */
namespace VelreNex.Applet
{
    public enum NetSignalMsgType : int
    {
        Unknown = 0,
        RegisterSignal = 1,
        UnRegisterSignal = 2,
        WSGlobalRegister = 3,
        OnSignalled = 4,
    }
}
