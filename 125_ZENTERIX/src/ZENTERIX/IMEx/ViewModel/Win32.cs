/*
 * Imports the Windows API that reads an integer from an INI file section.
 */
using System.Runtime.InteropServices;

namespace Zenterix.IMEx.ViewModel
{
    class Win32
    {
        [DllImport("Kernel32.dll")]
        public static extern uint GetPrivateProfileInt(string section, string key, int def, string filePath);
    }
}
