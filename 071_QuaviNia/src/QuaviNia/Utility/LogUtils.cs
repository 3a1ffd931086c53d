using System;
using System.IO;

namespace QuaviNia.Utility
{
    public enum FILELOG_LEVEL
    {
        eFileLog_Debug = 0
    }

    /// <summary>The log of this process: one QuaviNia.log in the folder the main client names.</summary>
    static class LogUtils
    {
        static FileLog m_log = null;

        public static void UsingLog(string sLogPath)
        {
            try
            {
                if (string.IsNullOrEmpty(sLogPath))
                {
                    return;
                }
                Directory.CreateDirectory(sLogPath);
                var log = new FileLog();
                log.Init("QuaviNia", sLogPath.TrimEnd('\\', '/'));
                m_log = log;
            }
            catch { }
        }

        public static void Log(string sTag, string sMsg, int iLevel)
        {
            Write("INFO", sTag, sMsg, iLevel);
        }

        public static void Error(string sTag, string sMsg, int iLevel)
        {
            Write("ERROR", sTag, sMsg, iLevel);
        }

        static void Write(string sKind, string sTag, string sMsg, int iLevel)
        {
            m_log?.LogAsync(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}({2}) {3}: {4}", DateTime.Now, sKind, iLevel, sTag, sMsg));
        }
    }
}
