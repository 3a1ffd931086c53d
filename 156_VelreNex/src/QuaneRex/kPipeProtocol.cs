namespace QuaneRex
{
    /// <summary>
    /// Declaration order fixes the values, from kPackTypeProcessToClient 0 to kPackTypeTafPush 4.
    /// </summary>
    public enum kPipeProtocol
    {
        kPackTypeProcessToClient = 0, // 虚拟流程给客户端
        kPackTypeProcessToServer, //客户端给虚拟进程的通知
        kPackTypeTafReq, // 虚拟进程给Taf的请求, 客户端给Taf的请求
        kPackTypeTafRsp, // Taf返回给客户端
        kPackTypeTafPush, // 服务端给客户端
    }
}
