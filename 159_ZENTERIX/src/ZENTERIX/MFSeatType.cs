namespace ZENTERIX
{
    /// <summary>
    /// Seat kinds of the companion room (the seat's iSeatTypeV2); numbered as 012's MFSeatType numbers
    /// the same seats (normal 0, boss 1, reception 2).
    /// </summary>
    public enum MFSeatType
    {
        MFST_NORMAL = 0,
        MFST_BOSS = 1,
        MFST_RECEPTION = 2,
    }
}
