namespace ZENTERIX
{
    /// <summary>
    /// The kinds of meeting state GetMeetingStatByUidReq.vType asks for. No file gives the values:
    /// numbered from 0 in the order WatchVM lists them.
    /// </summary>
    public enum E_MEETING_STAT_TYPE
    {
        E_SEAT,
        E_SEAT_WIN,
        E_MIC,
        E_SEAT_SOCIALITY,
        E_VIDEO,
    }
}
