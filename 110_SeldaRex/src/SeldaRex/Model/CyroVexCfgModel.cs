/*
 * Holds a module's configuration as a list of download tasks, each with an id, a source URL, a
 * target name and folder, a progress flag and an expected MD5 string.
 */
using System.Collections.Generic;

namespace SeldaRex.Model
{
    /// <summary>
    /// CyroVex模块配置
    /// </summary>
    public class CyroVexCfgModel
    {
        /// <summary>
        /// Starts as an empty list, so it is non-null even when no tasks are set.
        /// </summary>
        public List<DownloadTaskModel> vDownloadTaskList { get; set; } = new List<DownloadTaskModel>();
    }

    public class DownloadTaskModel
    {
        public string sTaskId { get; set; }
        public string sDownloadUrl { get; set; }
        public string sSaveFileName { get; set; }
        public string sSaveDirectory { get; set; }
        public bool bNeedProgress { get; set; }
        public string sFileMd5 { get; set; }
    }
}
