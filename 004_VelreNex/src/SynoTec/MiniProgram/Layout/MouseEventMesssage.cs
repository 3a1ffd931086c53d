namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// The Win32 mouse messages that webviewcefsharposr's SendMouseEvent turns into CefSharp mouse events.
    /// </summary>
    public enum MouseEventMesssage : uint
    {
        WM_MOUSEMOVE = 0x0200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_RBUTTONDOWN = 0x0204,
        WM_RBUTTONUP = 0x0205,
    }
}
