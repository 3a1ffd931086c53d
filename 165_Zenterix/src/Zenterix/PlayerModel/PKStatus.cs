namespace Zenterix.PlayerModel
{
    /// <summary>
    /// The cross-room PK's status (MultiPKPanelInfo.iPKStatus). The value is the one the earlier
    /// jiaoyou room's WatchVM gives in its comment on the same field (0 preparing, 1 in PK, 2 ended).
    /// </summary>
    public enum PKStatus
    {
        STATUS_END = 2,
    }
}
