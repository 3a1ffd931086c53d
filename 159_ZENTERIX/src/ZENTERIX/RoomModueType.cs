namespace ZENTERIX
{
    /// <summary>
    /// The room modes (MeetingStat.iModeV2) whose seats take the companion style: the two party modes, 1 and 2,
    /// as WatchVM_MIC numbers them.
    /// </summary>
    public enum RoomModueType
    {
        ENToGoddessMode = 1,
        EntToGodessModeNew = 2
    }
}
