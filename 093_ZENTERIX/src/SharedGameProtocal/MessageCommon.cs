/*
 * Message kinds for pushes and replies; both enums reserve 0 for None and 3 for Error.
 */
namespace SharedGameProtocal
{
    public enum PushMsgType
    {
        None = 0,
        AppState = 1,
        RunningAppState = 2,
        Error = 3,
    }

    public enum ResponseCommandType
    {
        None = 0,
        Response = 1,
        EventCallBack = 2,
        Error = 3,
    }
}
