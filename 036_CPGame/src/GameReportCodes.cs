namespace CP.Game
{
    // The life-span events of the game report; only Start is named by the code, numbered from 0.
    internal enum DbReport_LifeSpanStatus
    {
        Start = 0,
    }

    // The error codes of the game report, sent as numbers; only success is named (0).
    internal static class StartResult
    {
        internal const int Zenterix_StartGameRst_Success = 0;
    }
}
