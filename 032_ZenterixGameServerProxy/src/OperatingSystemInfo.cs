/*
 * Reports whether the operating system is 64-bit, and whether it is Windows 10 or later using
 * version numbers read through Utils.GetNtVersionNumbers.
 */
using System;
using BelvaTra.Management;

namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// 操作系统信息
    /// </summary>
    public static class OperatingSystemInfo
    {
        /// <summary>
        /// 这个方法将返回一个值，指示操作系统(而不是当前进程)是32位还是64位操作系统。 该值仅在64位进程中返回true。 
        /// </summary>
        /// <returns>如果32位进程中的非Win32s操作系统为False; Win32s操作系统上的32位进程为false; 和64位进程上的64位操作系统，无论是32位还是64位过程，如果OS为64位则为true。</returns>
        public static bool Is64BitOperatingSystem() => Environment.Is64BitOperatingSystem;

        /// <summary>
        /// 指示当前操作系统是否是Windows 10或更高的 。
        /// </summary>
        /// <returns>如果当前操作系统是Windows 10或更高，则为true，否则为false。</returns>
        public static bool IsWindows10OrGreater()
        {
            int majorVersion = 0,
                minorVersion = 0,
                buildNumber = 0;

            Utils.GetNtVersionNumbers(ref majorVersion, ref minorVersion, ref buildNumber);

            buildNumber = buildNumber & 0xffff;

            // True when major is above 10, or exactly 10 with a minor that isn't negative; e.g.
            // 10.0 gives true and 6.3 gives false.
            var isWorksWith = majorVersion > 10
                              || (majorVersion == 10 && !(minorVersion < 0));

            return isWorksWith;
        }

       
    }
}
