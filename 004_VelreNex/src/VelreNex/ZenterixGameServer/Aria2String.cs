/*
 * Holds, as compile-time string constants, the JSON key names and status words of aria2's JSON-RPC
 * replies.
 */
namespace VelreNex.ZenterixGameServer
{
    public static class Aria2String
    {
        public const string Result = "result";
        public const string Status = "status";
        /// <summary>
        /// These status words are compared as exact, case-sensitive strings, so "complete" must not
        /// be written as "completed".
        /// </summary>
        public const string Active = "active";
        public const string Waiting = "waiting";
        public const string Paused = "paused";
        public const string Error = "error";
        public const string Complete = "complete";
        public const string Removed = "removed";

        public const string Gid = "gid";
        public const string TotalLength = "totalLength";
        public const string CompletedLength = "completedLength";
        public const string DownloadSpeed = "downloadSpeed";
    }
}
