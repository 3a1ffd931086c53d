/*
 * Holds the JSON key names and status strings found in aria2 JSON-RPC download replies: result and
 * gid, the six download states, and the byte-count and speed fields.
 */
namespace VelreNex.ZenterixGameServer
{
    public static class Aria2String
    {
        public const string Result = "result";
        public const string Status = "status";
        public const string Active = "active";
        public const string Waiting = "waiting";
        public const string Paused = "paused";
        public const string Error = "error";
        public const string Complete = "complete";
        public const string Removed = "removed";
        public const string Gid = "gid";
        /// <summary>
        /// These keys are case-sensitive and must match aria2's camelCase names exactly.
        /// </summary>
        public const string TotalLength = "totalLength";
        public const string CompletedLength = "completedLength";
        public const string DownloadSpeed = "downloadSpeed";
    }
}
