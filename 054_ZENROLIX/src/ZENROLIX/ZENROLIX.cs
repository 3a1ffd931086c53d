/*
 * Declares a window-flash parameter struct and a uint flag enum, whose values can fill the
 * struct's dwFlags field.
 */
using System;

namespace ZENROLIX
{
    public struct FLASHWINFO
    {
        public uint cbSize;
        public IntPtr hwnd;
        public uint dwFlags;
        public uint uCount;
        public uint dwTimeout;
    }

    public enum falshType:uint
    {
        FLASHW_STOP = 0,
        FALSHW_CAPTION = 0x00000001,
        FLASHW_TRAY = 0x00000002,
        /// <summary>
        /// Combines the caption and tray bits, giving 0x3.
        /// </summary>
        FLASHW_ALL = (FALSHW_CAPTION | FLASHW_TRAY),
        FLASHW_PARAM1 = 0x00000004,
        FLASHW_PARAM2 = 0x0000000C,
        FLASHW_TIMER = 0x00000006,
        FLASHW_TIMERNOFG = 0x0000000E
    }


}
