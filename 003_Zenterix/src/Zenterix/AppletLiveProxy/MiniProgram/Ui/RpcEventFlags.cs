namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    /// <summary>
    /// Win32 key state flags (MK_*, KF_*) as the render side reads them from the forwarded events.
    /// </summary>
    public enum RpcEventFlags : uint
    {
        MK_LBUTTON = 0x0001,
        MK_RBUTTON = 0x0002,
        MK_MBUTTON = 0x0010,
        KF_REPEAT = 0x4000,
    }

    /// <summary>
    /// Win32 mouse messages carried in RpcMouseEventArgs.iMessage.
    /// </summary>
    public enum RpcMouseEventCode : uint
    {
        WM_MOUSEMOVE = 0x0200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_RBUTTONDOWN = 0x0204,
        WM_RBUTTONUP = 0x0205,
    }
}
