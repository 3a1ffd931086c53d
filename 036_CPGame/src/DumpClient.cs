/*
 * Hooks crash reporting into the WPF application. Init starts the native dump library and
 * subscribes to the dispatcher's unhandled-exception event; that handler writes the exception as
 * JSON into a temp folder, then launches a separate dump server process.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.IO;

namespace CP.Game
{
    class DumpClient
    {
        const string dump_client_name = "DumpClient.dll";
        [DllImport(dump_client_name, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 DumpClient_Init(string path = null);

        [DllImport(dump_client_name, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 DumpClient_UnInit();

        /// <summary>
        /// Application.Current must already exist, so this is called from the application's
        /// constructor; each call adds one more handler subscription.
        /// </summary>
        public static void Init()
        {
            DumpClient_Init(path: null);
            System.Windows.Application.Current.DispatcherUnhandledException += OnDispatcherUnhandledException;
        }

        public static void UnInit()
        {
            DumpClient_UnInit();
        }

        static void OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            System.Diagnostics.Debugger.Log(3, null, "OnDispatcherUnhandledException");
            // Left unhandled, so the exception still propagates after the report is written.
            e.Handled = false;

            // The timestamp goes down to the second, so two crashes within one second write to the
            // same file.
            string time = DateTime.Now.ToString("yyyyMMddHHmmss");
            string dump_path = Environment.GetEnvironmentVariable("Temp") + "\\zenterix_dump";
            Directory.CreateDirectory(dump_path);
            string dump_name = dump_path + "\\" + time + ".json";

            DumpJson dump_json = new DumpJson();
            dump_json.StackTrace = e.Exception.StackTrace;
            dump_json.Source = e.Exception.Source;
            dump_json.Message = e.Exception.Message;

            var json = System.Text.Json.JsonSerializer.Serialize(dump_json);

            using (StreamWriter writer = new StreamWriter(dump_name))
            {
                writer.Write(json);
            }

            string param = "ZenterixDumpServer_Json_" + time + ".json";
            System.Diagnostics.Process.Start("DumpServer.exe", param);
        }
    }
}
