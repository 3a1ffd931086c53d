namespace VelreNex.NORRORIA {
    /// <summary>
    /// Starts at 1000, above SecPackType's 0-4, so the two code sets never overlap.
    /// </summary>
    public enum PrimaryPackType {
        kSecPackTypeHYLocal = 1000,
        kSecPackTypeDownload = 1001,
        kSecPackTypeNet = 1002,
        kSecPackTypeApplet = 1003,
        kSecPackTypeELRILIA = 1004,
        kSecPackTypeMars = 1005,
        kSecPackTypeAppletRpcCtrlMsg = 1006,
        kSecPackTypeWelrito = 1007,
        kSecPackTypeNetSignal = 1008,
        kSecPackTypeAudioRoom = 1009,
        kSecPackTypePrivateMessage = 1010,
        MsgPrivateToParentReq = kSecPackTypePrivateMessage, // the room process's (130) name for it
        kSecPackTypeMultiViewWatch = 1011,
        ST_TEAMPLAY = 1020, // value guessed (team-play player, 149), past 028's last code 1019
        G2EMsg = ST_TEAMPLAY, // 149's VideoView3 name for the same pipe
    };

}
