/*
 * Adds entry room name, show option and show version settings to the partial server config class.
 */
namespace BelvaTra.VocoAgent
{
    public partial class VocoServerConfig
    {
        public string EntryRoomName { get; set; }
        public int EntryShowOpt { get; set; }
        public string EntryShowVersion { get; set; }
    }
}
