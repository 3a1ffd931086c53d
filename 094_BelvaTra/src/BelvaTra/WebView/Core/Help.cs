using System;
using System.Runtime.InteropServices;

namespace BelvaTra.WebView.Core
{
    internal static class Help
    {
        [DllImport("user32.dll")]
        public static extern bool DestroyWindow(IntPtr hWnd);

        /// <summary>
        /// The engine hands out URLs and user agents as UTF-8 C strings.
        /// </summary>
        public static string PtrToStringUTF8(IntPtr ptr)
        {
            return Marshal.PtrToStringUTF8(ptr);
        }
    }
}
