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
        // The Module generation's names (its WatchVM and WatchRoomLayout): none as 012's "no seat" (-1),
        // its boss seat as the boss seat above; the own-seat states numbered on.
        MFST_NOBODY = -1,
        MF_BOSS = MFST_BOSS,
        MF_ME_ACCOMPANY = 3,
        MF_EMPTY = 4,
        EN_APPLY_LIST_A = 5,
        kWatcher = 6,
        // The JiaoYouRoom generation's names: the seats above, and its guard, high-guard, noble and regular seats numbered on.
        MFSeat_None = MFST_NOBODY,
        MFSeat_NORNAL = MFST_NORMAL,
        MFSeat_NORMAL = MFST_NORMAL,
        MFSeat_BOSS = MFST_BOSS,
        MFSeat_RECEPTION = MFST_RECEPTION,
        MFSeat_GUARD = 7,
        MFSeat_HIGHGUARD = 8,
        MFSeat_NOBLE = 9,
        MFSeat_REGULAR = 10,
    }
}
