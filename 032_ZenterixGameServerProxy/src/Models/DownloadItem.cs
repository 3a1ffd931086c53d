/*
 * One download's source URL and destination path. Both start null via default! until set.
 */
namespace Zenterix.GameServerProxy.Models
{
    /// <summary>
    /// 对应3.9.1单个下载子项，支持多文件同时下载
    /// </summary>
    public class DownloadItem
    {
        public string Url { get; set; } = default!;
        public string SavePath { get; set; } = default!;
    }
}
