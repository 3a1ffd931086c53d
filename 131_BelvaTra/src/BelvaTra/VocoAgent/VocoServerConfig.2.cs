namespace BelvaTra.VocoAgent
{
    /// <summary>
    /// JSON shape of the Voco config from the server. Property names are case-sensitive under
    /// System.Text.Json defaults, so they must match the keys exactly.
    /// </summary>
    public class VocoServerConfig
    {
        public int Enable { get; set; }
        public string version { get; set; }
        public string url { get; set; }
        public string md5 { get; set; }
        public string EntryRoomName { get; set; }
        public int EntryShowOpt { get; set; }
        public string EntryShowVersion { get; set; }

        /// <summary>
        /// The name must keep this spelling, because it has to match the JSON key.
        /// </summary>
        public int LiveRoomEntrySwtich { get; set; }

        public string AudienceTabName { get; set; }
        public string AnchorTabName { get; set; }
        public string LiveRoomTabName { get; set; }
    }
}
