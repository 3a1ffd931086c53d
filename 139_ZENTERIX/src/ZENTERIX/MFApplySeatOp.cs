namespace ZENTERIX
{
    /// <summary>
    /// What the host does with a seat application (159's JiaoYouRoom apply list passes it with the applicant's level);
    /// the code gives only the pass, numbered from 1 as the other seat enums of the room.
    /// </summary>
    public enum MFApplySeatOp
    {
        MF_APPLYSEAT_PASS = 1,
    }
}
