/*
 * Field names and status strings that match aria2 JSON-RPC results, grouped as top-level keys, the
 * six task status values and task-detail keys.
 */
namespace VelreNex.ZenterixGameServer
{
    public static class Aria2String
    {
        public const string Result = "result";
        public const string Status = "status";

        // Status
        // 激活中
        public const string Active = "active";
        // 等待中
        public const string Waiting = "waiting";
        // 已暂停
        public const string Paused = "paused";
        // 下载发生错误
        public const string Error = "error";
        // 下载完成
        public const string Complete = "complete";
        // 下载已移除
        public const string Removed = "removed";

        // task info detail
        public const string Gid = "gid";
        /// <summary>
        /// aria2 reports these lengths in bytes and the speed in bytes per second as decimal
        /// strings, so they need parsing before any arithmetic.
        /// </summary>
        public const string TotalLength = "totalLength";
        public const string CompletedLength = "completedLength";
        public const string DownloadSpeed = "downloadSpeed";
    }
}
