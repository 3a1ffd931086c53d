namespace ZENTERIX
{
    /// <summary>
    /// Noble level attribute kinds: none is 0 and SUPER_GOD is 66.
    /// </summary>
    public enum NobleLevelAttrType
    {
        NO_EXTRA_ATTR = 0,
        SUPER_GOD = 66,
    }
}
