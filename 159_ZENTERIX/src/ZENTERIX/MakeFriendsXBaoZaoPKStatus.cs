namespace ZENTERIX
{
    /// <summary>
    /// The make-friends PK's status as the server sends it. No file gives the values: 0 to 3, the
    /// server statuses the earlier HomePageVM maps onto the same four PK states.
    /// </summary>
    public enum MakeFriendsXBaoZaoPKStatus
    {
        E_MAKE_FRIENDS_PK_STATUS_PKING = 0,
        E_MAKE_FRIENDS_PK_STATUS_NORMAL_END = 1,
        E_MAKE_FRIENDS_PK_STATUS_FORCE_END = 2,
        E_MAKE_FRIENDS_PK_STATUS_SHOW_RESULT = 3,
    }
}
