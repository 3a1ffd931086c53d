namespace VelreNex.WelriVo
{
    /// <summary>
    /// PullJiaoYouFrom and PullPartyFrom share the same values and numbering; keep them aligned
    /// when adding members.
    /// </summary>
    public enum PullJiaoYouFrom
    {
        FromNone = 0,
        FromSendgift = 1,
        FromOrderModule = 2,
        FromApplet = 3,
        FromChangeListen = 4,
    }

    public enum PullPartyFrom
    {
        FromNone = 0,
        FromSendgift = 1,
        FromOrderModule = 2,
        FromApplet = 3,
        FromChangeListen = 4,
    }

    /// <summary>
    /// This ShowType lives in another namespace from TeldaTix.ShowType; with both imported, refer to
    /// it by its full name.
    /// </summary>
    public enum ShowType
    {
        Unknow = 0,
        TreasuerBox = 1,
    }
}
