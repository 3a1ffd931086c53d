namespace ZENTERIX
{
    // The server's numbers for these are not in the code; the title panel only compares with them.
    internal enum EUserNobleStatus
    {
        NOBLE_ST_DEFAULT = 0,
        NOBLE_ST_VALID = 1,
        NOBLE_ST_WILL = 2,
    }

    /// <summary>Kinds of card package entries whose counts the title panel shows.</summary>
    internal enum EItemType
    {
        GOLD_BEAN = 1,
        SILVER_BEAN = 2,
        GOLD_TICKET = 3,
    }
}
