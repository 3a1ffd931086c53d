namespace ZENTERIX
{
    // The values the boat lotto reads: 1 running, 2 stopped with awards to collect (0 none).
    public enum ELotteryState
    {
        ELSStart = 1,
        ELSStop = 2
    }
}
