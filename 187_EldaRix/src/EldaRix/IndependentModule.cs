using System;
using System.Runtime.InteropServices;
using Wup;
using Wup.Jce;

namespace BriraVia
{
    /// <summary>
    /// The events the module sends its parent window; the code gives no numbers, so they count from 0.
    /// </summary>
    public enum Envent_Id
    {
        DETACH_WATCH_PROCESS = 0,
        UNLOAD_MODULE = 1,
    }
}

namespace EldaRix
{
    /// <summary>
    /// The client runs as an independent module inside a parent process window; messages to it go
    /// as WM_COPYDATA, the event id in dwData and the Jce struct as the data.
    /// </summary>
    public class IndependentModule
    {
        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        private static IndependentModule _impl;
        public static IndependentModule Instance()
        {
            return _impl ?? (_impl = new IndependentModule());
        }

        /// <summary>
        /// The parent window's handle, set by whoever starts the module in it.
        /// </summary>
        public IntPtr hParentWnd { get; set; }

        public void sendMsgToParentWnd(JceStruct msg, BriraVia.Envent_Id id)
        {
            if (hParentWnd == IntPtr.Zero)
                return;

            byte[] data = msg.RespToBytes();
            IntPtr buf = Marshal.AllocHGlobal(data.Length);
            try
            {
                Marshal.Copy(data, 0, buf, data.Length);
                COPYDATASTRUCT cds = new COPYDATASTRUCT { dwData = (IntPtr)(int)id, cbData = data.Length, lpData = buf };
                SendMessage(hParentWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            finally
            {
                Marshal.FreeHGlobal(buf);
            }
        }
    }
}
