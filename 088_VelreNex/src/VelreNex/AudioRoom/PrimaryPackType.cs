namespace VelreNex.AudioRoom
{
    /// <summary>
    /// Value guessed: callers cast it to NORRORIA.PrimaryPackType, so it equals ST_TEAMPLAY there.
    /// </summary>
    public enum PrimaryPackType
    {
        Player = 1020,
    }
}
