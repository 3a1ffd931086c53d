/*
 * Numbers net-signal registration and notification messages, with 0 reserved as Unknown.
 */
namespace VelreNex.Applet
{
    public enum NetSignalMsgType
    {
        Unknown = 0,

        //业务方向
        RegisterSignal = 1,
        UnRegisterSignal = 2,

        WSGlobalRegister = 3,
        OnSignalled = 4,
    }

}
