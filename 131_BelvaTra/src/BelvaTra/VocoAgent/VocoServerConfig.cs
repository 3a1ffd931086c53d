/*
 * JSON shape of the server's VoCoConfigJson entry, which System.Text.Json fills by matching
 * property names. Missing strings such as url keep their empty defaults.
 */
namespace BelvaTra.VocoAgent
{
    public partial class VocoServerConfig
    {
        public string url { get; set; } = "";
        public string version { get; set; } = "";
        public string md5 { get; set; } = "";
        public int EntrySwitch { get; set; }

        public string AudienceTabName { get; set; }
        public string AnchorTabName { get; set; }
        public string LiveRoomTabName { get; set; }

        public int Enable { get; set; }
        public int LiveRoomEntrySwtich { get; set; }
    }
}
