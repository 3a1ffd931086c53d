using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;

namespace Zenterix.Log
{
    public class LogPathMgr
    {
        /// <summary>
        /// The day folders "yyyy_MM_dd" that LogInfo writes, zips and clears sit under this folder.
        /// </summary>
        public static string logDir()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zenterix", "log");
        }
    }

    /// <summary>
    /// One log file per module and day: logDir/yyyy_MM_dd/module.log.
    /// </summary>
    public class Logger
    {
        private readonly string _module;

        public Logger(string module)
        {
            _module = module;
        }

        public void Info(string log)
        {
            DateTime now = DateTime.Now;
            string dir = Path.Combine(LogPathMgr.logDir(), now.ToString("yyyy_MM_dd"));
            Directory.CreateDirectory(dir);
            File.AppendAllText(Path.Combine(dir, _module + ".log"), String.Format("{0} {1}{2}", now.ToString("HH:mm:ss.fff"), log, Environment.NewLine));
        }
    }

    public class DebugView
    {
        public static void Debug(string msg)
        {
            Debugger.Log(3, null, "[ZenterixLog] " + msg + "\n");
        }
    }

    public class FileToolHelper
    {
        /// <summary>
        /// Packs a whole folder into zipFile; false when the folder is missing or packing fails.
        /// </summary>
        public static bool Compress(string zipFile, string dirPath)
        {
            try
            {
                if (!Directory.Exists(dirPath))
                {
                    return false;
                }
                ZipFile.CreateFromDirectory(dirPath, zipFile);
                return true;
            }
            catch (Exception ex)
            {
                DebugView.Debug("Compress error " + ex.Message);
                return false;
            }
        }
    }

    /// <summary>
    /// Sends log files to the feedback service: uploadLog first opens a feedback to get its fbId,
    /// uploadFile sends a file under an fbId the caller already has.
    /// </summary>
    public class uploadLogMgr
    {
        private static readonly HttpClient _client = new HttpClient();

        public static void uploadLog(string fileName, string fbDetails, string fbType, string uid, string pid, string tid, string sid)
        {
            try
            {
                string appVersion = Assembly.GetEntryAssembly()?.GetName().Version.ToString();
                string url = String.Format("http://feedback-log.example/addFeedBack?fbType={0}&fbDetails={1}&uid={2}&appVersion={3}&deviceType=9&anchorId={4}&ssid={5},{6}",
                    Uri.EscapeDataString(fbType ?? ""), Uri.EscapeDataString(fbDetails ?? ""), uid, appVersion, pid, tid, sid);
                string reply = _client.PostAsync(url, new StringContent("")).Result.Content.ReadAsStringAsync().Result;
                string fbId = GetArribute(reply, "fbId");
                if (fbId.Length > 0)
                {
                    uploadFile(fileName, fbId);
                }
            }
            catch (Exception ex)
            {
                DebugView.Debug("uploadLog error " + ex.Message);
            }
        }

        /// <summary>
        /// True only when the service answers with result 1; an empty or missing file is not sent.
        /// </summary>
        public static bool uploadFile(string fileName, string feedBackId)
        {
            try
            {
                FileInfo info = new FileInfo(fileName);
                if (!info.Exists || info.Length == 0 || String.IsNullOrEmpty(feedBackId))
                {
                    return false;
                }
                byte[] data = File.ReadAllBytes(fileName);
                string md5 = Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
                string url = String.Format("http://logupload.example/uploadLog?fbId={0}&beginPos=0&fileSize={1}&isReload=1&md5={2}&fileName={3}",
                    feedBackId, data.Length, md5, Uri.EscapeDataString(info.Name));
                MultipartFormDataContent content = new MultipartFormDataContent();
                content.Add(new ByteArrayContent(data), "file", info.Name);
                string reply = _client.PostAsync(url, content).Result.Content.ReadAsStringAsync().Result;
                return GetArribute(reply, "result") == "1";
            }
            catch (Exception ex)
            {
                DebugView.Debug("uploadFile error " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads one value from a flat JSON reply; "" when the key is missing.
        /// </summary>
        public static string GetArribute(string json, string key)
        {
            if (String.IsNullOrEmpty(json))
            {
                return "";
            }
            string tag = "\"" + key + "\":";
            int pos = json.IndexOf(tag, StringComparison.Ordinal);
            if (pos < 0)
            {
                return "";
            }
            string rest = json.Substring(pos + tag.Length).TrimStart();
            int end = rest.IndexOfAny(new[] { ',', '}' });
            return (end < 0 ? rest : rest.Substring(0, end)).Trim().Trim('"');
        }
    }
}
