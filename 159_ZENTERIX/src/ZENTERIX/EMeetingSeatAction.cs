namespace ZENTERIX
{
    /// <summary>
    /// Seat actions of the companion room's meeting request (iAction), as the Module generation's WatchVM sends them;
    /// no call gives their codes: numbered from 0 in the order the code names them.
    /// </summary>
    public enum EMeetingSeatAction
    {
        enumMeetingActionBeginMike = 0,
        enumMeetingActionEndMike,
        enumMeetingActionNormalApply,
        enumMeetingActionBossApply,
        enumMeetingActionAgreeApply,
        enumMeetingActionRefuseApply,
        enumMeetingActionAgreeSeatApply,
        enumMeetingActionMasterDown,
    }
}
