using VelreNex.NORRORIA;

namespace VelreNex.Applet
{
    //enum值以及消息结构绝对不能改，升级协议以添加为主
    // 消息类型
    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,
        /// <summary>
        /// By the notes here, codes 1-3 go from js to C# and codes 4-5 go from C# to js.
        /// </summary>
        CreateSyncWindow = 1,//js to csharp
        DestorySyncWindow = 2,//js to csharp
        UpdataSyncWindow = 3,//js to csharp
        SetOwnSyncWindow = 4,//csharp to js
        RefreshSyncWindow = 5,//csharp to js
    }

}
