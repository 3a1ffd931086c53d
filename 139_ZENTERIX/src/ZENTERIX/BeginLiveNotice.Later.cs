namespace ZENTERIX
{
    // The stream and CDN line the Module generation's WatchVM keeps on the notice when the player
    // switches CDN line. Not on the wire: only that client sets them, and no file gives them a tag.
    public sealed partial class BeginLiveNotice
    {
        public string sStreamLive { get; set; } = "";

        public string sCdnType { get; set; } = "";
    }
}
