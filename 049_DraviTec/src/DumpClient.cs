/*
 * Wraps a native crash-dump library. On an unhandled UI-thread exception it writes the exception's
 * stack trace, source and message as JSON to a timestamped file under the temp folder, then
 * launches DumpServer.exe with a file-name argument. Init needs Application.Current to exist,
 * since it subscribes to that application's dispatcher event.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Windows;
using Process = System.Diagnostics.Process;

namespace DraviTec
{
    /// <summary>
    /// Shape of the JSON written for each exception; the property names become the JSON keys.
    /// </summary>
    class DumpJson
    {
        public string StackTrace { get; set; }
        public string Source { get; set; }
        public string Message { get; set; }
    }
    class DumpClient
    {
        private const string dump_client_name = "DumpClient.dll";
        [DllImport(dump_client_name)]
        extern private static int DumpClient_Init(string path = null);
        [DllImport(dump_client_name)]
        extern private static int DumpClient_UnInit();

        public static void Init()
        {
            DumpClient_Init();
            Application.Current.DispatcherUnhandledException += OnDispatcherUnhandledException;
        }
        public static void UnInit()
        {
            DumpClient_UnInit();
        }
        static private void OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            System.Diagnostics.Debugger.Log(3, null, "OnDispatcherUnhandledException");
            // Handled stays false here, so this handler writes its report without suppressing the
            // exception.
            e.Handled = false;

            // The yyyyMMddHHmmss format gives a 14-digit name with one-second resolution, so two
            // exceptions within the same second write to the same file.
            string fileDir = DateTime.Now.ToString("yyyyMMddHHmmss");
            string env_tmpPath = Environment.GetEnvironmentVariable("Temp");
            string realPath = env_tmpPath + "\\zenterix_dump";
            Directory.CreateDirectory(realPath);
            string fileName = realPath + @"\"
                + fileDir + ".json";
            string jsonString = JsonSerializer.Serialize(new DumpJson
            {
                StackTrace = e.Exception.StackTrace,
                Source = e.Exception.Source,
                Message = e.Exception.Message
            });
            using (var sw = new StreamWriter(fileName))
            {
                sw.Write(jsonString);
            }

            string msgFileName = "ZenterixDumpServer_Json_" + fileDir + ".json";
            Process.Start("DumpServer.exe", msgFileName);
        }
    }
}
