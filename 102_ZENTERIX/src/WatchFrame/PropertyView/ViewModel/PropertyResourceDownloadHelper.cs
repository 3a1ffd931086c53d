/*
 * Hands a ZipPackageDownloadInfo to a separate service process. It reads the service's window
 * handle from a named shared-memory mapping, writes the info as Base64 text to a time-stamped file
 * in a temp folder, and sends that file's name to the window with WM_COPYDATA. When no handle is
 * published, it starts TormeRio.exe beside the entry assembly and retries once from a thread-pool
 * thread two seconds later. A static lock serializes sends within this process. Every failure is
 * swallowed, so callers get no signal whether the request arrived.
 */
namespace Zenterix.WatchFrame.PropertyView.ViewModel
{
    using Zenterix.WatchFrame.PropertyView.LocalProtocol;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using Zenterix.Utility;
    using System.Windows;
    using System.Windows.Controls;
    using Zenterix.WatchFrame.PropertyView.LocalProtocol;

    public class PropertyResourceDownloadHelper
    {
        public static PropertyResourceDownloadHelper _instance;
        [DllImport("Kernel32.dll", CharSet=CharSet.Auto)]
        public static extern IntPtr OpenFileMapping(int dwDesiredAccess, [MarshalAs(UnmanagedType.Bool)] bool bInheritHandle, string lpName);
        [DllImport("Kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern IntPtr MapViewOfFile(IntPtr hFileMapping, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);
        [DllImport("Kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern bool UnmapViewOfFile(IntPtr pvBaseAddress);
        [DllImport("Kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern bool CloseHandle(IntPtr handle);
        [DllImport("user32.dll", EntryPoint="SendMessage")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, IntPtr cpData);
        private const string sMemoryFileName = "tormerio_{DC88BE8E-89DC-4D23-B0F2-12F46BAE9F27}";
        /// <summary>
        /// Read-only access value, passed both to OpenFileMapping and to MapViewOfFile.
        /// </summary>
        private const int FILE_MAP_READ = 4;
        /// <summary>
        /// 0x4a is the Windows WM_COPYDATA message id.
        /// </summary>
        private int iWM_COPYDATA = 0x4a;
        /// <summary>
        /// Process id as text, filled on the first send under sSendLock and reused as the suffix of
        /// every file name.
        /// </summary>
        public static string sProcessId = null;
        private static readonly object sSendLock = new object();

        /// <summary>
        /// Returns without doing anything for a null info or a null or empty download list. The
        /// first attempt runs on the caller's thread, while the retry path returns at once and
        /// leaves the send to the queued work item.
        /// </summary>
        public void DownloadResource(ZipPackageDownloadInfo downloadInfo)
        {
            if (((downloadInfo != null) && (downloadInfo.vDownloadList != null)) && (downloadInfo.vDownloadList.Count > 0))
            {
                try
                {
                    IntPtr serviceWindowHandle = this.GetServiceWindowHandle();
                    if (serviceWindowHandle != IntPtr.Zero)
                    {
                        this.DoSendMessageToService(downloadInfo, serviceWindowHandle);
                    }
                    else
                    {
                        // Process.Start does not wait for the service to create its window, hence
                        // the delayed retry; if the handle is still zero after that single wait,
                        // the request is dropped.
                        this.StartServeice();
                        ThreadPool.QueueUserWorkItem(delegate (object state) {
                            try
                            {
                                // 0x7d0 is 2000 ms.
                                Thread.Sleep(0x7d0);
                                IntPtr retryHandle = this.GetServiceWindowHandle();
                                if (retryHandle != IntPtr.Zero)
                                {
                                    this.DoSendMessageToService(downloadInfo, retryHandle);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }, null);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns IntPtr.Zero when the mapping is missing, cannot be mapped, or reading it throws;
        /// otherwise it returns the handle value stored at the start of the mapping.
        /// </summary>
        private IntPtr GetServiceWindowHandle()
        {
            IntPtr hwnd = IntPtr.Zero;
            IntPtr file = IntPtr.Zero;
            try
            {
                // The name must match the mapping the service creates.
                // A zero handle means the service has not published one.
                file = OpenFileMapping(FILE_MAP_READ, false, sMemoryFileName);
                if (file == IntPtr.Zero)
                {
                    return hwnd;
                }
                // A byte count of 0 maps the whole section, starting at offset 0.
                IntPtr view = MapViewOfFile(file, FILE_MAP_READ, 0, 0, 0);
                if (view == IntPtr.Zero)
                {
                    return hwnd;
                }
                // Only the first four bytes are read, as a 32-bit value widened to IntPtr, so the
                // stored handle has to fit in 32 bits.
                hwnd = (IntPtr)Marshal.ReadInt32(view);
                UnmapViewOfFile(view);
            }
            catch (Exception)
            {
                return hwnd;
            }
            finally
            {
                // The early returns above sit inside the try, so the mapping handle is closed on
                // every exit path, including those.
                if (file != IntPtr.Zero)
                {
                    CloseHandle(file);
                }
            }
            return hwnd;
        }

        /// <summary>
        /// Puts the payload in a file and sends only the file's short name in the message, so the
        /// message data stays small whatever the size of the download list.
        /// </summary>
        private void DoSendMessageToService(ZipPackageDownloadInfo downloadInfo, IntPtr hWnd)
        {
            bool lockTaken = false;
            try
            {
                // The lockTaken overload lets the finally release the lock only if it was
                // acquired; the lock is static, so every instance shares it.
                Monitor.Enter(sSendLock, ref lockTaken);
                if (sProcessId == null)
                {
                    sProcessId = Process.GetCurrentProcess().Id.ToString();
                }
                // File name is a 14-digit yyyyMMddHHmmss stamp, "_" and the process id. A second
                // send within the same second finds the file already there and waits for a new stamp.
                string path = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + sProcessId;
                string servicePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), @"zenterix_pc\Service");
                if (!Directory.Exists(servicePath))
                {
                    Directory.CreateDirectory(servicePath);
                }
                // Example with process id 4321: a second send in the same second as the first
                // finds stamp_4321 already present, polls every 100 ms and gets a free name once
                // the clock reaches the next second.
                while (System.IO.File.Exists(System.IO.Path.Combine(servicePath, path)))
                {
                    Thread.Sleep(100);
                    path = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + sProcessId;
                }
                servicePath = System.IO.Path.Combine(servicePath, path);
                // The loop above has just found the name free; this re-check only covers the file
                // being created in between.
                if (!System.IO.File.Exists(servicePath))
                {
                    // The info is serialized with the JCE writer, Base64-encoded and written as
                    // ASCII, so the file contains only Base64 characters.
                    Wup.Jce.JceOutputStream stream = new Wup.Jce.JceOutputStream();
                    downloadInfo.WriteTo(stream);
                    string s = Convert.ToBase64String(stream.toByteArray());
                    FileStream fileStream = new FileStream(servicePath, FileMode.Create);
                    byte[] bytes = Encoding.ASCII.GetBytes(s);
                    fileStream.Write(bytes, 0, bytes.Count<byte>());
                    fileStream.Close();
                    // The message payload is the bare ASCII file name with no terminating zero,
                    // and cbData carries its exact length.
                    byte[] buffer = Encoding.ASCII.GetBytes(path);
                    COPYDATASTRUCT cpData = new COPYDATASTRUCT {
                        dwData = IntPtr.Zero,
                        cbData = buffer.Length,
                        lpData = Marshal.AllocHGlobal(buffer.Length)
                    };
                    Marshal.Copy(buffer, 0, cpData.lpData, buffer.Length);
                    // WM_COPYDATA takes a pointer to COPYDATASTRUCT as its last argument, so the
                    // struct is marshalled into its own unmanaged block.
                    IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(cpData));
                    Marshal.StructureToPtr(cpData, ptr, true);
                    // SendMessage returns only after the service window has handled the message,
                    // so both unmanaged buffers can be freed right after.
                    SendMessage(hWnd, this.iWM_COPYDATA, (int)CpoyDataType.WM_DownloadZip, ptr);
                    Marshal.FreeHGlobal(cpData.lpData);
                    Marshal.FreeHGlobal(ptr);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(sSendLock);
                }
            }
        }

        /// <summary>
        /// Creates the object on the first call and returns that same object afterwards.
        /// </summary>
        public static PropertyResourceDownloadHelper Instance()
        {
            if (_instance == null)
            {
                _instance = new PropertyResourceDownloadHelper();
            }
            return _instance;
        }

        /// <summary>
        /// Cuts the entry assembly path at its last backslash to get its folder: C:\App\Main.exe
        /// gives C:\App and starts C:\App\TormeRio.exe. A path with no backslash makes Substring
        /// throw, and that is caught the same way as a failed Process.Start.
        /// </summary>
        private void StartServeice()
        {
            try
            {
                string location = Assembly.GetEntryAssembly().Location;
                int lastSlash = location.LastIndexOf(@"\");
                string exeDir = location.Substring(0, lastSlash);
                Process.Start(System.IO.Path.Combine(exeDir, "TormeRio.exe"));
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Field order and types follow the Win32 COPYDATASTRUCT, and the sequential layout C#
        /// gives structs by default keeps that order for StructureToPtr.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// Values go out as the WM_COPYDATA wParam: WM_DEFAULT is 0 and WM_DownloadZip is 1, and
        /// WM_DownloadZip is the only one sent in this class.
        /// </summary>
        private enum CpoyDataType
        {
            WM_DEFAULT,
            WM_DownloadZip
        }
    }
}
