using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TeltaTix
{
    internal static class Win32
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        public static ulong GetTickCount64()
        {
            return (ulong)Environment.TickCount64;
        }
    }
}
