/*
 * Chooses the data mode, HTTP or WebSocket; HTTP is 0, so it is the default.
 */
namespace ModuleInterface
{
    // 数据模式释义
    public enum ReqModeTag
    {
        ReqMode_Http = 0,           // Http模式
        ReqMode_WS = 1,             // WebSocket模式
    }
}
