namespace ZENTERIX
{
    // Server enums the anchor page (138) names. Their values are not in the code; the members stand
    // in the order the page uses them.

    /// <summary>Uris of the pushes and requests the anchor page registers for.</summary>
    public enum EWebYYPacketType
    {
        EWebLiveAttendanceCountPushID,
        EWebSubscribeInfoNotifyPushID,
        EWebGetContributionPresenterReqID,
    }

    public enum EMeetingUserAction
    {
        EMUA_MUTE,
        EMUA_UNMUTE,
    }

    public enum ELiveDevType
    {
        LIVE_DEVICE_IDENTIFY_PC,
    }

    public enum EStartTvGameStatus
    {
        TV_GAME_START_STATUS_START_INTERFACE,
    }
}
