namespace ZENTERIX
{
    /// <summary>
    /// Noble attribute states numbered 0 to 3; LEVEL_NO_ATTR is 0 and therefore the default.
    /// </summary>
    public enum NobleAttrStatus
    {
        LEVEL_NO_ATTR = 0,
        ATTR_NORMAL = 1,
        ATTR_EXPRIE_SOON = 2,
        ATTR_PROTECT = 3,
    }
}
