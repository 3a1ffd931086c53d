namespace ZENTERIX
{
    /// <summary>
    /// Seat kinds of the companion room (the seat's iSeatTypeV2); numbered as 012's MFSeatType numbers
    /// the same seats (normal 0, boss 1, reception 2, guard 3, high guard 4).
    /// </summary>
    public enum MFSeatType
    {
        MFST_NORMAL = 0,
        MFST_BOSS = 1,
        MFST_RECEPTION = 2,
        // The Module generation's names (its WatchVM and WatchRoomLayout): none as 012's "no seat" (-1),
        // its boss and accompany seats as the boss and reception seats above; the own-seat states numbered on past the guard seats.
        MFST_NOBODY = -1,
        MF_BOSS = MFST_BOSS,
        MF_ME_ACCOMPANY = MFST_RECEPTION,
        MF_EMPTY = 6,
        EN_APPLY_LIST_A = 7,
        kWatcher = 8,
        // The JiaoYouRoom generation's names: the seats above, its guard and high-guard seats as 012 numbers them,
        // its noble seat as the high guard (the notice's other parses fill HighGuardSeat there), its regular seat as the
        // normal one (where 012 tests MFSeat_NORNAL beside the reception seat, JiaoYouRoom tests it).
        MFSeat_None = MFST_NOBODY,
        MFSeat_NORNAL = MFST_NORMAL,
        MFSeat_NORMAL = MFST_NORMAL,
        MFSeat_BOSS = MFST_BOSS,
        MFSeat_RECEPTION = MFST_RECEPTION,
        MFSeat_GUARD = 3,
        MFSeat_HIGHGUARD = 4,
        MFSeat_NOBLE = MFSeat_HIGHGUARD,
        MFSeat_REGULAR = MFST_NORMAL,
    }
}
