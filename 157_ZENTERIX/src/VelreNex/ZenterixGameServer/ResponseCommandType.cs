/*
 * Numbers response command kinds 0 to 3, with None as the zero default.
 */
namespace VelreNex.ZenterixGameServer
{
    public enum ResponseCommandType : int
    {
        None = 0,
        Response = 1,
        EventCallBack = 2,
        Error = 3,
    }
}
