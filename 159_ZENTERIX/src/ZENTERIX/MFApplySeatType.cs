namespace ZENTERIX
{
    /// <summary>
    /// The seat an applicant asks for (JiaoYouRoom's WatchVM): numbered as 012's own internal MFApplySeatType
    /// (normal 0, boss 1, guard 2, high guard 3); none, the common list and the normal apply as the code reads them.
    /// </summary>
    public enum MFApplySeatType
    {
        MFApplySeat_None = -1,
        MFApplySeat_NORNAL = 0,
        MFApplySeat_BOSS = 1,
        MFApplySeat_GUARD = 2,
        MFApplySeat_HIGHGUARD = 3,
        MFApplySeat_Common = MFApplySeat_NORNAL,
        MFSEAT_APPLYNORMAL = MFApplySeat_NORNAL,
    }
}
