using VelreNex.Applet;

namespace Zenterix.AppletProxy.MiniProgram.Ui
{
    /// <summary>
    /// iMsgType of the control messages SynoTec.exe sends a mini program proxy, numbered as its
    /// RpcControlMessageType.
    /// </summary>
    public enum MsgType : int
    {
        kDestoryControl = RpcControlMessageType.DestoryControl,
        kSetLayout = RpcControlMessageType.SetLayout,
        kCursorChanged = RpcControlMessageType.CursorChanged,
    }
}
