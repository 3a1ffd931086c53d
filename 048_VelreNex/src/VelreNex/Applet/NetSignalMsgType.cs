/*
 * Message kinds for registering, unregistering and receiving network signals.
 */
namespace VelreNex.Applet;

public enum NetSignalMsgType
{
    Unknown = 0,
    RegisterSignal,
    UnRegisterSignal,
    WSGlobalRegister,
    OnSignalled
}
