/*
 * Codes a reply's kind: response 1, event callback 2, error 3.
 */
namespace VelreNex.ZenterixGameServer
{
    public enum ResponseCommandType
    {
        None = 0,
        Response = 0x1,             //响应
        EventCallBack = 0x2,        //事件回调
        Error = 0x3,                //错误
    };
}
