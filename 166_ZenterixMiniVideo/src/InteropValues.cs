namespace Zenterix.MiniVideo
{
    // The WM_NCHITTEST answers the tool window's resize borders return (winuser.h values).
    internal static class InteropValues
    {
        internal enum HitTest
        {
            HTLEFT = 10,
            HTRIGHT = 11,
            HTTOP = 12,
            HTTOPLEFT = 13,
            HTTOPRIGHT = 14,
            HTBOTTOM = 15,
            HTBOTTOMLEFT = 16,
            HTBOTTOMRIGHT = 17
        }
    }
}
