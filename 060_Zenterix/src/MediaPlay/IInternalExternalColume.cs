/*
 * Defines playback-state and decoder-mode enumerations plus Win32 imports for reading INI profile
 * values and millisecond tick counts.
 */
using System;
using System.Text;

namespace Zenterix.MediaPlay
{
    public enum State
    {
        /// <summary>
        /// Starting at -1 makes the following members count from 0, so Stop is 0, Pause is 1 and
        /// Play is 2.
        /// </summary>
        None = -1,
        Stop,
        Pause,
        Play,
        Close,
        Open,
        ManualPause,
        AirPlayPause
    }
    enum MediaPlayMode
    {
        Default,
        LAVFilters,
        FFmpeg
    }
    public static class Win32
    {
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern uint GetPrivateProfileInt(
            string section, string key, int def, string filePath);

        /// <summary>
        /// RetVal needs capacity for at least Size characters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern int GetPrivateProfileString(
            string Section,
            string Key,
            string Default,
            System.Text.StringBuilder RetVal,
            int Size,
            string FilePath);

        /// <summary>
        /// The 32-bit millisecond count wraps after about 49.7 days; GetTickCount64 does not.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern uint GetTickCount();

        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern UInt64 GetTickCount64();
    }
}
