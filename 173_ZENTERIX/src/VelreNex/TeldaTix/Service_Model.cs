namespace VelreNex.TeldaTix
{
    /// <summary>
    /// Ad request category; None (-1) means unset.
    /// </summary>
    public enum AdReqType
    {
        None    = -1,
        Room    = 0,
        OutRoom = 1,
        Video   = 2,
        Reward  = 3,
        Offline = 4
    }

    /// <summary>
    /// Ad display slot; separate from the ShowType in VelreNex.WelriVo, with different values.
    /// </summary>
    public enum ShowType
    {
        None    = -1,
        Xfq     = 0,
        Banner  = 1,
        Title   = 2,
        Search  = 3,
        Navi    = 4,
        Video   = 5,
        Reward  = 6,
        Offline = 7
    }
}
