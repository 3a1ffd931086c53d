namespace Zenterix.MsgBus.JiaoyouMedia
{
    /// <summary>
    /// A media module's report to the room (posted on the dispatcher); objData is what lUri (URIMsg) says.
    /// </summary>
    public class ModuleSDK2Client
    {
        public ModuleType iType { get; set; }
        public long lUri { get; set; }
        public object objData { get; set; }
    }

    /// <summary>
    /// The lUri of ModuleSDK2Client, the numbers the JiaoYouRoom generation reads the same reports by.
    /// </summary>
    public static class URIMsg
    {
        public const long kVoiceUriSetting = 3;
        public const long kVoiceUriVolume = 4;
        public const long kVoicePushStreamUpdate = 5;
    }

    public class UserVoiceVolume
    {
        public ModuleType iType { get; set; }
        public long lUid { get; set; }
        public uint iVolume { get; set; }
    }

    public class PushStreamState
    {
        public ModuleType iType { get; set; }
        public long lUid { get; set; }
        public uint iState { get; set; }
        public string sStreamName { get; set; } = "";
    }
}
