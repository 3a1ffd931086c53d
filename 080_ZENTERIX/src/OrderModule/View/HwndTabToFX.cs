using System;

namespace Zenterix.OrderModule.View
{
    /// <summary>
    /// What an order window tells the main frame about itself: the handles it is owned by, in the
    /// slots the frame reads, and the handle of the window to keep active in its tab.
    /// </summary>
    public class HwndTabToFX
    {
        public long m_iOnwerHwndInfo_1;
        public long m_iOnwerHwndInfo_2;
        public long m_iOnwerHwndInfo_3;
        public long m_iOnwerHwndInfo_4;
        public long m_iOnwerHwndInfo_5;

        public IntPtr ActiveHwnd { get; private set; }

        /// <summary>
        /// Returns the text the caller logs: the handle kept, or why none was.
        /// </summary>
        public string SetTabActiveInHWnd(IntPtr hwnd)
        {
            if (hwnd == IntPtr.Zero)
            {
                return "hwnd is zero";
            }
            ActiveHwnd = hwnd;
            return "ok " + hwnd.ToInt64();
        }
    }
}
