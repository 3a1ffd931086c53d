/*
 * Tags the kind of message in a pipe header; values start at 1, so 0 names no kind.
 */
namespace ModuleInterface
{
    //定义管道消息头类别
    public enum PipeProtocolTag
    {
        PipeProtocol_TafReq = 1,
        PipeProtocol_TafRsp = 2,
        PipeProtocol_TafPush = 3,

        PipeProtocol_ProcessToCPlus = 4,
        PipeProtocol_ProcessToCSharp = 5,
    }
}
