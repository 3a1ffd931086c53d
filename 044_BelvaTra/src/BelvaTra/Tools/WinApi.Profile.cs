using System.Runtime.InteropServices;

namespace BelvaTra.Tools
{
    public static partial class WinApi
    {
        // The form 065's VideoViewVM calls: the value comes back as raw bytes, which it decodes itself.
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        public static extern int GetPrivateProfileString(string section, string key, string def, byte[] retVal, int size, string filePath);
    }
}
