/*
 * Imports Kernel32's GetPrivateProfileInt, which reads an integer from an INI file section, or def
 * when missing.
 */
using System.Runtime.InteropServices;

namespace ZENROLIX.ViewModel
{
    class Win32
    {
        //GetPrivateProfileInt
        [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
        public static extern uint GetPrivateProfileInt(string section, string key, int def, string filePath);
    }
}
