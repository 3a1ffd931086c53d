using System.Collections.Generic;
using System.IO;

namespace SeldaRex.Utility
{
    /// <summary>
    /// One log file per module, "dir\module.log", that LogUtils writes its lines to (071 has the same
    /// helper as QuaviNia.Utility.FileLog, internal to that program).
    /// </summary>
    class FileLog
    {
        string m_sFile = "";

        public void Init(string filename, string dirPath)
        {
            try
            {
                m_sFile = dirPath + "\\" + filename + ".log";
            }
            catch { }
        }

        public async void LogAsync(string sLog)
        {
            try
            {
                await File.AppendAllLinesAsync(m_sFile, new List<string> { sLog });
            }
            catch { }
        }
    }
}
