using VelreNex.Applet;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    /// <summary>
    /// iMsgType of the messages sent to SynoTec.exe: web view commands take the numbers its
    /// WebControlMessageType reads, sync window updates those of RpcSyncWindowMsgType.
    /// </summary>
    public enum RPCType : int
    {
        RPCType_OpenUrl = WebControlMessageType.OpenUrl,
        RPCType_SendRefresh = WebControlMessageType.Refresh,
        RPCType_SendBack = WebControlMessageType.Back,
        RPCType_SendForward = WebControlMessageType.Forward,
        RPCType_ShowDevTools = WebControlMessageType.ShowDevTools,
        RPCType_SendRpcCallH5 = WebControlMessageType.CallH5Sdk,
        RPCType_SendKeyDownEvent = WebControlMessageType.KeyDownEvent,
        RPCType_SendKeyUpEvent = WebControlMessageType.KeyUpEvent,
        RPCType_UpdateSyncWindow = RpcSyncWindowMsgType.UpdataSyncWindow,
    }
}
