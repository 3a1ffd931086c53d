/*
 * Connects managed exception reporting to a native crash-dump client that is called through
 * P/Invoke. OpenDumpReport hooks the AppDomain and WPF dispatcher unhandled-exception events,
 * starts the native client and passes it the app id. CloseDumpReport undoes both steps. Both event
 * handlers lead into ReportDump, which pins null-terminated UTF-8 copies of the stack trace,
 * source and message and hands their addresses to the native reporter. Three static fields hold
 * the shared state: whether reporting is open, how many reports were sent, and the report cap.
 * Opening and closing read System.Windows.Application.Current, so they must run while a WPF
 * Application exists.
 */
using System;
using System.Linq;
using System.Text;

namespace DumpModule
{
    public static class DumpHelper
    {
        /// <summary>
        ///  #define EXPORT extern "C" __declspec(dllexport)
        ///  EXPORT int __stdcall get_version();
        /// </summary>
        /// <returns>Dump客户端版本</returns>
        [System.Runtime.InteropServices.DllImport("DumpClient.dll")]
        static extern int get_version();

        /// <summary>
        /// EXPORT void __stdcall open_dump_report();
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DumpClient.dll")]
        static extern void open_dump_report();

        /// <summary>
        /// EXPORT void __stdcall close_dump_report();
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DumpClient.dll")]
        static extern void close_dump_report();

        /// <summary>
        /// EXPORT void __stdcall set_app_id(const char *pAppId);
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DumpClient.dll")]
        static extern void set_app_id(string appId);


        /// <summary>
        /// EXPORT void __stdcall set_device_id(const char *pDeviceId);
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DumpClient.dll")]
        static extern void set_device_id(string deviceId);

        /// <summary>
        /// EXPORT void __stdcall report_csharp_exception(const char *pStackTrace,const char *pSource,const char *pMessage);
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DumpClient.dll")]
        static extern void report_csharp_exception(IntPtr stackTrace, IntPtr source, IntPtr message);

        /// <summary>
        /// 开始捕获异常
        /// </summary>
        /// <param name="dumpReportAppId">产品id</param>
        public static void OpenDumpReport(string dumpReportAppId= "YOUR-APP-ID")
        {
            if (_openDumpReport)
            {
                return;
            }
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            System.Windows.Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;

            try
            {
                open_dump_report();
                set_app_id(dumpReportAppId);
                // The flag is set only after both native calls return. If the DLL fails to load or
                // a call throws, it stays false and the exception is only written to the console.
                _openDumpReport = true;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// 设置DeviceId，用于记录dump
        /// </summary>
        public static void SetDeviceId(string deviceId)
        {
            try
            {
                set_device_id(deviceId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// 设置需要记录的C#异常数量(count>=1)(default=3)
        /// </summary>
        public static void SetMaxCSharpReportCount(int count)
        {
            // Values below 1 are raised to 1, so 0 or -5 both store a cap of 1.
            count = Math.Max(1, count);
            _maxCsharpReportCount = count;
        }

        /// <summary>
        /// 关闭Dump客户端
        /// </summary>
        public static void CloseDumpReport()
        {
            if (!_openDumpReport)
            {
                return;
            }
            // Unhooking happens before the native close, so no new reports reach the client while
            // it shuts down.
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
            System.Windows.Application.Current.DispatcherUnhandledException -= Current_DispatcherUnhandledException;
            try
            {
                close_dump_report();
                _openDumpReport = false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }


        /// <summary>
        /// 上报异常,一般不用
        /// </summary>
        public static void ReportDump(Exception exception)
        {
            // _reportCount starts at 1 and the check is strictly greater-than. With the default
            // cap of 3, reports go out at counts 1, 2 and 3, and calls stop once the count reaches
            // 4. That makes exactly cap reports in total.
            if (_reportCount>_maxCsharpReportCount)
            {
                return;
            }
            var pStackTrace = exception.StackTrace?? "";
            var pSource = exception.Source ?? "";
            var pMessage = exception.Message ?? "";
            // Pinning stops the garbage collector from moving the byte arrays while native code
            // reads them through raw addresses. The finally block frees all three handles even if
            // the native call throws.
            var stackTraceHandle=System.Runtime.InteropServices.GCHandle.Alloc(GetUtf8Bytes(pStackTrace), System.Runtime.InteropServices.GCHandleType.Pinned);
            var sourceHandle = System.Runtime.InteropServices.GCHandle.Alloc(GetUtf8Bytes(pSource), System.Runtime.InteropServices.GCHandleType.Pinned);
            var messageHandle = System.Runtime.InteropServices.GCHandle.Alloc(GetUtf8Bytes(pMessage), System.Runtime.InteropServices.GCHandleType.Pinned);
            try
            {
                report_csharp_exception(stackTraceHandle.AddrOfPinnedObject(), sourceHandle.AddrOfPinnedObject(), messageHandle.AddrOfPinnedObject());
                // The counter only advances after the native call succeeds, so a failed report
                // does not use up the cap.
                _reportCount++;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
            finally
            {
                stackTraceHandle.Free();
                sourceHandle.Free();
                messageHandle.Free();
            }
        }

        private static byte[] GetUtf8Bytes(string s)
        {
            // The terminator lets the native const char* side find the end of the string; "ab"
            // becomes three bytes.
            string str = s + "\0";
            return Encoding.UTF8.GetBytes(str);
        }


        private static void Current_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            ReportDump(e.Exception);
            // Marking the exception handled stops the dispatcher from propagating it, so the WPF
            // application keeps running after the report.
            e.Handled = true;
        }


        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;
            if (ex!=null)
            {
                ReportDump(ex);
            }
            else
            {
                // A thrown object that is not an Exception is wrapped using its ToString text. The
                // wrapper was never thrown, so its stack trace and source are null and are sent as
                // empty strings.
                ReportDump(new Exception(e.ExceptionObject.ToString()));
            }
        }

        private static bool _openDumpReport = false;
        /// <summary>
        /// This starts at 1 rather than 0, which the cap check in ReportDump relies on.
        /// </summary>
        private static int _reportCount = 1;
        private static int _maxCsharpReportCount = 3;
    }
}
