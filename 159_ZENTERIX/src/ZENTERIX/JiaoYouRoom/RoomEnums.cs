namespace Zenterix.JiaoYouRoom
{
    // Names JiaoYouRoom's view models use unqualified and no part holds; the code gives no values but these.

    /// <summary>
    /// The meeting's room mode (the sync notice's iModeV2), in the order WatchVM maps them onto JIAOYOU_ROOM_TYPE.
    /// </summary>
    public enum EMeetingStatMode
    {
        MODE_ROOM_DEFAULT = 0,
        MODE_ORDER = 1,
        MODE_AUCTION = 2,
        MODE_ROOM = 3,
        MODE_RADIO = 4,
    }

    /// <summary>
    /// The media module's report uris (ModuleSDK2Client.lUri): 126's JiaoyouMedia URIMsg numbers the voice volume 4
    /// and the push stream 5; the channel joined and the pull started are numbered on.
    /// </summary>
    public enum TafUri
    {
        kModuleSDK2ClientMicVol = 4,
        kModuleSDK2ClientPubStreamStateChange = 5,
        kModuleSDK2ClientJoinVoiceChannelSuccess = 6,
        kModuleSDK2ClientOnPullStreamSuccess = 7,
    }

    /// <summary>
    /// A wup answer's result code: success is 0, as the code's other answers read it.
    /// </summary>
    public enum HYWUPRESULT
    {
        WUPRESULT_SUCC = 0,
    }

    /// <summary>
    /// The codecs HomePageVM hands the media module's init.
    /// </summary>
    public enum VIDEO_CODEC
    {
        VIDEO_CODEC_PLUTO = 0,
    }

    public enum AUDIO_CODEC
    {
        CODEC_JUNLANG = 0,
        CODEC_JUNLANG_ENCRYPTION = 1,
    }

    /// <summary>
    /// The window message the anchor's view sends with its new position (AnchorVM's updateWnd).
    /// </summary>
    public enum ViwerWndEvents
    {
        JIAOYOU_ANCHOR_UPDATE_POS = 0x03,
    }
}
