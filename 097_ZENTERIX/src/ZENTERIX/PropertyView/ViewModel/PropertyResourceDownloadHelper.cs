/*
 * Hands a zip download request to another window by writing the request to a file and sending that
 * file's name with WM_COPYDATA. DoSendMessageToService serializes the request with a Jce output
 * stream and Base64-encodes it. It then writes the result under a folder in the user's temp path,
 * in a file named by the current second and the process id, and sends that name to the given
 * window handle. A static lock keeps these steps from overlapping across threads. StartServeice
 * launches an executable found beside the entry assembly, and Instance returns one shared helper
 * created on first call.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows;
using BelvaTra.Log;
using BelvaTra.Dispatcher;
using System.Security.Cryptography.X509Certificates;
using Zenterix.WatchFrame.PropertyView.LocalProtocol;
using System.Runtime.InteropServices;
using System.IO;

namespace Zenterix.PropertyView.ViewModel
{
    public class PropertyResourceDownloadHelper
    {
        /// <summary>
        /// The chosen value is sent as the wParam of the copy-data message; WM_DownloadZip is 1 and
        /// the default is 0.
        /// </summary>
        private enum CpoyDataType
        {
            WM_DEFAULT = 0,
            WM_DownloadZip = 1
        }
        //共享内存名称
        const string sMemoryFileName = "tormerio_{DC88BE8E-89DC-4D23-B0F2-12F46BAE9F28}";

        const int FILE_MAP_READ = 0x0004;

        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT layout field for field (pointer, length, pointer).
        /// Marshal.StructureToPtr relies on that order when it copies the struct into unmanaged
        /// memory.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        public static PropertyResourceDownloadHelper _instance = null;

        #region API
        //在系统中建立或打开一个命名的或未命名的文件映射对象
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr OpenFileMapping(int dwDesiredAccess, [MarshalAs(UnmanagedType.Bool)] bool bInheritHandle, string lpName);

        // 将一个文件映射对象映射到当前应用程序的地址空间
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr MapViewOfFile(IntPtr hFileMapping, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);

        //从当前应用程序的地址空间撤消一个文件的数据视图
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool UnmapViewOfFile(IntPtr pvBaseAddress);

        // 关闭打开的对象句柄
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool CloseHandle(IntPtr handle);

        [DllImport("user32.dll")]
        public static extern int SendMessage
            (
                IntPtr hwnd,
                int wMsg,
                int wParam,
                IntPtr cpData
            );

        #endregion
        #region sendMessage zipdownload
        /// <summary>
        /// Process id as text, filled in on the first send inside the lock. It is appended to every
        /// file name, so two processes sending in the same second get different names.
        /// </summary>
        public static string sProcessId;
        /// <summary>
        /// 0x4A is the Win32 WM_COPYDATA message number.
        /// </summary>
        int iWM_COPYDATA = 0x4A;

        /// <summary>
        /// Creates the helper on the first call; every later call returns that same object.
        /// </summary>
        public static PropertyResourceDownloadHelper Instance()
        {
            if (_instance == null)
            {
                _instance = new PropertyResourceDownloadHelper();
            }
            return _instance;
        }

        private static readonly object sSendLock = new object();

        private void DoSendMessageToService(Zenterix.WatchFrame.PropertyView.LocalProtocol.ZipPackageDownloadInfo downloadInfo, IntPtr hWnd)
        {
            // Monitor.Enter with the ref flag lets the finally block release the lock only when it
            // was really taken, even if an exception is raised.
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(sSendLock, ref lockTaken);
                if (sProcessId == null)
                {
                    sProcessId = Process.GetCurrentProcess().Id.ToString();
                }

                // The name is a 14-digit stamp from year down to second, then an underscore and
                // the process id; for process 1234 it has the form yyyyMMddHHmmss_1234.
                string sTimeStamp = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + sProcessId;

                // The subfolder is created on demand, so the FileStream below does not fail on a
                // missing directory.
                string directoryPath = Path.Combine(Path.GetTempPath(), "zenterix_pc\\Service");
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }
                string tempPath = Path.Combine(directoryPath, sTimeStamp);

                // While a file with this name still exists, the call waits for a new stamp, so a
                // second request within the same second is sent too.
                while (File.Exists(tempPath))
                {
                    System.Threading.Thread.Sleep(100);
                    sTimeStamp = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + sProcessId;
                    tempPath = Path.Combine(directoryPath, sTimeStamp);
                }

                // The request becomes Jce bytes and then Base64 text, which is pure ASCII, so
                // Encoding.ASCII below loses no data.
                Wup.Jce.JceOutputStream jceOutputStream = new Wup.Jce.JceOutputStream();
                downloadInfo.WriteTo(jceOutputStream);
                string sDownloadInfo = Convert.ToBase64String(jceOutputStream.toByteArray());

                // The file is fully written and closed before the message goes out, so its content
                // is complete by the time the receiver gets the name.
                FileStream fileStream = new FileStream(tempPath, FileMode.Create);
                byte[] byteArray = Encoding.ASCII.GetBytes(sDownloadInfo);
                fileStream.Write(byteArray, 0, byteArray.Count());
                fileStream.Close();

                // Only the file name travels in the message, not the request itself. cbData is its
                // byte length, and no terminating zero is added.
                byte[] SendMsg = Encoding.ASCII.GetBytes(sTimeStamp);

                COPYDATASTRUCT cd;
                cd = new COPYDATASTRUCT();
                cd.dwData = IntPtr.Zero;
                cd.cbData = SendMsg.Length;
                cd.lpData = Marshal.AllocHGlobal(SendMsg.Length);

                Marshal.Copy(SendMsg, 0, cd.lpData, SendMsg.Length);

                // The struct is copied to unmanaged memory because SendMessage receives its
                // address as lParam.
                IntPtr ptrCopyData = Marshal.AllocHGlobal(Marshal.SizeOf(cd));
                Marshal.StructureToPtr(cd, ptrCopyData, true);

                // SendMessage blocks until the target window has handled the message, which is why
                // both unmanaged blocks can be freed right after it returns.
                int retn = SendMessage(hWnd, iWM_COPYDATA, (int)CpoyDataType.WM_DownloadZip, ptrCopyData);

                Marshal.FreeHGlobal(cd.lpData);
                Marshal.FreeHGlobal(ptrCopyData);
            }
            catch { }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(sSendLock);
                }
            }
        }

        /// <summary>
        /// Starts TormeRio.exe from the directory of the entry assembly.
        /// </summary>
        private void StartServeice()
        {
            try
            {
                string path = System.Reflection.Assembly.GetEntryAssembly().Location;
                int index = path.LastIndexOf('\\');
                Process.Start(Path.Combine(path.Substring(0, index), "TormeRio.exe"));
            }
            catch { }
        }
    }
    #endregion
}
