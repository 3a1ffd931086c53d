using System;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Win32.SafeHandles;

namespace Zenterix.CloudGame.Utility
{
    /// <summary>
    /// Makes a WPF cursor of the remote game's cursor image.
    /// </summary>
    internal static class CursorHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        [DllImport("user32.dll")]
        private static extern bool GetIconInfo(IntPtr hIcon, ref IconInfo pIconInfo);

        [DllImport("user32.dll")]
        private static extern IntPtr CreateIconIndirect(ref IconInfo icon);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        private sealed class SafeIconHandle : SafeHandleZeroOrMinusOneIsInvalid
        {
            public SafeIconHandle(IntPtr handle) : base(true)
            {
                SetHandle(handle);
            }

            protected override bool ReleaseHandle()
            {
                return DestroyIcon(handle);
            }
        }

        /// <summary>The bitmap as a cursor whose hot spot is (xHotSpot, yHotSpot).</summary>
        internal static Cursor InternalCreateCursor(System.Drawing.Bitmap bmp, int xHotSpot, int yHotSpot)
        {
            IntPtr hIcon = bmp.GetHicon();
            var info = new IconInfo();
            GetIconInfo(hIcon, ref info);
            DestroyIcon(hIcon);
            info.fIcon = false;
            info.xHotspot = xHotSpot;
            info.yHotspot = yHotSpot;
            IntPtr hCursor = CreateIconIndirect(ref info);
            DeleteObject(info.hbmMask);
            DeleteObject(info.hbmColor);
            return CursorInteropHelper.Create(new SafeIconHandle(hCursor));
        }
    }
}
