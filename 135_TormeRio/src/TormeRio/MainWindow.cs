/*
 * Lets another process send download requests to this window. Once the native handle exists, the
 * handle is written as a 32-bit integer into a named shared-memory mapping, and a hook is added to
 * the window procedure. WM_COPYDATA messages whose wParam is 1 or 2 are decoded as ASCII text and
 * passed, with that type, to DownLoadHelper.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows;
using System.Diagnostics;
using System.Windows.Interop;

namespace TormeRio
{
    public partial class MainWindow : Window
    {
        // WM_COPYDATA传递的数据类型.
        private enum CpoyDataType
        {
            /// <summary>
            /// These values are compared directly against wParam in WndProc; a message with 0 is
            /// ignored.
            /// </summary>
            WM_DEFAULT = 0,       // 基本网页消息类型.
            WM_DownloadZip = 1,    // 下载资源文件
            WM_DownloadPlayer = 2  // 下载播放器
        }

        // 发送数据类型
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// The field order must match the native struct that lParam points to: a caller value,
            /// the payload byte count, then a pointer to the payload.
            /// </summary>
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        const int INVALID_HANDLE_VALUE = -1;
        const int FILE_MAP_WRITE = 0x0002;
        const int PAGE_READWRITE = 0x0004;
        /// <summary>
        /// The mapping is created at twice this size, 2048 bytes, though only the first four bytes
        /// are written.
        /// </summary>
        const int iMemoryFileSize = 1024;
        /// <summary>
        /// Any process that opens a mapping by this name sees the window handle written at its
        /// start.
        /// </summary>
        const string sMemoryFileName = "tormerio_{DC88BE8E-89DC-4D23-B0F2-12F46BAE9F27}";

        /// <summary>
        /// Stays open after the view is unmapped, which keeps the shared data alive; it is closed
        /// only when mapping the view fails.
        /// </summary>
        IntPtr hFileMapping = IntPtr.Zero;
        HwndSource hWndMain;
        /// <summary>
        /// Set on the first message the hook receives, so the filter change runs once.
        /// </summary>
        private bool bRegister = false;
        [DllImport("Kernel32.dll")]
        private static extern IntPtr CreateFileMapping(
                       IntPtr hFile,
                       uint lpAttributes,
                       uint flProtect,
                       uint dwMaximumSizeHigh,
                       uint dwMaximumSizeLow,
                       string lpName
               );

        // Returns a byte pointer to the memory file.
        [DllImport("Kernel32.dll")]
        private static extern IntPtr MapViewOfFile(
                IntPtr hFileMappingObject,
                uint dwDesiredAccess,
                uint dwFileOffsetHight,
                uint dwFileOffsetLow,
                uint dwNumberOfBytesToMap
        );
        [DllImport("Kernel32.dll")]
        private static extern bool UnmapViewOfFile(IntPtr hFileMappingObject);

        [DllImport("kernel32.dll ")]
        public static extern bool CloseHandle(System.IntPtr hProcess);

        // 发送结构
        public struct HandleMemoryWrite
        {
            /// <summary>
            /// A four-byte integer, so StructureToPtr writes exactly four bytes at offset 0 of the
            /// view.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public Int32 nhandle;
        };
        private uint uWM_COPYDATA = 0x004A;

        [DllImport("User32.dll")]
        public static extern bool ChangeWindowMessageFilter(uint message, int dwFlag);

        public MainWindow()
        {
            InitializeComponent();
            // The native window handle does not exist until SourceInitialized, so the hook and the
            // shared-memory write wait for this event.
            this.SourceInitialized += (s, e) =>
                {
                    try
                    {
                        hWndMain = PresentationSource.FromVisual(s as System.Windows.Media.Visual) as HwndSource;
                        hWndMain.AddHook(WndProc);
                        //创建应用进程handle数据内存
                        if (hFileMapping != null && hFileMapping != IntPtr.Zero)
                            return;
                        // A file handle of -1 makes CreateFileMapping back the named object with
                        // the paging file instead of a disk file.
                        IntPtr hFile = new IntPtr(INVALID_HANDLE_VALUE);
                        hFileMapping = CreateFileMapping(
                                            hFile,
                                            0,
                                            PAGE_READWRITE,
                                            0,
                                            2 * iMemoryFileSize,
                                            sMemoryFileName);
                        if (hFileMapping == IntPtr.Zero)
                        {
                            return;
                        }
                        // A size of 0 maps the whole 2048-byte object for writing.
                        IntPtr pBuffer = MapViewOfFile(
                                        hFileMapping,
                                        FILE_MAP_WRITE,
                                        0,
                                        0,
                                        0);
                        if (pBuffer == IntPtr.Zero)
                        {
                            CloseHandle(hFileMapping);
                            hFileMapping = IntPtr.Zero;
                            return;
                        }
                        HandleMemoryWrite tempMemoryHandel = new HandleMemoryWrite();

                        tempMemoryHandel.nhandle = hWndMain.Handle.ToInt32();

                        Marshal.StructureToPtr(tempMemoryHandel, pBuffer, false);

                        // Only the view is released; the data survives because hFileMapping is
                        // still open.
                        UnmapViewOfFile(pBuffer);

                        // Index -20 reads the extended window style; bit 0x80 is ORed in and
                        // written back with SetWindowLong.
                        long style = (uint)GetWindowLong(hWndMain.Handle, -20).ToInt32();
                        style |= 0x00000080;
                        SetWindowLong(hWndMain.Handle, -20, (IntPtr)style);
                        Trace.WriteLine(string.Format("[lzb] start service, handle:{0}", hWndMain.Handle.ToString()));
                    }
                    catch (Exception) { }
                };
        }

        /// <summary>
        /// Called for every window message; it returns IntPtr.Zero and never sets handled, so WPF
        /// goes on processing each message.
        /// </summary>
        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                // The first message of any kind only runs this registration (flag 1 adds
                // WM_COPYDATA to the filter). Only later messages reach the copy-data branch.
                if (!bRegister)
                {
                    ChangeWindowMessageFilter(uWM_COPYDATA, 1);
                    bRegister = true;
                }
                else if (msg == this.uWM_COPYDATA)
                {
                    // wParam carries the request type; for example, wParam 2 passes iType 2 on to
                    // DoDownloadResource.
                    int welcome = (int)(wParam);//欢迎消息标记
                  
                    if (welcome == (int)CpoyDataType.WM_DownloadZip
                        || welcome == (int)CpoyDataType.WM_DownloadPlayer)
                    {
                        DoDownloadResource(lParam, welcome);
                    }
                }
            }
            catch
            {
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Copies the payload out of the sender's buffer during the message call, because lpData is
        /// valid only while WM_COPYDATA is being handled.
        /// </summary>
        private void DoDownloadResource(IntPtr lParam, int iType)
        {
            try
            {
                if (lParam != IntPtr.Zero)
                {
                    COPYDATASTRUCT cpd = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));

                    Trace.WriteLine(string.Format("[lzb] receive, msg!"));

                    // A zero or negative byte count stops here, before any allocation.
                    if (cpd.cbData <= 0)
                        return;

                    byte[] arr = new byte[cpd.cbData];
                    Marshal.Copy(cpd.lpData, arr, 0, (Int32)cpd.cbData);
                    // Bytes above 127 decode as '?', and a terminating zero byte, if sent, stays
                    // in the string; for example, cbData 6 with "a.zip" plus a zero gives six
                    // characters.
                    string recvMsg = System.Text.Encoding.ASCII.GetString(arr);

                    if (recvMsg.Length <= 0)
                        return;

                    // Exceptions thrown by DownLoadHelper are swallowed by the catch below.
                    DownLoadHelper.Instance().DoDownloadResource(recvMsg, iType);
                }
            }
            catch
            {
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);
    }
}
